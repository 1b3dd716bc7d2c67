/* Stand-in for the Windows calls the program makes (user32: SetParent, MoveWindow,
 * SetWindowPos; kernel32: CopyFileEx, CreateFile, DeviceIoControl, CloseHandle). Built as
 * libuser32.so and libkernel32.so beside the program, where Mono looks for user32.dll and
 * kernel32.dll. The window calls have no
 * windows to move on this machine and answer as done; CopyFileEx copies for real and reports
 * progress; ejecting a drive is the host's, so DeviceIoControl only flushes it and answers done.
 * stubs/build.sh builds it. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int (*progress_fn)(int64_t total, int64_t done, int64_t stream_size, int64_t stream_done,
                           int32_t stream, int32_t reason, void *src, void *dst, int32_t data);

void *SetParent(void *child, void *parent) { (void)child; return parent; }
int MoveWindow(void *w, int x, int y, int cx, int cy, int repaint) { return 1; }
int SetWindowPos(void *w, void *after, int x, int y, int cx, int cy, unsigned flags) { return 1; }

/* UTF-16 to UTF-8, with Windows separators made '/' and a leading "\\" made one '/'. */
static char *path_from_wide(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *p = s;
    size_t i = (n >= 2 && w[0] == '\\' && w[1] == '\\') ? 1 : 0;
    for (; i < n; i++) {
        unsigned c = w[i] == '\\' ? '/' : w[i];
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return s;
}

int CopyFileExW(const uint16_t *from, const uint16_t *to, progress_fn progress, void *data, int *cancel, unsigned flags)
{
    char *src = path_from_wide(from), *dst = path_from_wide(to);
    FILE *in = fopen(src, "rb"), *out = NULL;
    int ok = 0;
    if (in && (out = fopen(dst, "wb"))) {
        fseek(in, 0, SEEK_END);
        int64_t total = ftell(in), done = 0;
        fseek(in, 0, SEEK_SET);
        char buf[65536];
        size_t got;
        ok = 1;
        while ((got = fread(buf, 1, sizeof buf, in)) > 0) {
            if (fwrite(buf, 1, got, out) != got || (cancel && *cancel)) { ok = 0; break; }
            done += got;
            if (progress) progress(total, done, total, done, 1, 0, NULL, NULL, 0);
        }
        if (ok && total == 0 && progress) progress(0, 0, 0, 0, 1, 0, NULL, NULL, 0);
    }
    if (in) fclose(in);
    if (out) fclose(out);
    if (!ok && out) remove(dst);
    free(src);
    free(dst);
    return ok;
}
int CopyFileEx(const uint16_t *f, const uint16_t *t, progress_fn p, void *d, int *c, unsigned fl) { return CopyFileExW(f, t, p, d, c, fl); }

void *CreateFileW(const uint16_t *name, unsigned access, unsigned share, void *sa, unsigned disp, unsigned attr, void *tmpl)
{
    return path_from_wide(name);
}
void *CreateFile(const uint16_t *n, unsigned a, unsigned s, void *sa, unsigned d, unsigned at, void *t) { return CreateFileW(n, a, s, sa, d, at, t); }

int DeviceIoControl(void *h, unsigned code, void *in, unsigned inlen, void *out, unsigned outlen, unsigned *ret, void *ov)
{
    if (ret) *ret = 0;
    sync();
    return h != NULL;
}

int CloseHandle(void *h) { free(h); return 1; }
