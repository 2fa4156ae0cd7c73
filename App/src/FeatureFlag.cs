using System.Collections.Generic;
using System.IO;

namespace App
{
    /// <summary>
    /// A set of named on/off settings kept in a file named after the set in the data folder. A
    /// registered setting takes its stored value when the file has one.
    /// </summary>
    public abstract class FeatureFlag
    {
        private readonly List<SettingEntry> entries = new List<SettingEntry>();

        private string FilePath => HostInfo2.DataFolder + GetType().Name + ".xml";

        protected static int EditionCode => (int)Licensing.Kind;

        protected static bool ResolveDefault(int flag) => flag != 0;

        public static bool IsEnabled { get; set; }

        protected bool this[int index] => entries[index].Value;

        protected void AddSetting(SettingEntry entry)
        {
            if (File.Exists(FilePath))
            {
                entry.Value = new SettingsFile(FilePath, FileAccessMode.Read).Read(entry.Name, entry.Value);
            }
            entries.Add(entry);
        }

        public void Save()
        {
            SettingsFile file = new SettingsFile(FilePath, FileAccessMode.Write);
            entries.ForEach(entry => file.Write(entry.Name, entry.Value));
            file.Close();
        }
    }
}
