/* Stand-in for wininet.dll's InternetSetOption: there is no WinINet here to tell of changed proxy settings,
   so the notice succeeds. */
int InternetSetOption(void *internet, int option, void *buffer, int bufferLength) { return 1; }
