/*
 * Stand-in for the Windows gdi32.dll's BitBlt on X11 (Linux, Mono), for a copy from the screen
 * device context (Graphics.FromHwnd(IntPtr.Zero)) into a Graphics' device context, which is how
 * its callers use it. Windows gives opaque pixels; Mono's own BitBlt (libgdiplus) leaves the copied
 * screen pixels fully transparent, so they vanish once the bitmap is drawn with alpha. This one
 * reads the screen with XGetImage and draws it, opaque, through the GDI+ flat API (a libgdiplus
 * device context is its Graphics, held busy until released, so it is released while drawing).
 * Mono finds it through the dllmap in LORVITRA.Win32.Interop.dll.config.
 * Build: gcc -shared -fPIC -o libgdi32.so gdi32.c -lX11 -ldl -lpthread
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define PixelFormat32bppRGB 0x00022009

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int (*ReleaseDC)(void *, void *);
static int (*GetDC)(void *, void **);
static int (*CreateBitmapFromScan0)(int, int, int, int, unsigned char *, void **);
static int (*DrawImageRectI)(void *, void *, int, int, int, int);
static int (*DisposeImage)(void *);

static int load(void)
{
	void *gdiplus;
	if (dpy)
		return 1;
	gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
	if (!gdiplus)
		return 0;
	ReleaseDC = dlsym(gdiplus, "GdipReleaseDC");
	GetDC = dlsym(gdiplus, "GdipGetDC");
	CreateBitmapFromScan0 = dlsym(gdiplus, "GdipCreateBitmapFromScan0");
	DrawImageRectI = dlsym(gdiplus, "GdipDrawImageRectI");
	DisposeImage = dlsym(gdiplus, "GdipDisposeImage");
	if (!ReleaseDC || !GetDC || !CreateBitmapFromScan0 || !DrawImageRectI || !DisposeImage)
		return 0;
	dpy = XOpenDisplay(NULL);
	return dpy != NULL;
}

int BitBlt(void *hdcDest, int xDest, int yDest, int width, int height, void *hdcSource, int xSource, int ySource, unsigned int rop)
{
	XWindowAttributes root;
	XImage *image;
	uint32_t *pixels;
	void *bitmap = NULL, *hdc = NULL;
	int result = 0;
	(void)hdcSource; (void)rop;
	pthread_mutex_lock(&lock);
	if (!load() || width <= 0 || height <= 0)
		goto done;
	/* Only the part of the rectangle that lies on the screen is copied. */
	XGetWindowAttributes(dpy, DefaultRootWindow(dpy), &root);
	if (xSource < 0) { xDest -= xSource; width += xSource; xSource = 0; }
	if (ySource < 0) { yDest -= ySource; height += ySource; ySource = 0; }
	if (xSource + width > root.width) width = root.width - xSource;
	if (ySource + height > root.height) height = root.height - ySource;
	if (width <= 0 || height <= 0) { result = 1; goto done; }
	image = XGetImage(dpy, DefaultRootWindow(dpy), xSource, ySource, width, height, AllPlanes, ZPixmap);
	if (!image)
		goto done;
	pixels = malloc((size_t)width * height * 4);
	if (image->bits_per_pixel == 32 && image->byte_order == LSBFirst && image->red_mask == 0xFF0000 &&
			image->green_mask == 0xFF00 && image->blue_mask == 0xFF) {
		for (int y = 0; y < height; y++)
			memcpy(pixels + (size_t)y * width, image->data + (size_t)y * image->bytes_per_line, (size_t)width * 4);
	} else for (int y = 0; y < height; y++)
		for (int x = 0; x < width; x++) {
			unsigned long p = XGetPixel(image, x, y);
			pixels[y * width + x] = (uint32_t)(((p & image->red_mask) ? (p & image->red_mask) * 255 / image->red_mask : 0) << 16 |
				((p & image->green_mask) ? (p & image->green_mask) * 255 / image->green_mask : 0) << 8 |
				((p & image->blue_mask) ? (p & image->blue_mask) * 255 / image->blue_mask : 0));
		}
	XDestroyImage(image);
	if (ReleaseDC(hdcDest, hdcDest) == 0) {
		if (CreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppRGB, (unsigned char *)pixels, &bitmap) == 0) {
			result = DrawImageRectI(hdcDest, bitmap, xDest, yDest, width, height) == 0;
			DisposeImage(bitmap);
		}
		GetDC(hdcDest, &hdc);
	}
	free(pixels);
done:
	pthread_mutex_unlock(&lock);
	return result;
}
