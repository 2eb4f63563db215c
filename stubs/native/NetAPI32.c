/* Stand-in for NetAPI32.dll / Netapi32.dll (built as both), for the local group calls that the
   account section makes: NetLocalGroupEnum (level 0) lists this machine's groups from
   /etc/group; NetLocalGroupGetMembers (level 2) lists a group's members, its member list and the
   users whose primary group it is (/etc/passwd), as "MACHINE\user" with SID use 1 (a user);
   NetApiBufferFree frees what they hand out. A server name is not looked at. */
#include <grp.h>
#include <stdio.h>
#include <pwd.h>
#include <unistd.h>
#include "wstr.h"

#define NERR_Success 0
#define ERROR_INVALID_LEVEL 124
#define NERR_GroupNotFound 2220

/* LOCALGROUP_MEMBERS_INFO_2: the SID pointer, its use and the name. */
typedef struct {
    void *lgrmi2_sid;
    int32_t lgrmi2_sidusage;
    WCHAR16 *lgrmi2_domainandname;
} LOCALGROUP_MEMBERS_INFO_2;

typedef struct {
    char **items;
    int count;
} NameList;

static void AddName(NameList *list, const char *name)
{
    int i;
    for (i = 0; i < list->count; i++)
        if (strcmp(list->items[i], name) == 0)
            return;
    list->items = realloc(list->items, sizeof(char *) * (list->count + 1));
    list->items[list->count++] = strdup(name);
}

static size_t TextSize(const NameList *list, const char *prefix)
{
    size_t total = 0;
    int i;
    for (i = 0; i < list->count; i++)
        total += (strlen(prefix) + strlen(list->items[i]) + 1) * sizeof(WCHAR16) * 2;
    return total;
}

static void FreeNames(NameList *list)
{
    int i;
    for (i = 0; i < list->count; i++)
        free(list->items[i]);
    free(list->items);
}

int32_t NetLocalGroupEnum(const WCHAR16 *servername, int32_t level, void **bufptr,
                          int32_t prefmaxlen, int32_t *entriesread, int32_t *totalentries,
                          int32_t *resume_handle)
{
    NameList groups = {NULL, 0};
    struct group *gr;
    WCHAR16 **records, *text;
    int i;

    *bufptr = NULL;
    *entriesread = *totalentries = 0;
    if (level != 0)
        return ERROR_INVALID_LEVEL;

    setgrent();
    while ((gr = getgrent()) != NULL)
        AddName(&groups, gr->gr_name);
    endgrent();

    /* One block: the records (LOCALGROUP_USERS_INFO_0, a name pointer each), then the names. */
    records = malloc(sizeof(WCHAR16 *) * groups.count + TextSize(&groups, "") + 1);
    text = (WCHAR16 *)(records + groups.count);
    for (i = 0; i < groups.count; i++) {
        records[i] = text;
        text = utf8_to_w16(text, groups.items[i]);
    }

    *bufptr = records;
    *entriesread = *totalentries = groups.count;
    FreeNames(&groups);
    return NERR_Success;
}

int32_t NetLocalGroupGetMembers(const WCHAR16 *servername, const WCHAR16 *localgroupname,
                                int32_t level, void **bufptr, int32_t prefmaxlen,
                                int32_t *entriesread, int32_t *totalentries,
                                int32_t *resume_handle)
{
    NameList members = {NULL, 0};
    LOCALGROUP_MEMBERS_INFO_2 *records;
    struct group *gr;
    struct passwd *pw;
    char *groupName, host[256], prefix[260];
    WCHAR16 *text;
    char **member;
    int i;

    *bufptr = NULL;
    *entriesread = *totalentries = 0;
    if (level != 2)
        return ERROR_INVALID_LEVEL;

    groupName = w16_to_utf8(localgroupname);
    gr = getgrnam(groupName);
    free(groupName);
    if (gr == NULL)
        return NERR_GroupNotFound;

    for (member = gr->gr_mem; *member; member++)
        AddName(&members, *member);
    setpwent();
    while ((pw = getpwent()) != NULL)
        if (pw->pw_gid == gr->gr_gid)
            AddName(&members, pw->pw_name);
    endpwent();

    if (gethostname(host, sizeof(host)) != 0)
        host[0] = 0;
    host[sizeof(host) - 1] = 0;
    snprintf(prefix, sizeof(prefix), "%s\\", host);

    records = malloc(sizeof(LOCALGROUP_MEMBERS_INFO_2) * members.count + TextSize(&members, prefix) + 1);
    text = (WCHAR16 *)(records + members.count);
    for (i = 0; i < members.count; i++) {
        char name[600];
        snprintf(name, sizeof(name), "%s%s", prefix, members.items[i]);
        records[i].lgrmi2_sid = NULL;
        records[i].lgrmi2_sidusage = 1;
        records[i].lgrmi2_domainandname = text;
        text = utf8_to_w16(text, name);
    }

    *bufptr = records;
    *entriesread = *totalentries = members.count;
    FreeNames(&members);
    return NERR_Success;
}

int32_t NetApiBufferFree(void *Buffer)
{
    free(Buffer);
    return NERR_Success;
}
