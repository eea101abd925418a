/*
 * Stand-in for a USB serial adapter's modem-control lines, for the simulated motor's pty.
 * Mono's SerialPort.Open sets RTS and DTR through ioctl, which a pty refuses with ENOTTY. Loaded
 * with LD_PRELOAD, this ioctl lets TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed where the
 * real call fails so; every other request goes to the real ioctl unchanged. A real adapter
 * needs none of this.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, argument);
    if (result < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET
            || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    return result;
}
