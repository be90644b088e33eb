/*
 * Stand-in for the Windows user32.dll functions the program P/Invokes, and for gdi32's BitBlt (mapped
 * here by App.config), for running under Mono on Linux. There is no window manager API here: menus
 * are not changed, redraw messages are ignored, and the screen copy has no source device, so a
 * capture is a blank bitmap of the size asked for.
 */
#include <stdint.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
intptr_t SendMessageW(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
void *GetSystemMenu(void *hwnd, int revert) { return 0; }
int RemoveMenu(void *menu, uint32_t position, uint32_t flags) { return 1; }
void *GetForegroundWindow(void) { return 0; }
void *GetDC(void *hwnd) { return 0; }
void *GetWindowDC(void *hwnd) { return 0; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }
int GetWindowRect(void *hwnd, RECT *rect) { rect->left = rect->top = rect->right = rect->bottom = 0; return 1; }
int BitBlt(void *dest, int x, int y, int width, int height, void *src, int xsrc, int ysrc, int rop) { return 1; }
