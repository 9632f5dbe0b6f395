// Stand-in for mapi32.dll (Simple MAPI): MAPISendMail writes the new message with its attachments (base64) as an
// unsent RFC 5322 file <date>-<time>-<n>.eml into the outbox $XDG_DATA_HOME/PDFMover/Outbox (else
// ~/.local/share/PDFMover/Outbox), where a mail program opens it for sending (X-Unsent: 1).
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { uint32_t reserved, recip_class; const char *name, *address; uint32_t eid_size; void *eid; } MapiRecipDesc;
typedef struct { uint32_t reserved, flags, position; const char *path, *name; void *type; } MapiFileDesc;
typedef struct {
    uint32_t reserved;
    const char *subject, *note, *type, *date, *conversation;
    uint32_t flags;
    MapiRecipDesc *originator;
    uint32_t recip_count;
    MapiRecipDesc *recips;
    uint32_t file_count;
    MapiFileDesc *files;
} MapiMessage;

enum { SUCCESS_SUCCESS = 0, MAPI_E_FAILURE = 2, MAPI_E_ATTACHMENT_NOT_FOUND = 11, MAPI_E_ATTACHMENT_OPEN_FAILURE = 12 };

static void mkdirs(char *path)
{
    for (char *p = path + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(path, 0755); *p = '/'; }
    mkdir(path, 0755);
}

static void base64(FILE *in, FILE *out)
{
    static const char abc[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    unsigned char b[57];
    size_t n;
    while ((n = fread(b, 1, sizeof b, in)) > 0) {
        for (size_t i = 0; i < n; i += 3) {
            uint32_t v = b[i] << 16 | (i + 1 < n ? b[i + 1] << 8 : 0) | (i + 2 < n ? b[i + 2] : 0);
            fprintf(out, "%c%c%c%c", abc[v >> 18], abc[v >> 12 & 63], i + 1 < n ? abc[v >> 6 & 63] : '=', i + 2 < n ? abc[v & 63] : '=');
        }
        fputs("\r\n", out);
    }
}

static const char *base_name(const MapiFileDesc *f)
{
    const char *slash = strrchr(f->path, '/');
    return f->name && *f->name ? f->name : slash ? slash + 1 : f->path;
}

uint32_t MAPISendMail(uintptr_t session, uintptr_t ui_param, const MapiMessage *msg, uint32_t flags, uint32_t reserved)
{
    (void)session; (void)ui_param; (void)flags; (void)reserved;
    for (uint32_t i = 0; i < msg->file_count; i++)
        if (!msg->files[i].path || access(msg->files[i].path, F_OK)) return MAPI_E_ATTACHMENT_NOT_FOUND;

    char dir[4096], path[4200], stamp[32], date[64];
    const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    if (data && *data) snprintf(dir, sizeof dir, "%s/PDFMover/Outbox", data);
    else snprintf(dir, sizeof dir, "%s/.local/share/PDFMover/Outbox", home ? home : ".");
    mkdirs(dir);
    time_t now = time(NULL);
    strftime(stamp, sizeof stamp, "%Y%m%d-%H%M%S", localtime(&now));
    strftime(date, sizeof date, "%a, %d %b %Y %H:%M:%S %z", localtime(&now));
    int fd = -1;
    for (int n = 1; fd < 0 && n < 1000; n++) {
        snprintf(path, sizeof path, "%s/%s-%d.eml", dir, stamp, n);
        fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0600);
        if (fd < 0 && errno != EEXIST) return MAPI_E_FAILURE;
    }
    FILE *out = fd < 0 ? NULL : fdopen(fd, "w");
    if (!out) return MAPI_E_FAILURE;

    const char *boundary = "=_PDFMover_MAPI_boundary";
    fprintf(out, "Date: %s\r\nX-Unsent: 1\r\n", date);
    for (uint32_t i = 0; i < msg->recip_count; i++) {
        const char *a = msg->recips[i].address ? msg->recips[i].address : msg->recips[i].name;
        if (a && !strncasecmp(a, "SMTP:", 5)) a += 5;
        fprintf(out, "%s: %s\r\n", msg->recips[i].recip_class == 2 ? "Cc" : msg->recips[i].recip_class == 3 ? "Bcc" : "To", a ? a : "");
    }
    fprintf(out, "Subject: %s\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"%s\"\r\n\r\n", msg->subject ? msg->subject : "", boundary);
    fprintf(out, "--%s\r\nContent-Type: text/plain; charset=UTF-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n%s\r\n", boundary, msg->note ? msg->note : "");
    uint32_t result = SUCCESS_SUCCESS;
    for (uint32_t i = 0; i < msg->file_count && !result; i++) {
        const char *name = base_name(&msg->files[i]), *dot = strrchr(name, '.');
        FILE *in = fopen(msg->files[i].path, "rb");
        if (!in) { result = MAPI_E_ATTACHMENT_OPEN_FAILURE; break; }
        fprintf(out, "--%s\r\nContent-Type: %s; name=\"%s\"\r\nContent-Disposition: attachment; filename=\"%s\"\r\nContent-Transfer-Encoding: base64\r\n\r\n",
                boundary, dot && !strcasecmp(dot, ".pdf") ? "application/pdf" : "application/octet-stream", name, name);
        base64(in, out);
        fclose(in);
    }
    fprintf(out, "--%s--\r\n", boundary);
    if (fclose(out) || result) { unlink(path); return result ? result : MAPI_E_FAILURE; }
    return SUCCESS_SUCCESS;
}
