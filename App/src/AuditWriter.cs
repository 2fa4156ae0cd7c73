namespace App
{
    /// <summary>
    /// Writes the audit trail: one log entry per recorded action, with the action as its title.
    /// </summary>
    internal static class AuditWriter
    {
        internal static void Write(CyviRel180.AuditAction action, string text)
        {
            Logger.GetInstance(nameof(AuditWriter)).Write(action.ToString(), text);
        }
    }
}
