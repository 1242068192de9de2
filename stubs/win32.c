/*
 * Stand-in for the Windows API (kernel32, user32) that NativeMethods imports; built by
 * src/ScoreStat.csproj into libkernel32.so and libuser32.so beside ScoreStat.exe when not on
 * Windows. The terminal the program was started from is its console window.
 */

/* The terminal is already there: nothing to allocate. */
int AllocConsole(void) { return 1; }

/* A non-zero handle that stands for the terminal window. */
void *FindWindow(const void *className, const void *windowName) { return (void *)1; }

/* A terminal is not moved: succeeds and does nothing. */
int SetWindowPos(void *hWnd, void *hWndInsertAfter, int x, int y, int cx, int cy, unsigned int flags)
{
    return 1;
}
