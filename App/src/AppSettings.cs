/*
 * Holds a fixed set of named settings, each kept in its own ValueBox or NamedValue wrapper, and
 * exposes them as read-write properties plus a layer of alias members that forward to those same
 * properties. Load and Save walk the wrappers in one shared order, passing each the same reader
 * and a path built from the caller's name and BaseFolder. Load also applies a reset rule: after
 * resetText and text are read, a true resetText replaces text with a looked-up name. Clone and
 * CopyTo move twenty-five values between instances, and Restore takes a subset from a
 * ServerSettings object.
 */
namespace App
{
    /// <summary>
    /// Every setting lives in a wrapper field, and each public property reads or writes that
    /// wrapper's Value, so no setting is held in a plain field.
    /// </summary>
    public sealed class AppSettings : IPlanVisitor, ICheckable, IConfigurable
    {
        /// <summary>
        /// ValueBox fields are built from a name alone, except resetText and text, which get extra
        /// arguments; NamedValue fields also receive a second argument built from ResourceLookup.
        /// </summary>
        private ValueBox<int> number;
        private ValueBox<ChangeNotice> notice;
        private ValueBox<DecimalBinding> decimal1;
        private ValueBox<CacheKey> key1;
        private ValueBox<CacheKey> key2;
        private ValueBox<Label2> tag1;
        private NamedValue<CacheKey> key3;
        private NamedValue<CacheKey> key4;
        private NamedValue<Label2> tag2;
        private ValueBox<DecimalBinding> decimal2;
        private ValueBox<CacheKey> key5;
        private ValueBox<Label2> tag3;
        private ValueBox<Label2> tag4;
        private ValueBox<double> factor;
        private ValueBox<DecimalBinding> decimal3;
        private NamedValue<bool> flag1;
        private NamedValue<Label2> tag5;
        private NamedValue<Label2> tag6;
        private NamedValue<bool> flag2;
        private NamedValue<DecimalBinding> decimal4;
        private NamedValue<CacheKey> key6;
        private NamedValue<double> value1;
        private NamedValue<double> value2;
        private NamedValue<uint> count;
        /// <summary>
        /// Has no property and is skipped by Save, Clone and CopyTo; its only use is in Load, where
        /// a true value replaces text.
        /// </summary>
        private ValueBox<bool> resetText;
        private ValueBox<string> text;

