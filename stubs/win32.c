/*
 * Stand-in for the Windows system DLLs that the engine calls, for Linux under Mono:
 * opengl32.dll (wgl*), gdi32.dll, user32.dll and kernel32.dll. Only the calls the engine makes
 * are here. The gl* entry points are not: this library links Mesa's libGL, through which they
 * resolve. A "device context" is the X window behind a Windows Forms Control.Handle, and the
 * wgl contexts are GLX contexts made with that window's own visual, on a Display of our own.
 * Mono makes that window as large as the whole form, inside a frame window of the client size
 * that clips it, and may do so again while it handles its events; wglCreateContext and every
 * SwapBuffers fit it to that frame, so the drawn frame is the one shown.
 */
#include <stdint.h>
#include <time.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <GL/glx.h>

static Display *g_pDisplay = NULL;
static int g_nCursorCount = 0;

static int IgnoreXError(Display *pDisplay, XErrorEvent *pEvent)
{
	return 0;
}

static Display *OurDisplay(void)
{
	if (g_pDisplay == NULL) {
		g_pDisplay = XOpenDisplay(NULL);
		XSetErrorHandler(IgnoreXError);
	}
	return g_pDisplay;
}

/* user32.dll */

void *GetDC(void *hWnd)
{
	return hWnd;
}

/* No Win32 message queue: Windows Forms under Mono runs its own, and the demo ends itself. */
int PeekMessage(void *pMessage, void *hWnd, unsigned nMin, unsigned nMax, unsigned nRemove)
{
	return 0;
}

int TranslateMessage(const void *pMessage)
{
	return 0;
}

intptr_t DispatchMessage(const void *pMessage)
{
	return 0;
}

/* Keeps the display count, as Windows does: shown while it is 0 or more. */
int ShowCursor(int bShow)
{
	g_nCursorCount += bShow ? 1 : -1;
	return g_nCursorCount;
}

/* gdi32.dll: the window's own visual is the only pixel format. */

int ChoosePixelFormat(void *hDc, const void *pDescriptor)
{
	return hDc != NULL ? 1 : 0;
}

int SetPixelFormat(void *hDc, int nFormat, const void *pDescriptor)
{
	return nFormat == 1;
}

/* Fits the window to the frame window that shows it, if it is not already of that size. */
static void FitToFrame(Display *pDisplay, Window hWindow)
{
	XWindowAttributes oAttributes;
	XWindowAttributes oParent;
	Window hRoot, hParent, *pChildren;
	unsigned nChildren;

	if (!XQueryTree(pDisplay, hWindow, &hRoot, &hParent, &pChildren, &nChildren))
		return;
	if (pChildren != NULL)
		XFree(pChildren);
	if (hParent != hRoot && XGetWindowAttributes(pDisplay, hWindow, &oAttributes)
			&& XGetWindowAttributes(pDisplay, hParent, &oParent)
			&& (oAttributes.width != oParent.width || oAttributes.height != oParent.height)) {
		XResizeWindow(pDisplay, hWindow, oParent.width, oParent.height);
		XSync(pDisplay, False);
	}
}

int SwapBuffers(void *hDc)
{
	glXSwapBuffers(OurDisplay(), (Window)hDc);
	FitToFrame(OurDisplay(), (Window)hDc);
	return 1;
}

/* opengl32.dll */

void *wglCreateContext(void *hDc)
{
	Display *pDisplay = OurDisplay();
	XWindowAttributes oAttributes;
	XVisualInfo oTemplate;
	XVisualInfo *pVisual;
	GLXContext hContext;
	int nCount;

	if (pDisplay == NULL || !XGetWindowAttributes(pDisplay, (Window)hDc, &oAttributes))
		return NULL;
	FitToFrame(pDisplay, (Window)hDc);
	oTemplate.visualid = XVisualIDFromVisual(oAttributes.visual);
	pVisual = XGetVisualInfo(pDisplay, VisualIDMask, &oTemplate, &nCount);
	if (pVisual == NULL)
		return NULL;
	hContext = glXCreateContext(pDisplay, pVisual, NULL, True);
	XFree(pVisual);
	return hContext;
}

int wglMakeCurrent(void *hDc, void *hRc)
{
	if (hRc == NULL)
		return glXMakeCurrent(OurDisplay(), None, NULL);
	return glXMakeCurrent(OurDisplay(), (Window)hDc, (GLXContext)hRc);
}

int wglDeleteContext(void *hRc)
{
	glXDestroyContext(OurDisplay(), (GLXContext)hRc);
	return 1;
}

void *wglGetCurrentContext(void)
{
	return glXGetCurrentContext();
}

void *wglGetCurrentDC(void)
{
	return (void *)glXGetCurrentDrawable();
}

/* kernel32.dll: a monotonic clock in nanoseconds. */

int QueryPerformanceFrequency(int64_t *pFrequency)
{
	*pFrequency = 1000000000;
	return 1;
}

int QueryPerformanceCounter(int64_t *pCount)
{
	struct timespec oNow;
	clock_gettime(CLOCK_MONOTONIC, &oNow);
	*pCount = (int64_t)oNow.tv_sec * 1000000000 + oNow.tv_nsec;
	return 1;
}
