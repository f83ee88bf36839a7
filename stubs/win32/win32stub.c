/*
 * Stand-in for the few Windows user32/gdi32 calls that BinaryDatePickerTextControl makes while
 * painting its border. Mono on Linux has no user32 or gdi32; Dorralor.WinForms.dll.config maps
 * both names to this library, so the control's code runs unchanged. It is not Windows: it answers
 * each call with what Mono's own GDI+ (libgdiplus) and X11 can do for a Mono window handle, which
 * is an X window id. It draws through Mono's own X connection (the display that Mono's WinForms
 * keeps in XplatUIX11.DisplayHandle, read through Mono's embedding API), so its drawing reaches
 * the X server after the painting Mono has queued for the same window, not before it:
 *   GetWindowRect   the window's size, from XGetGeometry;
 *   GetWindowDC     a GDI+ graphics drawing on the window, which Graphics.FromHdc accepts;
 *   ReleaseDC       deletes that graphics and flushes the drawing to the X server;
 *   SelectObject    keeps the font selected into a device context (under Mono, Graphics.GetHdc
 *                   gives the graphics and Font.ToHfont the GDI+ font);
 *   DrawText        with DT_CALCRECT measures one line of text in that font; it draws nothing;
 *   DeleteObject    does nothing, since the GDI+ font still belongs to its managed Font.
 * Both libraries are loaded at run time, so building this needs no development headers.
 */
#include <dlfcn.h>
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { float X, Y, Width, Height; } RectF;

#define DT_CALCRECT 0x400

static void *display;
static int (*x_get_geometry)(void *, unsigned long, unsigned long *, int *, int *, unsigned *, unsigned *, unsigned *, unsigned *);
static int (*x_flush)(void *);
static int (*gdip_create_from_drawable)(unsigned long, void *, void **);
static int (*gdip_delete_graphics)(void *);
static int (*gdip_measure_string)(void *, const uint16_t *, int, void *, const RectF *, void *, RectF *, int *, int *);

static void *selected_dc, *selected_font;

/* Mono's WinForms display: the static field XplatUIX11.DisplayHandle, in the calling domain. */
static void *mono_display(void)
{
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*field_from_name)(void *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_get_field_from_name");
    void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
    void *(*class_vtable)(void *, void *) = dlsym(RTLD_DEFAULT, "mono_class_vtable");
    void (*static_get_value)(void *, void *, void *) = dlsym(RTLD_DEFAULT, "mono_field_static_get_value");
    void *image, *klass, *field, *handle = NULL;
    if (!image_loaded || !class_from_name || !field_from_name || !domain_get || !class_vtable || !static_get_value
        || !(image = image_loaded("System.Windows.Forms")) || !(klass = class_from_name(image, "System.Windows.Forms", "XplatUIX11"))
        || !(field = field_from_name(klass, "DisplayHandle")))
        return NULL;
    static_get_value(class_vtable(domain_get(), klass), field, &handle);
    return handle;
}

static int ready(void)
{
    if (display)
        return 1;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    void *gdip = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!gdip)
        gdip = dlopen("libgdiplus.so", RTLD_LAZY);
    if (!x11 || !gdip)
        return 0;
    x_get_geometry = dlsym(x11, "XGetGeometry");
    x_flush = dlsym(x11, "XFlush");
    gdip_create_from_drawable = dlsym(gdip, "GdipCreateFromXDrawable_linux");
    gdip_delete_graphics = dlsym(gdip, "GdipDeleteGraphics");
    gdip_measure_string = dlsym(gdip, "GdipMeasureString");
    if (!x_get_geometry || !x_flush || !gdip_create_from_drawable || !gdip_delete_graphics || !gdip_measure_string)
        return 0;
    display = mono_display();
    return display != NULL;
}

int GetWindowRect(void *hwnd, RECT *rect)
{
    unsigned long root;
    int x, y;
    unsigned width, height, border, depth;
    if (!ready() || !x_get_geometry(display, (unsigned long)hwnd, &root, &x, &y, &width, &height, &border, &depth))
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + (int)width;
    rect->bottom = y + (int)height;
    return 1;
}

void *GetWindowDC(void *hwnd)
{
    void *graphics = NULL;
    if (!ready() || gdip_create_from_drawable((unsigned long)hwnd, display, &graphics) != 0)
        return NULL;
    return graphics;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    if (!ready() || !hdc)
        return 0;
    gdip_delete_graphics(hdc);
    x_flush(display);
    return 1;
}

void *SelectObject(void *hdc, void *object)
{
    void *previous = selected_dc == hdc ? selected_font : NULL;
    selected_dc = hdc;
    selected_font = object;
    return previous;
}

int DeleteObject(void *object)
{
    (void)object;
    return 1;
}

/* Decodes UTF-8 (Mono's marshalling of CharSet.Auto strings on Linux) into UTF-16. */
static uint16_t *utf16(const unsigned char *s, int *length)
{
    int n = 0;
    uint16_t *out = malloc(sizeof(uint16_t) * (strlen((const char *)s) + 1));
    if (!out)
        return NULL;
    while (*s) {
        unsigned c = *s++;
        if (c >= 0xE0 && s[0] && s[1]) { c = ((c & 0x0F) << 12) | ((s[0] & 0x3F) << 6) | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0 && s[0]) { c = ((c & 0x1F) << 6) | (s[0] & 0x3F); s += 1; }
        out[n++] = (uint16_t)c;
    }
    out[n] = 0;
    *length = n;
    return out;
}

int DrawText(void *hdc, const char *text, int count, RECT *rect, int format)
{
    RectF layout = { 0, 0, 0, 0 }, box = { 0, 0, 0, 0 };
    int length = 0;
    (void)count;
    if (!(format & DT_CALCRECT) || !text || !ready() || !hdc || hdc != selected_dc || !selected_font)
        return 0;
    uint16_t *wide = utf16((const unsigned char *)text, &length);
    if (!wide)
        return 0;
    gdip_measure_string(hdc, wide, length, selected_font, &layout, NULL, &box, NULL, NULL);
    free(wide);
    rect->right = rect->left + (int)ceilf(box.Width);
    rect->bottom = rect->top + (int)ceilf(box.Height);
    return rect->bottom - rect->top;
}
