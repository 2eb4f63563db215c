/* Stand-in for AdminAccountInfo.dll, which hands back the product's configured admin account.
   GetAdminAccountInfoEx(domain, user, password) reads the account from the setting
   DALRAVEX_ADMIN_ACCOUNT, written DOMAIN\user; the password stays empty. Without the setting
   the three strings are empty. */
#include "wstr.h"

/* A new string for a `ref string` argument: Mono frees whatever pointer it gets back, so each
   one is handed a new string, even an empty one. */
static WCHAR16 *NewString(const char *text, size_t length)
{
    char *copy = strndup(text, length);
    WCHAR16 *result = malloc((length + 1) * sizeof(WCHAR16) * 2);
    utf8_to_w16(result, copy);
    free(copy);
    return result;
}

int64_t GetAdminAccountInfoEx(WCHAR16 **domain, WCHAR16 **user, WCHAR16 **password)
{
    const char *account = getenv("DALRAVEX_ADMIN_ACCOUNT");
    const char *separator;

    if (account == NULL || (separator = strchr(account, '\\')) == NULL) {
        *domain = NewString("", 0);
        *user = NewString("", 0);
        *password = NewString("", 0);
        return 1;
    }

    *domain = NewString(account, (size_t)(separator - account));
    *user = NewString(separator + 1, strlen(separator + 1));
    *password = NewString("", 0);
    return 0;
}
