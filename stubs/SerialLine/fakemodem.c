/*
 * Stand-in for a serial line's modem-control lines, for a virtual serial port (a pty pair made
 * by socat, see virtual-com.sh). Mono's SerialPort.Open sets DTR/RTS through the TIOCM* ioctls,
 * which a pty refuses (ENOTTY); loaded with LD_PRELOAD, this answers those calls from a kept
 * value when the real device refuses them, and passes every other call through.
 * Build: gcc -shared -fPIC -o libfakemodem.so fakemodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && arg) {
        int *bits = (int *)arg;
        switch (request) {
        case TIOCMGET: *bits = modem_lines; return 0;
        case TIOCMSET: modem_lines = *bits; return 0;
        case TIOCMBIS: modem_lines |= *bits; return 0;
        case TIOCMBIC: modem_lines &= ~*bits; return 0;
        }
    }
    return result;
}
