namespace App
{
    /// <summary>
    /// The session a step or an old-format step belongs to, attached by its owner.
    /// </summary>
    public sealed class SessionInfo
    {
    }
}
