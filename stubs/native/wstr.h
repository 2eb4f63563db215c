/* Shared by the native stand-ins in this folder: the UTF-16 strings that Mono hands over for
   [MarshalAs(UnmanagedType.LPWStr)], to and from UTF-8. */
#ifndef DALRAVEX_WSTR_H
#define DALRAVEX_WSTR_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR16;

static inline size_t w16len(const WCHAR16 *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    return n;
}

/* A malloc'ed UTF-8 copy; NULL gives "". */
static inline char *w16_to_utf8(const WCHAR16 *s)
{
    size_t n = w16len(s), i, o = 0;
    char *out = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) {
            out[o++] = (char)c;
        } else if (c < 0x800) {
            out[o++] = (char)(0xC0 | (c >> 6));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | (c >> 12));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | (c >> 18));
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

/* Writes UTF-8 text s as UTF-16 into dst (room for 2 units a byte is enough); returns the
   unit after its terminating zero. */
static inline WCHAR16 *utf8_to_w16(WCHAR16 *dst, const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- > 0 && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            *dst++ = (WCHAR16)(0xD800 + (c >> 10));
            *dst++ = (WCHAR16)(0xDC00 + (c & 0x3FF));
        } else {
            *dst++ = (WCHAR16)c;
        }
    }
    *dst++ = 0;
    return dst;
}

#endif
