// Stand-in for shell32.dll: known-folder paths taken from the XDG user directories
// ($XDG_CONFIG_HOME/user-dirs.dirs or ~/.config/user-dirs.dirs), as the desktop names them;
// SHFileOperationW deletes files, with undo into the freedesktop Trash; SHObjectProperties shows no Properties dialog.
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <sys/stat.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

static const struct { GUID id; const char *key, *fallback; } folders[] = {
    { { 0x374DE290, 0x123F, 0x4565, { 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B } }, "XDG_DOWNLOAD_DIR", "Downloads" },
    { { 0xB4BFCC3A, 0xDB2C, 0x424C, { 0xB0, 0x29, 0x7F, 0xE9, 0x9A, 0x87, 0xC6, 0x41 } }, "XDG_DESKTOP_DIR", "Desktop" },
    { { 0xFDD39AD0, 0x238F, 0x46AF, { 0xAD, 0xB4, 0x6C, 0x85, 0x48, 0x03, 0x69, 0xC7 } }, "XDG_DOCUMENTS_DIR", "Documents" },
};

// Reads KEY="$HOME/dir" or KEY="/abs/dir" from user-dirs.dirs into out.
static int read_user_dir(const char *key, const char *home, char *out, size_t size)
{
    char file[4096], line[4096];
    const char *config = getenv("XDG_CONFIG_HOME");
    if (config && *config)
        snprintf(file, sizeof file, "%s/user-dirs.dirs", config);
    else
        snprintf(file, sizeof file, "%s/.config/user-dirs.dirs", home);
    FILE *f = fopen(file, "r");
    int found = 0;
    size_t n = strlen(key);
    while (f && !found && fgets(line, sizeof line, f)) {
        char *v = line, *end;
        while (*v == ' ' || *v == '\t') v++;
        if (strncmp(v, key, n) || v[n] != '=' || v[n + 1] != '"' || !(end = strrchr(v + n + 2, '"')))
            continue;
        *end = 0;
        v += n + 2;
        if (!strncmp(v, "$HOME", 5) && (v[5] == '/' || !v[5]))
            snprintf(out, size, "%s%s", home, v + 5);
        else if (*v == '/')
            snprintf(out, size, "%s", v);
        else
            continue;
        found = 1;
    }
    if (f) fclose(f);
    return found;
}

// UTF-8 to a malloc'ed UTF-16 string; Mono's Marshal.FreeCoTaskMem calls free().
static uint16_t *to_utf16(const unsigned char *s)
{
    uint16_t *w = malloc((strlen((const char *)s) + 1) * sizeof *w), *p = w;
    while (w && *s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; *p++ = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
        *p++ = (uint16_t)c;
    }
    if (w) *p = 0;
    return w;
}

int32_t SHGetKnownFolderPath(const GUID *rfid, uint32_t flags, void *token, uint16_t **path)
{
    char dir[4096];
    const char *home = getenv("HOME");
    *path = NULL;
    for (size_t i = 0; rfid && home && i < sizeof folders / sizeof *folders; i++) {
        if (memcmp(rfid, &folders[i].id, sizeof(GUID)))
            continue;
        if (!read_user_dir(folders[i].key, home, dir, sizeof dir))
            snprintf(dir, sizeof dir, "%s/%s", home, folders[i].fallback);
        if (flags & 0x8000) // KF_FLAG_CREATE
            mkdir(dir, 0755);
        return (*path = to_utf16((const unsigned char *)dir)) ? 0 : (int32_t)0x8007000E; // E_OUTOFMEMORY
    }
    return (int32_t)0x80070057; // E_INVALIDARG: unknown folder
}

// SHFileOperationW, FO_DELETE only: with FOF_ALLOWUNDO each file goes into the freedesktop Trash
// ($XDG_DATA_HOME/Trash or ~/.local/share/Trash: files/<name> and info/<name>.trashinfo), else it is removed.
#include <errno.h>
#include <fcntl.h>
#include <time.h>
#include <unistd.h>

typedef struct {
    void *hwnd;
    uint32_t wFunc;
    const uint16_t *pFrom, *pTo;
    uint16_t fFlags;
    int32_t fAnyOperationsAborted;
    void *hNameMappings;
    const uint16_t *lpszProgressTitle;
} SHFILEOPSTRUCTW;

