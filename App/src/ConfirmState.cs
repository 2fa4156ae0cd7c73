using System.IO;

namespace App
{
    /// <summary>
    /// Whether the operator confirmed the last pressure check, kept in a small file next to the
    /// settings file so that it survives a restart.
    /// </summary>
    public static class ConfirmState
    {
        private static string FilePath => Path.ChangeExtension(HostInfo2.SettingsPath, ".confirm");

        public static bool IsConfirmed { get; set; }

        public static bool Confirmed => IsConfirmed;

        public static string Text { get; set; }

        public static bool TryLoadState()
        {
            if (!File.Exists(FilePath) || !bool.TryParse(File.ReadAllText(FilePath), out bool confirmed))
            {
                return false;
            }
            IsConfirmed = confirmed;
            return true;
        }

        public static void Save() => File.WriteAllText(FilePath, IsConfirmed.ToString());
    }
}
