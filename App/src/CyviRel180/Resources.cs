using System.Resources;

namespace __CyviRel180
{
    /// <summary>
    /// The pump page's string resources (Resources.resx, embedded under the name read here): the
    /// pump's end messages and its log's INI entry.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("__CyviRel180.Resources", typeof(Resources).Assembly);

        internal static string S20 => manager.GetString(nameof(S20));
        internal static string S21 => manager.GetString(nameof(S21));
        internal static string S27 => manager.GetString(nameof(S27));
        internal static string S29 => manager.GetString(nameof(S29));
        internal static string S30 => manager.GetString(nameof(S30));
        internal static string S31 => manager.GetString(nameof(S31));
        internal static string S32 => manager.GetString(nameof(S32));
        internal static string S53 => manager.GetString(nameof(S53));
        internal static string S204 => manager.GetString(nameof(S204));
        internal static string S424 => manager.GetString(nameof(S424));
        internal static string TrVACMotorConfigINI => manager.GetString(nameof(TrVACMotorConfigINI));
    }
}