        public AppSettings()
        {
            // Wrapper names come from StringTable by numeric id. Every GetFlag result is either
            // cast to an enum kind or compared with zero to give a bool.
            number = new(StringTable.GetString(48068));
            notice = new(StringTable.GetString(64631));
            decimal1 = new(StringTable.GetString(47938));
            key1 = new(StringTable.GetString(64660));
            key2 = new(StringTable.GetString(64683));
            tag1 = new(StringTable.GetString(64706));
            // CacheKey, Label2 and DecimalBinding arguments each pair a GetDouble value with a
            // GetFlag value cast to that type's enum, so changing a resource id changes the
            // argument without touching this code.
            key3 = new(StringTable.GetString(78049), new CacheKey(ResourceLookup.GetDouble(85420), (CacheKey.BindingMode)ResourceLookup.GetFlag(85428)));
            key4 = new(StringTable.GetString(78074), new CacheKey(ResourceLookup.GetDouble(85432), (CacheKey.BindingMode)ResourceLookup.GetFlag(85440)));
            tag2 = new(StringTable.GetString(78099), new Label2(ResourceLookup.GetDouble(85444), (Label2.TokenKind)ResourceLookup.GetFlag(85452)));
            decimal2 = new(StringTable.GetString(64735));
            key5 = new(StringTable.GetString(64770));
            tag3 = new(StringTable.GetString(64809));
            tag4 = new(StringTable.GetString(64852));
            factor = new(StringTable.GetString(64875));
            decimal3 = new(StringTable.GetString(64896));
            flag1 = new(StringTable.GetString(78130), ResourceLookup.GetFlag(85456) != 0);
            tag5 = new(StringTable.GetString(78175), new Label2(ResourceLookup.GetDouble(85460), (Label2.TokenKind)ResourceLookup.GetFlag(85468)));
            tag6 = new(StringTable.GetString(78218), new Label2(ResourceLookup.GetDouble(85472), (Label2.TokenKind)ResourceLookup.GetFlag(85480)));
            flag2 = new(StringTable.GetString(78273), ResourceLookup.GetFlag(85484) != 0);
            decimal4 = new(StringTable.GetString(78324), new DecimalBinding(ResourceLookup.GetDouble(85488), (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(85496)));
            key6 = new(StringTable.GetString(78363), new CacheKey(ResourceLookup.GetDouble(85500), (CacheKey.BindingMode)ResourceLookup.GetFlag(85508)));
            value1 = new(StringTable.GetString(78410), ResourceLookup.GetDouble(85512));
            value2 = new(StringTable.GetString(78435), ResourceLookup.GetDouble(85520));
            count = new(StringTable.GetString(78476), (uint)ResourceLookup.GetFlag(85528));
            // Both bools are true only when their looked-up flag is non-zero.
            resetText = new(StringTable.GetString(78525), ResourceLookup.GetFlag(85532) != 0, ResourceLookup.GetFlag(85536) != 0);
            // The looked-up flag is used as an index into HostInfo2.Names, and the entry is passed
            // through ToText. An index outside Names fails here, while the object is being
            // constructed.
            text = new(StringTable.GetString(78546), InstanceHolder0502.ToText(HostInfo2.Names[ResourceLookup.GetFlag(85540)]), ResourceLookup.GetFlag(85544) != 0);
        }

        /// <summary>
        /// Read from VersionInfo.DefaultFolder on every access. Load and Save pass it as the second
        /// argument to PathUtil.Combine.
        /// </summary>
        public string BaseFolder { get => VersionInfo.DefaultFolder; }

        /// <summary>
        /// Each property passes straight through to its own wrapper, so setting one property leaves
        /// all others unchanged.
        /// </summary>
        public int Number
        {
            get => number.Value;
            set => number.Value = value;
        }

        public ChangeNotice Notice
        {
            get => notice.Value;
            set => notice.Value = value;
        }

        public DecimalBinding Decimal1
        {
            get => decimal1.Value;
            set => decimal1.Value = value;
        }

        public CacheKey Key1
        {
            get => key1.Value;
            set => key1.Value = value;
        }

        public CacheKey Key2
        {
            get => key2.Value;
            set => key2.Value = value;
        }

        public Label2 Tag1
        {
            get => tag1.Value;
            set => tag1.Value = value;
        }

        public CacheKey Key3
        {
            get => key3.Value;
            set => key3.Value = value;
        }

        public CacheKey Key4
        {
            get => key4.Value;
            set => key4.Value = value;
        }

        public Label2 Tag2
        {
            get => tag2.Value;
            set => tag2.Value = value;
        }

        public DecimalBinding Decimal2
        {
            get => decimal2.Value;
            set => decimal2.Value = value;
        }

        public CacheKey Key5
        {
            get => key5.Value;
            set => key5.Value = value;
        }

        public Label2 Tag3
        {
            get => tag3.Value;
            set => tag3.Value = value;
        }

        public Label2 Tag4
        {
            get => tag4.Value;
            set => tag4.Value = value;
        }

        public double Factor
        {
            get => factor.Value;
            set => factor.Value = value;
        }

        public DecimalBinding Decimal3
        {
            get => decimal3.Value;
            set => decimal3.Value = value;
        }

        public bool Flag1
        {
            get => flag1.Value;
            set => flag1.Value = value;
        }

        public Label2 Tag5
        {
            get => tag5.Value;
            set => tag5.Value = value;
        }

        public Label2 Tag6
        {
            get => tag6.Value;
            set => tag6.Value = value;
        }

        public bool Flag2
        {
            get => flag2.Value;
            set => flag2.Value = value;
        }

        public DecimalBinding Decimal4
        {
            get => decimal4.Value;
            set => decimal4.Value = value;
        }

        public CacheKey Key6
        {
            get => key6.Value;
            set => key6.Value = value;
        }

        public double Value1
        {
            get => value1.Value;
            set => value1.Value = value;
        }

        public double Value2
        {
            get => value2.Value;
            set => value2.Value = value;
        }

        public uint Count
        {
            get => count.Value;
            set => count.Value = value;
        }

        public bool IsDefaultText
        {
            // Compares the current text with the Names entry selected by one flag id. Load resets
            // text using a different flag id, and the constructor uses a third id plus ToText, so
            // the result after a reset depends on those ids selecting matching entries.
            get => InstanceHolder0712.AreEqual(text.Value, HostInfo2.Names[ResourceLookup.GetFlag(85392)]);
        }

        public string Text
        {
            get => text.Value;
            set => text.Value = value;
        }

        /// <summary>
        /// The members below forward to the properties above, so several names share one stored
        /// value. For example, Minimum, PrimarySetting, Begin and GetMode() all return Notice, and
        /// setting Notice changes what all four return.
        /// </summary>
        public uint Id => Count;
        public ChangeNotice Minimum => Notice;
        public ChangeNotice PrimarySetting => Notice;
        public ChangeNotice Begin => Notice;
        public ChangeNotice GetMode() => Notice;
        public double Maximum => Factor;
        public double SecondarySetting => Factor;
        public double End => Factor;
        public double GetRate() => Factor;
        public DecimalBinding Setpoint => Decimal1;
        public DecimalBinding Target => Decimal1;
        public DecimalBinding Channel => Decimal1;
        public DecimalBinding Profile => Decimal2;
        public DecimalBinding Mode => Decimal3;
        /// <summary>
        /// The only alias with a setter: writing Precision writes Decimal3, and the change shows
        /// through Mode as well.
        /// </summary>
        public DecimalBinding Precision { get => Decimal3; set => Decimal3 = value; }
        public DecimalBinding Pull => Decimal4;
        public DecimalBinding DefaultParameter => Decimal4;
        public CacheKey Debounce => Key1;
        public CacheKey Timing => Key2;
        public Label2 Offset => Tag1;
        public CacheKey SecondDebounce => Key3;
        public CacheKey SecondTiming => Key4;
        public Label2 SecondOffset => Tag2;
        public CacheKey Level => Key5;
        /// <summary>
        /// Threshold and DefaultColumn both read Key6.
        /// </summary>
        public CacheKey Threshold => Key6;
        public CacheKey DefaultColumn => Key6;
        public Label2 Kind => Tag3;
        public Label2 Polarity => Tag5;
        public Label2 Source => Tag6;
        /// <summary>
        /// Enabled and CheckRates share Flag1; IsActive and IsQrMarking share Flag2.
        /// </summary>
        public bool Enabled => Flag1;
        public bool CheckRates => Flag1;
        public bool IsActive => Flag2;
        public bool IsQrMarking => Flag2;

        public bool Load(IRequestReader reader, string name)
        {
            // The path is combined once and shared by every wrapper, so all settings are read
            // under the same name and folder.
            string path = PathUtil.Combine(name, BaseFolder);
            number.Load(reader, path);
            notice.Load(reader, path);
            decimal1.Load(reader, path);
            key1.Load(reader, path);
            key2.Load(reader, path);
            tag1.Load(reader, path);
            key3.Load(reader, path);
            key4.Load(reader, path);
            tag2.Load(reader, path);
            decimal2.Load(reader, path);
            key5.Load(reader, path);
            tag3.Load(reader, path);
            // This order differs from the field order, since key6 and decimal4 come before tag4.
            // Save uses the same sequence.
            key6.Load(reader, path);
            decimal4.Load(reader, path);
            tag4.Load(reader, path);
            factor.Load(reader, path);
            decimal3.Load(reader, path);
            flag1.Load(reader, path);
            flag2.Load(reader, path);
            tag5.Load(reader, path);
            tag6.Load(reader, path);
            value1.Load(reader, path);
            value2.Load(reader, path);
            count.Load(reader, path);
            // resetText must be loaded before the check below, and text must be loaded before the
            // override, so the stored text cannot overwrite the reset value.
            resetText.Load(reader, path);
            text.Load(reader, path);

            if(resetText.Value)
            {
                // The reset only changes the in-memory text. It reaches storage only if Save runs
                // afterwards, because Save writes text but never resetText.
                text.Value = HostInfo2.Names[ResourceLookup.GetFlag(85396)];
            }

            // The result comes from a resource flag. Every wrapper's own Load result is discarded,
            // so the result does not reflect whether the reads succeeded.
            return ResourceLookup.GetFlag(85400) != 0;
        }

        public bool Save(IRequestReader reader, string name)
        {
            // Mirrors Load's order and path but writes twenty-five wrappers, leaving out
            // resetText.
            string path = PathUtil.Combine(name, BaseFolder);
            number.Save(reader, path);
            notice.Save(reader, path);
            decimal1.Save(reader, path);
            key1.Save(reader, path);
            key2.Save(reader, path);
            tag1.Save(reader, path);
            key3.Save(reader, path);
            key4.Save(reader, path);
            tag2.Save(reader, path);
            decimal2.Save(reader, path);
            key5.Save(reader, path);
            tag3.Save(reader, path);
            key6.Save(reader, path);
            decimal4.Save(reader, path);
            tag4.Save(reader, path);
            factor.Save(reader, path);
            decimal3.Save(reader, path);
            flag1.Save(reader, path);
            flag2.Save(reader, path);
            tag5.Save(reader, path);
            tag6.Save(reader, path);
            value1.Save(reader, path);
            value2.Save(reader, path);
            count.Save(reader, path);
            text.Save(reader, path);
            // As in Load, the result is a resource flag, and no wrapper's Save outcome affects it.
            return ResourceLookup.GetFlag(85404) != 0;
        }

        public bool Check(IRequestReader reader, string name)
        {
            // Neither argument is read, so the result depends only on the looked-up flag. Verify
            // follows the same pattern with its own id.
            return ResourceLookup.GetFlag(85408) != 0;
        }

        public bool Verify(IRequestReader reader, string name)
        {
            return ResourceLookup.GetFlag(85412) != 0;
        }

        public AppSettings Clone()
        {
            // The new instance runs the constructor, so its resetText holds the constructor
            // arguments. The twenty-five properties are then assigned through their setters, and
            // whether reference-type values end up shared depends on those types.
            AppSettings prodPara2Copy = new();
            prodPara2Copy.Number = Number;
            prodPara2Copy.Notice = Notice;
            prodPara2Copy.Decimal1 = Decimal1;
            prodPara2Copy.Key1 = Key1;
            prodPara2Copy.Key2 = Key2;
            prodPara2Copy.Tag1 = Tag1;
            prodPara2Copy.Key3 = Key3;
            prodPara2Copy.Key4 = Key4;
            prodPara2Copy.Tag2 = Tag2;
            prodPara2Copy.Decimal4 = Decimal4;
            prodPara2Copy.Key5 = Key5;
            prodPara2Copy.Tag3 = Tag3;
            prodPara2Copy.Key6 = Key6;
            prodPara2Copy.Decimal2 = Decimal2;
            prodPara2Copy.Tag4 = Tag4;
            prodPara2Copy.Factor = Factor;
            prodPara2Copy.Decimal3 = Decimal3;
            prodPara2Copy.Flag1 = Flag1;
            prodPara2Copy.Flag2 = Flag2;
            prodPara2Copy.Tag5 = Tag5;
            prodPara2Copy.Tag6 = Tag6;
            prodPara2Copy.Value1 = Value1;
            prodPara2Copy.Value2 = Value2;
            prodPara2Copy.Count = Count;
            prodPara2Copy.Text = Text;
            return prodPara2Copy;
        }

        public void CopyTo(AppSettings prodPara2Copy)
        {
            // Makes the same twenty-five assignments as Clone, but onto an existing instance. The
            // target's resetText is left as it was, and a null target fails at the first
            // assignment.
            prodPara2Copy.Number = Number;
            prodPara2Copy.Notice = Notice;
            prodPara2Copy.Decimal1 = Decimal1;
            prodPara2Copy.Key1 = Key1;
            prodPara2Copy.Key2 = Key2;
            prodPara2Copy.Tag1 = Tag1;
            prodPara2Copy.Key3 = Key3;
            prodPara2Copy.Key4 = Key4;
            prodPara2Copy.Tag2 = Tag2;
            prodPara2Copy.Decimal4 = Decimal4;
            prodPara2Copy.Key5 = Key5;
            prodPara2Copy.Tag3 = Tag3;
            prodPara2Copy.Key6 = Key6;
            prodPara2Copy.Decimal2 = Decimal2;
            prodPara2Copy.Tag4 = Tag4;
            prodPara2Copy.Factor = Factor;
            prodPara2Copy.Decimal3 = Decimal3;
            prodPara2Copy.Flag1 = Flag1;
            prodPara2Copy.Flag2 = Flag2;
            prodPara2Copy.Tag5 = Tag5;
            prodPara2Copy.Tag6 = Tag6;
            prodPara2Copy.Value1 = Value1;
            prodPara2Copy.Value2 = Value2;
            prodPara2Copy.Count = Count;
            prodPara2Copy.Text = Text;
        }

        /// <summary>
        /// Takes over only twelve values from the server-side settings. Key3, Key4, Tag2, Key6, Decimal4,
        /// Flag1, Flag2, Tag5, Tag6, Value1, Value2, Count and Text keep their current values.
        /// </summary>
        public bool Restore(ServerSettings settings)
        {
            // Each value is assigned through the property setter, so it lands in the same wrapper
            // that Load and Save use. A null settings argument fails at this first read.
            Number = settings.Number;
            Notice = settings.Notice;
            Decimal1 = settings.Decimal1;
            Key1 = settings.Key1;
            Key2 = settings.Key2;
            Tag1 = settings.Tag1;
            // The server-side field is named DecimalValue, not Decimal2.
            Decimal2 = settings.DecimalValue;
            Key5 = settings.Key5;
            Tag3 = settings.Tag3;
            Tag4 = settings.Tag4;
            Factor = settings.Factor;
            Decimal3 = settings.Decimal3;
            // The result comes from a resource flag and is the same whatever the contents of
            // settings.
            return ResourceLookup.GetFlag(85416) != 0;
        }
    }
}
