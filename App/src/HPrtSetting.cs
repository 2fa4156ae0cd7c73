/*
 * Loads print settings from the PRINT_INFORMATION section of a settings file into a read-only
 * ServerSettings object. It also builds a shared FallbackTable that registers six session and
 * label types, and keeps three hole-name strings in CachedSettingsStore, written and read through
 * an IRequestReader. ServerSettings does all its reading in its constructor, so each property
 * reflects the file as it stood at construction time. SettingsFactory fills its table once, and
 * Instance stays null until CreateInstance has run. The three label-source classes only supply key
 * names through their Label override, and SettingsFactory registers them beside the session types.
 */
namespace App {
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Immutable snapshot of print settings: no member has a setter, so the only way to pick up
    /// changed file contents is to construct a new instance.
    /// </summary>
    public sealed class ServerSettings {
        private string settingsPath;
        /// <summary>
        /// Opened by Load in read mode and kept after loading; no other shown member of this class
        /// uses it.
        /// </summary>
        private IRequestReader reader;
        private static string refFolder;
        private string imageGroupName; // image_group_name
        private string printModel; // print_model
        private int printType; // print_type
        private string printerName; // printer_name
        /// <summary>
        /// Derived from printerName during Load rather than read from the file, so it only has
        /// meaning once printerName has been read.
        /// </summary>
        private bool isToshibaPrinter;
        private int paperKind; // paper_kind
        private string paperKindSelect; // paper_kind_select
        private ChangeNotice paperOffset; // paper_offset
        private DecimalBinding ipqcWriteOffsetX; // IPQC_Write_Offset_X
        private CacheKey ipqcXPitch; // IPQC_X_Pitch
        private CacheKey ipqcYPitch; // IPQC_Y_Pitch
        private Label2 ipqcFiducialCount; // NUM_IPQC_Fiducial
        private DecimalBinding ipqcWriteOffsetX2;

        private CacheKey ipqcXPitch2;
        private Label2 basePcbColumn;

        private Label2 refColumn;
        private double zoomValue; // Zoom_Value
        private DecimalBinding lineNote; // lineNote 

        /// <summary>
        /// The path must be stored before Load runs, because Load opens the settings file from this
        /// field; any failure while reading therefore surfaces from the constructor.
        /// </summary>
        public ServerSettings(string settingsPath) {
            this.settingsPath = settingsPath;
            this.Load();
        }

        public string ImageGroupName {
            get {
                return this.imageGroupName;
            }
        }

        public string PrintModel {
            get {
                return this.printModel;
            }
        }

        public int PrintType {
            get {
                return this.printType;
            }
        }

        public bool IsToshibaPrinter {
            get {
                return this.isToshibaPrinter;
            }
        }

        public int PaperKind {
            get {
                return this.paperKind;
            }
        }

        public string PaperKindSelect {
            get {
                return this.paperKindSelect;
            }
        }

        public ChangeNotice PaperOffset {
            get {
                return this.paperOffset;
            }
        }

        public DecimalBinding IpqcWriteOffsetX {
            get {
                return this.ipqcWriteOffsetX;
            }
        }

        public CacheKey IpqcXPitch {
            get {
                return this.ipqcXPitch;
            }
        }

        public CacheKey IpqcYPitch {
            get {
                return this.ipqcYPitch;
            }
        }

        public Label2 IpqcFiducialCount {
            get {
                return this.ipqcFiducialCount;
            }
        }

        public DecimalBinding IpqcWriteOffsetX2 {
            get {
                return this.ipqcWriteOffsetX2;
            }
        }

        public CacheKey IpqcXPitch2 {
            get {
                return this.ipqcXPitch2;
            }
        }

        public Label2 BasePcbColumn {
            get {
                return this.basePcbColumn;
            }
        }

        public Label2 RefColumn {
            get {
                return this.refColumn;
            }
        }

        public double ZoomValue {
            get {
                return this.zoomValue;
            }
        }

        public DecimalBinding LineNote {
            get {
                return this.lineNote;
            }
        }

        /// <summary>
        /// Alternate names that forward to the named properties above, so Number and PaperKind,
        /// Notice and PaperOffset, and so on always return the same value.
        /// </summary>
        public int Number => PaperKind;
        public ChangeNotice Notice => PaperOffset;
        public DecimalBinding Decimal1 => IpqcWriteOffsetX;
        public CacheKey Key1 => IpqcXPitch;
        public CacheKey Key2 => IpqcYPitch;
        public Label2 Tag1 => IpqcFiducialCount;
        public DecimalBinding DecimalValue => IpqcWriteOffsetX2;
        public CacheKey Key5 => IpqcXPitch2;
        public Label2 Tag3 => BasePcbColumn;
        public Label2 Tag4 => RefColumn;
        public double Factor => ZoomValue;
        public DecimalBinding Decimal3 => LineNote;

