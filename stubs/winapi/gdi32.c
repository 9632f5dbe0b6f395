// Stand-in for gdi32.dll: regions for Region.FromHrgn. Mono's System.Drawing treats an HRGN as a
// libgdiplus GpRegion, so CreateRoundRectRgn builds one there and DeleteObject frees it.
#include <dlfcn.h>
#include <stdlib.h>

typedef struct { int X, Y, Width, Height; } GpRect;
typedef int (*CreatePathFn)(int, void **);
typedef int (*AddArcFn)(void *, int, int, int, int, float, float);
typedef int (*PathFn)(void *);
typedef int (*RegionFromPathFn)(void *, void **);
typedef int (*RegionFromRectFn)(const GpRect *, void **);

static void *gdiplus;
static void *regions[64];

static void *sym(const char *name)
{
    if (!gdiplus)
        gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return gdiplus ? dlsym(gdiplus, name) : NULL;
}

static void *track(void *rgn)
{
    for (int i = 0; rgn && i < 64; i++)
        if (!regions[i]) { regions[i] = rgn; break; }
    return rgn;
}

// Rounded rectangle from (x1,y1) to (x2,y2), right and bottom edges excluded; w/h give the
// size of the corner ellipse.
void *CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h)
{
    void *path = NULL, *rgn = NULL;
    int cx = abs(w), cy = abs(h), width = abs(x2 - x1), height = abs(y2 - y1);
    if (x2 < x1) x1 = x2;
    if (y2 < y1) y1 = y2;
    if (cx > width) cx = width;
    if (cy > height) cy = height;
    if (cx < 2 || cy < 2) {
        GpRect r = { x1, y1, width, height };
        RegionFromRectFn create = (RegionFromRectFn)sym("GdipCreateRegionRectI");
        return create && create(&r, &rgn) == 0 ? track(rgn) : NULL;
    }
    CreatePathFn createPath = (CreatePathFn)sym("GdipCreatePath");
    AddArcFn arc = (AddArcFn)sym("GdipAddPathArcI");
    PathFn close = (PathFn)sym("GdipClosePathFigure"), deletePath = (PathFn)sym("GdipDeletePath");
    RegionFromPathFn create = (RegionFromPathFn)sym("GdipCreateRegionPath");
    if (!createPath || !arc || !close || !deletePath || !create || createPath(0, &path) != 0)
        return NULL;
    arc(path, x1, y1, cx, cy, 180, 90);
    arc(path, x1 + width - cx, y1, cx, cy, 270, 90);
    arc(path, x1 + width - cx, y1 + height - cy, cx, cy, 0, 90);
    arc(path, x1, y1 + height - cy, cx, cy, 90, 90);
    close(path);
    if (create(path, &rgn) != 0)
        rgn = NULL;
    deletePath(path);
    return track(rgn);
}

// Only regions made above are objects here; other handles are not deleted.
int DeleteObject(void *hObject)
{
    for (int i = 0; hObject && i < 64; i++)
        if (regions[i] == hObject) {
            regions[i] = NULL;
            PathFn deleteRegion = (PathFn)sym("GdipDeleteRegion");
            return deleteRegion && deleteRegion(hObject) == 0;
        }
    return 0;
}
