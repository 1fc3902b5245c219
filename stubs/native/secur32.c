/* Stand-in for secur32.dll's GetUserNameEx: the login name of the process's user, in every name format, since
   there is no domain here (Mono's WindowsIdentity names the user the same way). Sizes count UTF-16 units. */
#include <pwd.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

int GetUserNameEx(int nameFormat, uint16_t *userName, uint32_t *size)
{
    struct passwd *pw = getpwuid(geteuid());
    if (!pw)
        return 0;
    uint32_t n = strlen(pw->pw_name);
    if (*size <= n) {
        *size = n + 1;
        return 0;
    }
    for (uint32_t i = 0; i <= n; i++)
        userName[i] = (unsigned char)pw->pw_name[i];
    *size = n;
    return 1;
}
