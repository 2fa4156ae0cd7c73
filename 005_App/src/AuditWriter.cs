using System.Diagnostics;

namespace App
{
    /// <summary>Writes an audit entry (the action as category) to the trace listeners.</summary>
    internal static class AuditWriter
    {
        internal static void Write(CyviRel180.AuditAction action, string text) => Trace.WriteLine(text, action.ToString());
    }
}
