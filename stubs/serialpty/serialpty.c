/*
 * Stands in for a serial port's modem lines (DTR, RTS, CTS, DSR, CD) on a pseudo-terminal.
 * Mono's SerialPort opens a port only if ioctl TIOCMGET/TIOCMSET succeed on it; a pty
 * (as made by socat for the device stand-in) has no modem lines and answers ENOTTY.
 * Loaded with LD_PRELOAD, this ioctl keeps the line states in memory for pty slaves and
 * passes every other call to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int modemLines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

/* Unix98 pty slaves have majors 136..143 */
static int isPty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
        major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    int *arg = va_arg(ap, int *);
    va_end(ap);

    if (!realIoctl)
        realIoctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && isPty(fd))
    {
        switch (request)
        {
            case TIOCMGET: *arg = modemLines; break;
            case TIOCMSET: modemLines = *arg; break;
            case TIOCMBIS: modemLines |= *arg; break;
            case TIOCMBIC: modemLines &= ~*arg; break;
        }
        return 0;
    }
    return realIoctl(fd, request, arg);
}
