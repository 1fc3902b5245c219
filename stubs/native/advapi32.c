/* Stand-in for advapi32.dll's GetTokenInformation for TokenElevation, the one class ElevationHelper asks for:
   the token is elevated when the process runs as root. */
#include <unistd.h>

int GetTokenInformation(void *token, int infoClass, int *tokenIsElevated, int length, int *returnLength)
{
    *tokenIsElevated = geteuid() == 0;
    *returnLength = sizeof(int);
    return 1;
}
