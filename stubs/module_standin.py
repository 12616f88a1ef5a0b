#!/usr/bin/env python3
"""Stand-in for the M-Bus radio module (a device), used so the program can be run and
tested without hardware.

It opens a pseudo-terminal, links PATH (default /tmp/ttyMODULE) to its slave side and
answers there as the module does (see shared/DESIGN.md, "The module"): in normal mode it
loops every packet (length byte + that many bytes) back as a received one; a lone 0x00
enters configuration mode, where each one-byte command is answered and ends in '>'.
It answers only while the port's speed equals its own baud rate.

Mono cannot open a pty without the modem-line shim:
    gcc -shared -fPIC -o stubs/ptylines.so stubs/ptylines.c -ldl
    python3 stubs/module_standin.py &
    LD_PRELOAD=$PWD/stubs/ptylines.so mono RCConfComm.exe   (port /tmp/ttyMODULE)
"""
import argparse
import os
import select
import signal
import sys
import termios
import tty

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
BAUD_CODES = {1: 2400, 2: 4800, 3: 9600, 5: 19200}
SPEEDS = {getattr(termios, 'B%d' % n): n for n in
          (0, 50, 75, 110, 134, 150, 200, 300, 600, 1200, 1800, 2400, 4800, 9600,
           19200, 38400, 57600, 115200, 230400, 460800, 921600) if hasattr(termios, 'B%d' % n)}
TESTMODES = {'1': 'TX carrier', '2': 'TX modulated', '3': 'RX', '4': 'idle'}
VOLATILE = {'C': 'channel', 'P': 'power', 'F': 'C-field', 'G': 'mode'}


def say(text):
    print(text, flush=True)


def load_memory(path):
    memory = bytearray([0xFF] * 256)
    with open(path, encoding='latin-1') as f:
        for line in f:
            line = line.strip()
            if not line or line.startswith('#') or '=' not in line:
                continue
            key, value = (s.strip() for s in line.split('=', 1))
            parts = key.split('.')
            if len(parts) == 3 and parts[0] == 'M' and parts[2] == 'DEF':
                memory[int(parts[1], 0) & 0xFF] = int(value, 0) & 0xFF
    return memory


class Module:
    def __init__(self, memory, rssi):
        self.memory = memory
        self.rssi = rssi & 0xFF
        self.volatile = {}
        self.config = False
        self.state = None      # what the next byte is: None (a command/length), 'arg', 'pairs', 'packet'
        self.pending = ''      # the command waiting for its argument
        self.buf = bytearray()

    def feed(self, b):
        """Take one byte, return the bytes to answer."""
        if not self.config:
            if self.state == 'packet':
                self.buf.append(b)
                if len(self.buf) == self.buf[0] + 1:
                    self.state = None
                    say('packet echoed: ' + self.buf.hex(' '))
                    return bytes(self.buf)
                return b''
            if b == 0:
                self.config = True
                say('config mode')
                return b'>'
            self.state, self.buf = 'packet', bytearray([b])
            return b''
        if self.state == 'arg':
            self.state = None
            self.volatile[self.pending] = b
            say('%s %d (volatile %s)' % (self.pending, b, VOLATILE[self.pending]))
            return b'>'
        if self.state == 'pairs':
            self.buf.append(b)
            if len(self.buf) % 2 == 1 and b == 0xFF:
                self.state = None
                for i in range(0, len(self.buf) - 1, 2):
                    self.memory[self.buf[i]] = self.buf[i + 1]
                    say('M write 0x%02X = %d' % (self.buf[i], self.buf[i + 1]))
                say('memory written (%d cells)' % (len(self.buf) // 2))
                return b'>'
            return b''
        c = chr(b)
        if c in VOLATILE:
            self.state, self.pending = 'arg', c
            return b'>'
        if c == 'S':
            say('RSSI %d' % self.rssi)
            return bytes([self.rssi]) + b'>'
        if c == '0':
            say('memory read (256 bytes)')
            return bytes(self.memory) + b'>'
        if c == 'M':
            self.state, self.buf = 'pairs', bytearray()
            say('memory write started')
            return b'>'
        if c in TESTMODES:
            say('test mode %s %s' % (c, TESTMODES[c]))
            return b'>'
        if c == 'X':
            self.config = False
            say('normal mode')
            return b''
        say('unknown command 0x%02X' % b)
        return b'>'


def main():
    ap = argparse.ArgumentParser(description='Stand-in for the M-Bus radio module.')
    ap.add_argument('--link', default='/tmp/ttyMODULE')
    ap.add_argument('--baud', type=int)
    ap.add_argument('--rssi', type=int, default=200)
    ap.add_argument('--rmd', default=os.path.join(ROOT, 'src', 'Modules', 'MBUS-DEMO.rmd'))
    args = ap.parse_args()

    module = Module(load_memory(args.rmd), args.rssi)
    own = args.baud or BAUD_CODES.get(module.memory[0x30], 19200)
    master, slave = os.openpty()     # the slave stays open: the master never sees EIO
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)

    def stop(signum, frame):
        raise SystemExit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    say(args.link)
    say('module at %d baud (%s)' % (own, os.ttyname(slave)))
    try:
        while True:
            select.select([master], [], [])
            data = os.read(master, 4096)
            attrs = termios.tcgetattr(master)
            speed = SPEEDS.get(attrs[5], attrs[5])
            if speed != own:
                say('dropped %d byte%s at %s baud (module at %d)'
                    % (len(data), '' if len(data) == 1 else 's', speed, own))
                continue
            answer = b''.join(module.feed(b) for b in data)
            if answer:
                os.write(master, answer)
    finally:
        if os.path.islink(args.link):
            os.remove(args.link)


if __name__ == '__main__':
    main()
