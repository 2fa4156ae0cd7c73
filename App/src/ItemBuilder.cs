using Torvomex.Library;

namespace App
{
    /// <summary>
    /// The version of each assembly in the program folder, as "file: version" items.
    /// </summary>
    public class ItemBuilder
    {
        public string Build()
        {
            CodeFileSet files = new CodeFileSet { Path = HostInfo2.ApplicationDirectory, Pattern = "*.dll" };
            return files.Count == 0 ? string.Empty : string.Join("; ", files.VersionInfo);
        }
    }
}
