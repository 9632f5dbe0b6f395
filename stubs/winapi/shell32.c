// Stand-in for shell32.dll: known-folder paths taken from the XDG user directories
// ($XDG_CONFIG_HOME/user-dirs.dirs or ~/.config/user-dirs.dirs), as the desktop names them.
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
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
