namespace App
{
    /// <summary>
    /// The client check that UsageTracker runs every HostInfo2.VerifyInterval. What it verifies is
    /// not in this source (its only caller is UsageTracker, and nothing names what it reads), so
    /// Verify checks nothing; see README, "Not rebuilt and not part of this source".
    /// </summary>
    public sealed class ClientInfo
    {
        public static ClientInfo Instance { get; } = new ClientInfo();

        public void Verify()
        {
        }
    }
}
