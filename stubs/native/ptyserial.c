/* Stand-in for a serial port's modem lines (DTR, RTS, ...) on a pseudo-terminal, so that a
 * pseudo-terminal pair (socat) can stand in for the dispensing machine's serial port.
 * Built as libptyserial.so and loaded with LD_PRELOAD (the tests' run settings do this).
 *
 * Mono's SerialPort.Open sets DTR and RTS through ioctl TIOCMGET/TIOCMSET and fails when the
 * device refuses them; a Linux pseudo-terminal answers ENOTTY. For those four requests on a
 * terminal that answers ENOTTY, this ioctl keeps the lines in memory and reports success;
 * every other call goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && arg
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (!isatty(fd)) { errno = ENOTTY; return -1; }
        switch (request) {
        case TIOCMGET: *(int *)arg = lines; break;
        case TIOCMSET: lines = *(int *)arg; break;
        case TIOCMBIS: lines |= *(int *)arg; break;
        default: lines &= ~*(int *)arg; break;
        }
        return 0;
    }
    return r;
}