        /// <summary>
        /// Reads each entry by combining the section name PRINT_INFORMATION with a key through
        /// PathUtil.Combine and passing the result to Read with the target type, for example
        /// PRINT_INFORMATION and PRINT_TYPE read as an int into printType.
        /// </summary>
        private void Load() {
            // A new SettingsFile is created on every call and replaces any earlier reader held in
            // the field.
            this.reader
                = new SettingsFile(
                    this.settingsPath, FileAccessMode.Read);
            this.imageGroupName
                = this.reader
                .Read<string>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IMG_GROUP_NAME"));
            this.printModel
                = this.reader
                .Read<string>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PRINT_MODEL"));
            this.printType
                = this.reader
                .Read<int>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PRINT_TYPE"));
            this.printerName
                = this.reader
                .Read<string>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PRINTER_NAME"));
            // Must stay after the PRINTER_NAME read, because it passes printerName together with
            // the text Toshiba; moving it earlier would pass null.
            this.isToshibaPrinter
                = InstanceHolder0712.Invoke(
                     this.printerName,
                     "Toshiba");
            this.paperKind
                = this.reader
                .Read<int>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PAPER_KIND"));
            this.paperKindSelect
                = this.reader
                .Read<string>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PAPER_KIND_SELECT"));
            this.paperOffset
                = this.reader
                .Read<ChangeNotice>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "PAPER_OFFSET"));
            this.ipqcWriteOffsetX
                = this.reader
                .Read<DecimalBinding>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_WRITE_OFFSET_X"));
            this.ipqcXPitch
                = this.reader
                .Read<CacheKey>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_X_PITCH"));
            this.ipqcYPitch
                = this.reader
                .Read<CacheKey>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_Y_PITCH"));
            this.ipqcFiducialCount
                = this.reader
                .Read<Label2>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "NUM_IPQC_FIDUCIAL"));
            this.ipqcWriteOffsetX2
                = this.reader
                .Read<DecimalBinding>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_WRITE_OFFSET_X"));
            this.ipqcXPitch2
                = this.reader
                .Read<CacheKey>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_X_PITCH"));
            this.basePcbColumn
                = this.reader
                .Read<Label2>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_BASEPCB_COLUMN"));
            this.refColumn
                = this.reader
                .Read<Label2>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "IPQC_REF_COLUMN"));
            // Read as a double, unlike the neighbouring entries, which use the library's wrapper
            // types.
            this.zoomValue
                = this.reader
                .Read<double>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "ZOOM_VALUE"));
            this.lineNote
                = this.reader
                .Read<DecimalBinding>(
                    PathUtil.Combine(
                        "PRINT_INFORMATION",
                        "LINE_NOTE"));
        }
    }

    /// <summary>
    /// Supplies the key name NUM_IPQC_REFERENCE through the Label override; SettingsFactory
    /// registers it under the reference-hole count caption.
    /// </summary>
    public sealed class PrimaryLabelSource:
        SessionState2 {
        public PrimaryLabelSource() { }

        public override string Label {
            get {
                return "NUM_IPQC_REFERENCE";
            }
        }
    }

    /// <summary>
    /// Same pattern as PrimaryLabelSource, returning the key name NUM_IPQC_BASEPCB, and registered
    /// under the BasePcB hole count caption.
    /// </summary>
    public sealed class SecondaryLabelSource:
        SessionState2 {
        public SecondaryLabelSource() { }

        public override string Label {
            get {
                return "NUM_IPQC_BASEPCB";
            }
        }
    }

    /// <summary>
    /// Same pattern again, returning NUM_IPQC_STANDARD, and registered under the standard-product
    /// hole count caption.
    /// </summary>
    public sealed class TertiaryLabelSource:
        SessionState2 {
        public TertiaryLabelSource() { }

        public override string Label {
            get {
                return "NUM_IPQC_STANDARD";
            }
        }
    }

    /// <summary>
    /// Holds one process-wide FallbackTable, created and filled lazily by CreateInstance.
    /// </summary>
    public static class SettingsFactory {
        private static FallbackTable instance;

        /// <summary>
        /// Returns null until CreateInstance has been called at least once, so callers that may run
        /// first should use CreateInstance instead.
        /// </summary>
        public static FallbackTable Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Registers six types, each with a display caption, an empty second argument and a boolean
        /// default computed as a ResourceLookup flag compared against zero.
        /// </summary>
        public static FallbackTable CreateInstance() {
            // The null check makes the registrations run only on the first call; later calls
            // return the same table without registering anything again.
            if (instance == null) {
                instance
                    = new FallbackTable();
                instance
                    .Register<ViewerSession>(
                        "IPQC 촬영시 자동 프린트",
                        "",
                        ResourceLookup
                        .GetFlag(69280) != 0);
                instance
                    .Register<EditorSession>(
                        "QA 촬영시 자동 프린트",
                        "",
                        ResourceLookup
                        .GetFlag(69284) != 0);
                instance
                    .Register<AuditSession>(
                        "DFL 촬영시 자동 프린트",
                        "",
                        ResourceLookup
                        .GetFlag(69288) != 0);
                instance
                    .Register<PrimaryLabelSource>(
                        "레퍼런스홀 수",
                        "",
                        ResourceLookup
                        .GetFlag(69292) != 0);
                instance
                    .Register<SecondaryLabelSource>(
                        "BasePcB홀 수",
                        "",
                        ResourceLookup
                        .GetFlag(69296) != 0);
                instance
                    .Register<TertiaryLabelSource>(
                        "규격제품홀 수",
                        "",
                        ResourceLookup
                        .GetFlag(69300) != 0);
            }
            // Returns the shared table whether it was built just now or on an earlier call.
            return instance;
        }
    }

    /// <summary>
    /// Keeps three string values, each bound to its own key name through a ValueBox, along with
    /// revision, section and limit settings that start from ResourceLookup flags and can be changed
    /// through setters.
    /// </summary>
    public sealed class CachedSettingsStore:
        ConversionState,
        ICheckable {
        private ValueBox<string>
            primaryValue;
        private ValueBox<string>
            secondaryValue;
        private ValueBox<string>
            tertiaryValue;
        private UInt32 revision;
        private string sectionName;
        private bool isEnabled;
        private bool isReadOnly;
        private int maxEntries;

        /// <summary>
        /// The three boxes are given the key names HPRT_METAL_HOLE, HPRT_BASE_HOLE and
        /// HPRT_INFO_HOLE, and their values start as empty strings instead of null.
        /// </summary>
        public CachedSettingsStore() {
            this.primaryValue
                = new ValueBox<string>(
                    "HPRT_METAL_HOLE");
            this.secondaryValue
                = new ValueBox<string>(
                    "HPRT_BASE_HOLE");
            this.tertiaryValue
                = new ValueBox<string>(
                    "HPRT_INFO_HOLE");
            // Resetting the values to empty strings right after construction means that the string
            // properties return an empty string, not null, before anything is loaded.
            this.primaryValue.Value = string.Empty;
            this.secondaryValue.Value = string.Empty;
            this.tertiaryValue.Value = string.Empty;
            // The flag value is cast to uint, so a negative flag would wrap around to a large
            // revision number.
            this.revision
                = (uint)ResourceLookup
                .GetFlag(69308);
            // Matches the section that ServerSettings reads from, although this class only stores
            // the name and does not use it in Save or Load.
            this.sectionName = "PRINT_INFORMATION";
            // Both booleans follow the same rule: a nonzero flag means true and zero means false.
            this.isEnabled
                = ResourceLookup
                .GetFlag(69312) != 0;
            this.isReadOnly
                = ResourceLookup
                .GetFlag(69316) != 0;
            this.maxEntries
                = ResourceLookup
                .GetFlag(69320);
        }

        /// <summary>
        /// Taken from VersionInfo.Name, not from any field, so it does not change with the stored
        /// values.
        /// </summary>
        public string Description {
            get {
                return VersionInfo.Name;
            }
        }

        /// <summary>
        /// The three value properties read and write the ValueBox contents directly, so a value
        /// assigned here is what Save later writes.
        /// </summary>
        public string PrimaryValue {
            get {
                return this.primaryValue.Value;
            }
            set {
                this.primaryValue.Value = value;
            }
        }

        public string SecondaryValue {
            get {
                return this.secondaryValue.Value;
            }
            set {
                this.secondaryValue.Value = value;
            }
        }

        public string TertiaryValue {
            get {
                return this.tertiaryValue.Value;
            }
            set {
                this.tertiaryValue.Value = value;
            }
        }

        public uint Revision {
            get {
                return this.revision;
            }
            set {
                this.revision = value;
            }
        }

        public string SectionName {
            get {
                return this.sectionName;
            }
            set {
                this.sectionName = value;
            }
        }

        public bool IsEnabled {
            get {
                return this.isEnabled;
            }
            set {
                this.isEnabled = value;
            }
        }

        public bool IsReadOnly {
            get {
                return this.isReadOnly;
            }
            set {
                this.isReadOnly = value;
            }
        }

        public int MaxEntries {
            get {
                return this.maxEntries;
            }
            set {
                this.maxEntries = value;
            }
        }

        /// <summary>
        /// Writes the three boxes in a fixed order, primary, secondary and then tertiary, all with
        /// the same reader and key; each call is its own statement, so all three run in every case.
        /// </summary>
        public bool Save(
            IRequestReader reader,
            string key) {
            bool primarySaved = primaryValue.Save(reader, key);
            bool secondarySaved = secondaryValue.Save(reader, key);
            bool tertiarySaved = tertiaryValue.Save(reader, key);
            return ResourceLookup
                .GetFlag(69304) != 0;
        }

        // Reads the three hole values as Save writes them; Reload is left unimplemented, as written.
        bool ICheckable.Load(IRequestReader d, string e) => primaryValue.Load(d, e) & secondaryValue.Load(d, e) & tertiaryValue.Load(d, e);
        public bool Reload(
            IRequestReader reader,
            string key) {
            throw SingletonHolder075
                .Invoke("NotImplementedException");
        }
    }
}
