/* Stand-in for the modem-control lines of a real serial port (part of the total-station stand-in).
 * Mono's SerialPort.Open sets DTR through the modem-line ioctls, which a pseudo-terminal answers with
 * ENOTTY, so the port could not be opened on the pty the stand-in talks through. Preloaded with
 * LD_PRELOAD, this ioctl() answers 0 for just those four requests when the real call fails with ENOTTY.
 * Build: gcc -shared -fPIC -o stubs/libptyserial.so stubs/ptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*reale)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!reale) reale = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = reale(fd, req, arg);
    if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return r;
}
