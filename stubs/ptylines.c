/* ptylines: a stand-in for the modem lines of the module's serial line (LD_PRELOAD shim).
 *
 * A pseudo-terminal has no modem lines: it answers ENOTTY to TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC, and Mono's SerialPort.Open then fails with "Inappropriate ioctl for device".
 * For such a call on a pty, this library keeps the modem bits itself (per fd) and succeeds.
 * On a real serial port the real ioctl succeeds and nothing changes.
 *
 * Build: gcc -shared -fPIC -o stubs/ptylines.so stubs/ptylines.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptylines.so mono RCConfComm.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <sys/ioctl.h>

#define MAXFD 1024
static int lines[MAXFD];               /* kept modem bits, per fd */

static int is_pty(int fd)
{
    char path[64], link[64];
    ssize_t n;
    snprintf(path, sizeof path, "/proc/self/fd/%d", fd);
    n = readlink(path, link, sizeof link - 1);
    if (n < 0)
        return 0;
    link[n] = 0;
    return strncmp(link, "/dev/pts/", 9) == 0 || strcmp(link, "/dev/ptmx") == 0;
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r, *bits;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, req, arg);
    if (r == 0 || errno != ENOTTY || fd < 0 || fd >= MAXFD || !arg)
        return r;
    if (req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC)
        return r;
    if (!is_pty(fd)) {
        errno = ENOTTY;
        return r;
    }
    bits = (int *)arg;
    switch (req) {
    case TIOCMGET: *bits = lines[fd]; break;
    case TIOCMSET: lines[fd] = *bits; break;
    case TIOCMBIS: lines[fd] |= *bits; break;
    case TIOCMBIC: lines[fd] &= ~*bits; break;
    }
    return 0;
}
