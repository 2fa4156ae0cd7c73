namespace App
{
    /// <summary>
    /// The State record of a converted plan: the values ImportSettings takes over from the old
    /// plan's CachedSettingsStore, saved with the plan under the same keys.
    /// </summary>
    public sealed class ConversionContext : ConversionState, ICheckable
    {
        private readonly ValueBox<string> primaryValue = new ValueBox<string>("HPRT_METAL_HOLE", string.Empty);
        private readonly ValueBox<string> secondaryValue = new ValueBox<string>("HPRT_BASE_HOLE", string.Empty);
        private readonly ValueBox<string> tertiaryValue = new ValueBox<string>("HPRT_INFO_HOLE", string.Empty);
        private readonly ValueBox<string> sectionName = new ValueBox<string>("SECTION_NAME");
        private readonly ValueBox<uint> revision = new ValueBox<uint>("REVISION");
        private readonly ValueBox<bool> isEnabled = new ValueBox<bool>("ENABLED");
        private readonly ValueBox<bool> isReadOnly = new ValueBox<bool>("READ_ONLY");

        public string PrimaryValue { get => primaryValue.Value; set => primaryValue.Value = value; }
        public string SecondaryValue { get => secondaryValue.Value; set => secondaryValue.Value = value; }
        public string TertiaryValue { get => tertiaryValue.Value; set => tertiaryValue.Value = value; }
        public string SectionName { get => sectionName.Value; set => sectionName.Value = value; }
        public uint Revision { get => revision.Value; set => revision.Value = value; }
        public bool IsEnabled { get => isEnabled.Value; set => isEnabled.Value = value; }
        public bool IsReadOnly { get => isReadOnly.Value; set => isReadOnly.Value = value; }

        public bool Load(IRequestReader reader, string name) =>
            primaryValue.Load(reader, name) & secondaryValue.Load(reader, name) & tertiaryValue.Load(reader, name) & sectionName.Load(reader, name)
            & revision.Load(reader, name) & isEnabled.Load(reader, name) & isReadOnly.Load(reader, name);

        public bool Save(IRequestReader reader, string name) =>
            primaryValue.Save(reader, name) & secondaryValue.Save(reader, name) & tertiaryValue.Save(reader, name) & sectionName.Save(reader, name)
            & revision.Save(reader, name) & isEnabled.Save(reader, name) & isReadOnly.Save(reader, name);
    }
}