// One UTF-16 string to UTF-8; returns the position after its terminating 0.
static const uint16_t *from_utf16(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    for (; *w; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        int more = c >= 0x10000 ? 3 : c >= 0x800 ? 2 : c >= 0x80 ? 1 : 0;
        if (n + more + 2 > size) break;
        out[n++] = more ? (char)((0xF0 << (3 - more)) | (c >> (6 * more))) : (char)c;
        while (more--) out[n++] = (char)(0x80 | ((c >> (6 * more)) & 0x3F));
    }
    out[n] = 0;
    return w + 1;
}

static void mkdirs(char *dir)
{
    for (char *p = dir + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(dir, 0700); *p = '/'; }
    mkdir(dir, 0700);
}

static int copy_file(const char *from, const char *to)
{
    char buf[65536];
    ssize_t n = 0;
    int in = open(from, O_RDONLY), out = in < 0 ? -1 : open(to, O_WRONLY | O_CREAT | O_EXCL, 0600);
    while (out >= 0 && (n = read(in, buf, sizeof buf)) > 0)
        if (write(out, buf, n) != n) { n = -1; break; }
    if (in >= 0) close(in);
    if (out >= 0) close(out);
    return out >= 0 && n == 0 ? unlink(from) : -1;
}

static int trash(const char *path)
{
    char abs[8192], dir[4096], info[8192], dest[8192], url[24576], date[32];
    const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME"), *name = strrchr(path, '/');
    name = name ? name + 1 : path;
    if (*path == '/') snprintf(abs, sizeof abs, "%s", path);
    else if (getcwd(dir, sizeof dir)) snprintf(abs, sizeof abs, "%s/%s", dir, path);
    else return -1;
    if (data && *data) snprintf(dir, sizeof dir, "%s/Trash", data);
    else if (home) snprintf(dir, sizeof dir, "%s/.local/share/Trash", home);
    else return -1;
    snprintf(info, sizeof info, "%s/files", dir); mkdirs(info);
    snprintf(info, sizeof info, "%s/info", dir); mkdirs(info);
    size_t n = 0;
    for (const unsigned char *p = (const unsigned char *)abs; *p && n + 4 < sizeof url; p++)
        n += strchr("/-_.~", *p) || (*p < 0x80 && isalnum(*p)) ? (size_t)snprintf(url + n, 2, "%c", *p) : (size_t)snprintf(url + n, 4, "%%%02X", *p);
    time_t now = time(NULL);
    strftime(date, sizeof date, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    for (int i = 1; i < 10000; i++) {
        char unique[600];
        if (i == 1) snprintf(unique, sizeof unique, "%s", name); else snprintf(unique, sizeof unique, "%s.%d", name, i);
        snprintf(info, sizeof info, "%s/info/%s.trashinfo", dir, unique);
        int fd = open(info, O_WRONLY | O_CREAT | O_EXCL, 0600);
        if (fd < 0) { if (errno == EEXIST) continue; return -1; }
        dprintf(fd, "[Trash Info]\nPath=%s\nDeletionDate=%s\n", url, date);
        close(fd);
        snprintf(dest, sizeof dest, "%s/files/%s", dir, unique);
        if (rename(abs, dest) == 0 || (errno == EXDEV && copy_file(abs, dest) == 0)) return 0;
        unlink(info);
        return -1;
    }
    return -1;
}

int32_t SHFileOperationW(SHFILEOPSTRUCTW *op)
{
    char path[4096];
    if (!op || op->wFunc != 3 || !op->pFrom) // FO_DELETE
        return 0x78; // DE_ACCESSDENIEDSRC: nothing else is stood in for
    for (const uint16_t *w = op->pFrom; *w;) {
        w = from_utf16(w, path, sizeof path);
        if ((op->fFlags & 0x40) ? trash(path) : remove(path)) // FOF_ALLOWUNDO
            return errno == ENOENT ? 0x7C : 0x78; // DE_INVALIDFILES / DE_ACCESSDENIEDSRC
    }
    return 0;
}

// A host without the Properties dialog shows none.
int32_t SHObjectProperties(void *hwnd, uint32_t type, const uint16_t *name, const uint16_t *page)
{
    (void)hwnd; (void)type; (void)name; (void)page;
    return 0; // FALSE
}
