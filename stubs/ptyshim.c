/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal. Loaded with LD_PRELOAD so that
 * Mono's SerialPort can open the pty that socat joins to the driver stand-in: a pty refuses the
 * modem-line ioctls (DTR, RTS) with ENOTTY, which makes SerialPort.Open throw. For those four
 * requests only, a refusal with ENOTTY is answered as success (TIOCMGET: no line set); every
 * other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return rc;
}
