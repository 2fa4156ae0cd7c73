namespace App
{
    /// <summary>
    /// The program's name. Records use it, under several names, as the section their values are
    /// stored in.
    /// </summary>
    internal static class VersionInfo
    {
        internal static string ProductName { get; } = typeof(VersionInfo).Assembly.GetName().Name;
        internal static string DefaultFolder => ProductName;
        internal static string DefaultKind => ProductName;
        internal static string EntryKind => ProductName;
        internal static string Name => ProductName;
    }
}
