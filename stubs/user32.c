/* Stand-in for Windows' user32.dll: a tool runs in its host's process, so the owner window's process is this one. */
#include <unistd.h>
#include <sys/syscall.h>

unsigned GetWindowThreadProcessId(void *hwnd, unsigned *processId)
{
    *processId = getpid();
    return syscall(SYS_gettid);
}
