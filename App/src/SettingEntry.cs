namespace App
{
    /// <summary>
    /// One named on/off setting of a FeatureFlag set, with the level given at registration.
    /// </summary>
    public sealed class SettingEntry
    {
        public SettingEntry(string name, bool value, int level)
        {
            Name = name;
            Value = value;
            Level = level;
        }

        public string Name { get; }
        public bool Value { get; set; }
        public int Level { get; }
    }
}
