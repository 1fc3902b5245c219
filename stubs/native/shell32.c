/* Stand-in for shell32.dll's GetCurrentProcessExplicitAppUserModelID: no process here has an explicit
   AppUserModelID, so the call fails (E_FAIL) and gives no string. */
int GetCurrentProcessExplicitAppUserModelID(void **appId)
{
    *appId = 0;
    return (int)0x80004005;
}
