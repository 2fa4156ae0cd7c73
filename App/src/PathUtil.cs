using System.Linq;

namespace App
{
    /// <summary>
    /// Builds the key paths of plan and settings records: the non-empty parts joined by '/'.
    /// </summary>
    internal static class PathUtil
    {
        internal static string Combine(params string[] parts) => string.Join("/", parts.Where(part => !string.IsNullOrEmpty(part)));

        internal static string CombineIndexed(string path, string name, int index) => Combine(path, name + index);
    }
}
