namespace Proto.ContactSupportApi
{
    /// <summary>
    /// Support types of an account (AccountsManager.SupportType) that use the embedded ticketing:
    /// the log zip is built locally and uploaded through the service.
    /// </summary>
    public static class ClientSupportType
    {
        public const int EmbeddedZendeskNew = 3;
        public const int EmbeddedZendeskOld = 4;
    }
}
