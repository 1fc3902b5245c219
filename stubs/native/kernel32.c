/* Stand-in for kernel32.dll: the console and tick-count functions that DraroTix.NativeMethods and ServiceControl
   import. A Mono program already writes to the terminal it was started from, so attaching and freeing succeed. */
#include <stdint.h>
#include <time.h>

int AttachConsole(int processId) { return 1; }

int FreeConsole(void) { return 1; }

/* Milliseconds since boot. */
uint64_t GetTickCount64(void)
{
    struct timespec t;
    clock_gettime(CLOCK_BOOTTIME, &t);
    return t.tv_sec * 1000ull + t.tv_nsec / 1000000;
}
