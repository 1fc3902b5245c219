namespace DraroTix
{
    /// <summary>
    /// The signed-in account, written into the log zip.
    /// </summary>
    public class UserAccountInfo
    {
        public string Account { get; set; }
        public string Username { get; set; }
        public uint AccountId { get; set; }
    }
}
