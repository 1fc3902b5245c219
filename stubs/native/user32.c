/* Stand-in for user32.dll (Windows' window manager): the functions that DraroTix.NativeMethods imports.
   Under Mono no other process's window can be reached: messages go nowhere and no window is found. */
#include <stdint.h>

/* The same number for the same name in every process: an FNV-1a hash of the UTF-16 name, with ASCII letters
   folded to upper case as Windows folds atom names, into the range of registered messages 0xC000-0xFFFF. */
int RegisterWindowMessage(const uint16_t *name)
{
    uint32_t h = 2166136261u;
    for (; *name; name++)
        h = (h ^ (*name >= 'a' && *name <= 'z' ? *name - 32 : *name)) * 16777619u;
    return 0xC000 + h % 0x4000;
}

int ChangeWindowMessageFilterEx(void *hwnd, unsigned msg, unsigned action, void *changeInfo) { return 1; }

int PostMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 1; }

intptr_t SendMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* No window answers: the call fails as on a time-out, leaving *result as it was. */
intptr_t SendMessageTimeout(void *hwnd, unsigned msg, intptr_t wParam, intptr_t lParam, int flags, unsigned timeout,
                            intptr_t *result) { return 0; }

void *FindWindow(const uint16_t *className, const uint16_t *windowName) { return 0; }

int ReleaseCapture(void) { return 1; }

int SetWindowPos(void *hwnd, void *insertAfter, int x, int y, int cx, int cy, unsigned flags) { return 1; }
