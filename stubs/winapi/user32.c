// Stand-in for user32.dll: the window functions the program calls, answered as a desktop
// without the Windows windows they look for.
#include <stdint.h>

typedef uint16_t WCHAR;

// No Windows dialog (class "#32770") exists here, so no window is ever found.
void *FindWindowW(const WCHAR *lpClassName, const WCHAR *lpWindowName) { return 0; }

int SetForegroundWindow(void *hWnd) { return 0; }

// Edit-control messages (EM_SETMARGINS) do not reach Mono's managed text boxes.
intptr_t SendMessageW(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return 0; }
