/* Stand-in for wtsapi32.dll: this process's session is the active one. Every query is answered with a zeroed int,
   which for WTSConnectState (the one class the code asks for) is WTSActive. */
#include <stdlib.h>

int WTSQuerySessionInformation(void *server, int sessionId, int infoClass, void **buffer, int *bytesReturned)
{
    *buffer = calloc(1, sizeof(int));
    *bytesReturned = sizeof(int);
    return 1;
}

void WTSFreeMemory(void *memory) { free(memory); }
