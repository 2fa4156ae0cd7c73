namespace App
{
    /// <summary>
    /// The action of one of UsageTracker's periodic tasks.
    /// </summary>
    public delegate void EventKey();
}
