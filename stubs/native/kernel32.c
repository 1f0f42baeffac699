/*
 * Stand-in for the Windows API (kernel32) functions the program calls, for Mono on Linux
 * (mapped by the dllmap in SyletorDirect.exe.config):
 *  - GetPrivateProfileStringW reads a value from an INI file as Windows does: the section and
 *    the key are matched regardless of case, the value is trimmed and loses one pair of
 *    surrounding quotes, and the default is used when the file, section or key is missing.
 *    The text goes into the caller's UTF-16 buffer; the number of characters copied is returned.
 *  - LoadLibrary, GetProcAddress and FreeLibrary load a native library with dlopen, dlsym and
 *    dlclose.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#include "utf16.h"

/* The whole file as UTF-16: UTF-16LE when it starts with that byte order mark, else UTF-8. */
static wchar16 *read_text(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *b = malloc(size + 1);
    size = fread(b, 1, size, f);
    fclose(f);
    wchar16 *text = malloc((size + 1) * sizeof(wchar16));
    size_t n = 0;
    long i = 0;
    if (size >= 2 && b[0] == 0xFF && b[1] == 0xFE) {
        for (i = 2; i + 1 < size; i += 2)
            text[n++] = b[i] | b[i + 1] << 8;
    } else {
        if (size >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
            i = 3;
        while (i < size) {
            uint32_t c = b[i++];
            int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
            if (more)
                c &= 0x3F >> more;
            for (; more > 0 && i < size; more--)
                c = c << 6 | (b[i++] & 0x3F);
            if (c >= 0x10000) {
                c -= 0x10000;
                text[n++] = 0xD800 + (c >> 10);
                c = 0xDC00 + (c & 0x3FF);
            }
            text[n++] = c;
        }
    }
    free(b);
    *len = n;
    return text;
}

static int is_blank(wchar16 c)
{
    return c == ' ' || c == '\t' || c == '\r';
}

static wchar16 fold(wchar16 c)
{
    return c >= 'a' && c <= 'z' ? c - 32 : c;
}

/* Whether text[start, end) is name, regardless of case. */
static int same_name(const wchar16 *text, size_t start, size_t end, const wchar16 *name)
{
    size_t n = wlen(name);
    if (end - start != n)
        return 0;
    for (size_t i = 0; i < n; i++)
        if (fold(text[start + i]) != fold(name[i]))
            return 0;
    return 1;
}

int GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def,
                             wchar16 *buffer, int size, const wchar16 *file)
{
    static const wchar16 empty[1] = {0};
    const wchar16 *value = def ? def : empty;
    size_t count = wlen(value);
    while (count > 0 && value[count - 1] == ' ')
        count--;

    char *path = to_utf8(file);
    size_t len = 0;
    wchar16 *text = read_text(path, &len);
    free(path);
    int in_section = 0, found = 0;
    for (size_t pos = 0; text && !found && pos < len;) {
        size_t start = pos, end;
        while (pos < len && text[pos] != '\n')
            pos++;
        end = pos++;
        while (start < end && is_blank(text[start]))
            start++;
        while (end > start && is_blank(text[end - 1]))
            end--;
        if (start < end && text[start] == '[') {
            size_t close = start + 1;
            while (close < end && text[close] != ']')
                close++;
            size_t s = start + 1, e = close;
            while (s < e && is_blank(text[s]))
                s++;
            while (e > s && is_blank(text[e - 1]))
                e--;
            in_section = same_name(text, s, e, section);
            continue;
        }
        size_t eq = start;
        while (eq < end && text[eq] != '=')
            eq++;
        if (!in_section || eq == end)
            continue;
        size_t k = eq;
        while (k > start && is_blank(text[k - 1]))
            k--;
        if (!same_name(text, start, k, key))
            continue;
        size_t v = eq + 1;
        while (v < end && is_blank(text[v]))
            v++;
        if (end - v >= 2 && (text[v] == '"' || text[v] == '\'') && text[end - 1] == text[v]) {
            v++;
            end--;
        }
        value = text + v;
        count = end - v;
        found = 1;
    }

    int copied = 0;
    if (size > 0) {
        copied = count < (size_t)size - 1 ? (int)count : size - 1;
        for (int i = 0; i < copied; i++)
            buffer[i] = value[i];
        buffer[copied] = 0;
    }
    free(text);
    return copied;
}

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
