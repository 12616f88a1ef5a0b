#!/usr/bin/env bash
# Starts the program with the stand-in for the M-Bus radio module: builds the modem-line shim
# (ptylines.so) and the program, starts module_standin.py on a pty linked to /tmp/ttyMODULE and
# runs the program with the shim preloaded. Options are handed to the stand-in (e.g. --baud 9600).
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptylines.so stubs/ptylines.c -ldl
dotnet build src/RCConfComm.csproj -nologo -v q
rm -f /tmp/ttyMODULE
python3 stubs/module_standin.py --link /tmp/ttyMODULE "$@" &
trap 'kill $!' EXIT
while [ ! -e /tmp/ttyMODULE ]; do sleep 0.1; done
echo "Type /tmp/ttyMODULE into the port box and connect."
LD_PRELOAD="$PWD/stubs/ptylines.so" mono src/bin/Debug/net48/RCConfComm.exe
