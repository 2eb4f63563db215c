/* Stand-in for LoggerDLL.dll, the logger's export library, which these machines do not have.
   VBLOGEXPORTMESSAGES(path, start, end) writes to the file `path` the messages whose time lies
   from start to end (FILETIME, UTC), one a line. The messages come from a plain text store
   named by the setting DALRAVEX_LOGGER_STORE: one message a line, its UTC time first, as
   "YYYY-MM-DD HH:MM:SS text". */
#define _GNU_SOURCE
#include <stdio.h>
#include <time.h>
#include "wstr.h"

typedef struct {
    uint32_t dwLowDateTime;
    uint32_t dwHighDateTime;
} FILETIME;

/* Seconds from 1601-01-01 (FILETIME's start) to 1970-01-01. */
#define EPOCH_DIFFERENCE 11644473600ULL

static uint64_t FileTimeValue(const FILETIME *ft)
{
    return ((uint64_t)ft->dwHighDateTime << 32) | ft->dwLowDateTime;
}

int64_t VBLOGEXPORTMESSAGES(const WCHAR16 *path, const FILETIME *start, const FILETIME *end)
{
    const char *store = getenv("DALRAVEX_LOGGER_STORE");
    FILE *in, *out;
    char *outPath, *p, *line = NULL;
    size_t size = 0;

    if (store == NULL || (in = fopen(store, "r")) == NULL)
        return 1;

    /* The caller names a Windows path: its folders are separated by backslashes. */
    outPath = w16_to_utf8(path);
    for (p = outPath; *p; p++)
        if (*p == '\\')
            *p = '/';
    out = fopen(outPath, "w");
    free(outPath);
    if (out == NULL) {
        fclose(in);
        return 2;
    }

    while (getline(&line, &size, in) != -1) {
        struct tm tm;
        uint64_t when;
        memset(&tm, 0, sizeof(tm));
        if (sscanf(line, "%d-%d-%d %d:%d:%d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday,
                   &tm.tm_hour, &tm.tm_min, &tm.tm_sec) != 6)
            continue;
        tm.tm_year -= 1900;
        tm.tm_mon -= 1;
        when = ((uint64_t)timegm(&tm) + EPOCH_DIFFERENCE) * 10000000ULL;
        if (when >= FileTimeValue(start) && when <= FileTimeValue(end))
            fputs(line, out);
    }

    free(line);
    fclose(in);
    fclose(out);
    return 0;
}
