/* Stand-in for the Windows user32 library: the calls KeyboardInfo and RenderWin make (no key down, buttons not swapped, moves accepted). */
short GetAsyncKeyState(int vKey) { return 0; }
int GetSystemMetrics(int nIndex) { return 0; }
int SetWindowPos(void *hWnd, void *hWndInsertAfter, int x, int y, int cx, int cy, unsigned int uFlags) { return 1; }
