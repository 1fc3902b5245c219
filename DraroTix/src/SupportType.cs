namespace DraroTix
{
    /// <summary>
    /// Support types of an account (AccountsManager.SupportType) that show the support option in
    /// the settings. 0 is none.
    /// </summary>
    public static class SupportType
    {
        public const int ContactSupport = 1;
        public const int RequestAssist = 2;
    }
}
