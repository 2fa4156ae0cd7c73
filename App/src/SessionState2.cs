/*
 * Holds the state of one session form: a key, a tag, four timing and display values, and seven
 * bindable lists. Each list is paired with a ConditionalEntry that reads a low/high range and a
 * threshold. MatchRequest is the only reading path. It fills the key box, has every entry read its
 * record, replaces each list with a new snapshot from its entry, and then reads the four value
 * boxes under a sub-path. ICheckable and IConfigurable calls are routed to the public methods, and
 * RejectRequest, ApplyPatch, ForbidChange, Activate and Reset all throw. Many alias properties
 * expose the same seven list fields.
 */
using System;
using System.Text;

using System.IO;

namespace App
{
    public class SessionState2
    : StateSnapshot
    , ICheckable
    , IConfigurable
    {
        #region フィールド
        /// <summary>
        /// Plain storage behind DataPane; it starts null and nothing here assigns it except the
        /// setter.
        /// </summary>
        private String dataPane; // データペイン
        /// <summary>
        /// Backs the lower-case session property; assignments are stored without any check.
        /// </summary>
        private SessionInfo sessionInfo;
        /// <summary>
        /// フォーム許可
        /// </summary>
        private bool isPermitted = false;
        /// <summary>
        /// フォーム許可
        /// </summary>
        private bool isEnabled = false;

        /// <summary>
        /// Backs Tag, and through the explicit StateSnapshot.Status also the snapshot status, so
        /// both names always read the same value.
        /// </summary>
        private ChoiceBox tagBox = new ChoiceBox( StringTable.GetString( 64346 ) );
        /// <summary>
        /// Backs SessionKey; MatchRequest fills it first, directly under the given name rather than
        /// under the sub-path used for the four boxes below.
        /// </summary>
        private ValueBox<String> keyBox = new ValueBox<String>( StringTable.GetString( 64099 ) );
        /// <summary>
        /// This box and the three after it are read by MatchRequest only after all lists are
        /// rebuilt, under PathUtil.Combine(name, StringTable entry 64125).
        /// </summary>
        private ValueBox<TextValue> timingBox = new ValueBox<TextValue>( StringTable.GetString( 64367 ) );
        private ValueBox<Label2> timingCheckBox = new ValueBox<Label2>( StringTable.GetString( 64378 ) );
        /// <summary>
        /// Built with the same StringTable id, 38616, as changeNotices and changeNoticeEntry.
        /// </summary>
        private ValueBox<ChangeNotice> displayTargetBox = new ValueBox<ChangeNotice>( StringTable.GetString( 38616 ) );
        private ValueBox<Label2> displayTargetCheckBox = new ValueBox<Label2>( StringTable.GetString( 41262 ) );
        /// <summary>
        /// Each list field here is replaced wholesale by MatchRequest with its entry's snapshot, so
        /// these initial instances only last until the first load.
        /// </summary>
        private BindableList<Location> locations = new BindableList<Location>( StringTable.GetString( 64399 ) );
        private BindableList<Waypoint> waypoints = new BindableList<Waypoint>( StringTable.GetString( 64420 ) );
        private BindableList<NameValue> nameValues = new BindableList<NameValue>( StringTable.GetString( 64441 ) );
        private BindableList<ChangeNotice> changeNotices = new BindableList<ChangeNotice>( StringTable.GetString( 38616 ) );
        private BindableList<Label2> labels = new BindableList<Label2>( StringTable.GetString( 64464 ) );
        private BindableList<RangeItem> rangeItems = new BindableList<RangeItem>( StringTable.GetString( 64489 ) );
        private BindableList<Dimension> dimensions = new BindableList<Dimension>( StringTable.GetString( 64514 ) );

        /// <summary>
        /// Each entry uses the same StringTable id as its list field above, so the list that
        /// Snapshot builds from the entry carries the same name as the original field.
        /// </summary>
        private ConditionalEntry<Location> locationEntry = new ConditionalEntry<Location>( StringTable.GetString( 64399 ) );
        private ConditionalEntry<Waypoint> waypointEntry = new ConditionalEntry<Waypoint>( StringTable.GetString( 64420 ) );
        private ConditionalEntry<NameValue> nameValueEntry = new ConditionalEntry<NameValue>( StringTable.GetString( 64441 ) );
        private ConditionalEntry<ChangeNotice> changeNoticeEntry = new ConditionalEntry<ChangeNotice>( StringTable.GetString( 38616 ) );
        private ConditionalEntry<Label2> labelEntry = new ConditionalEntry<Label2>( StringTable.GetString( 64464 ) );
        private ConditionalEntry<RangeItem> rangeItemEntry = new ConditionalEntry<RangeItem>( StringTable.GetString( 64489 ) );
        private ConditionalEntry<Dimension> dimensionEntry = new ConditionalEntry<Dimension>( StringTable.GetString( 64514 ) );
        #endregion

        #region 抽象データ
        /// <summary>
        /// 種別
        /// </summary>
        public string Kind
        {
            get
            {
                // Not virtual, so every subclass reports the same kind; only Label differs between
                // them.
                return VersionInfo.DefaultKind;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Label
        {
            get
            {
                // Base label; AuditSession, EditorSession and ViewerSession override it with their
                // own StringTable entries.
                return StringTable.GetString( 64108 );
            }
        }
        /// <summary>
        /// キー
        /// </summary>
        public virtual string SessionKey
        {
            get
            {
                // Returns whatever keyBox currently holds, which is the value read by the last
                // MatchRequest unless the setter was used since.
                return this.keyBox.Value;
            }
            set
            {
                this.keyBox.Value = value;
            }
        }

        /// <summary>
        /// データペイン
        /// </summary>
        public String DataPane
        {
            get
            {
                return this.dataPane;
            }
            set
            {
                this.dataPane = value;
            }
        }

        /// <summary>
        /// セッション情報
        /// </summary>
        public SessionInfo session
        {
            get
            {
                return this.sessionInfo;
            }
            set
            {
                this.sessionInfo = value;
            }
        }
        /// <summary>
        /// フォーム許可
        /// </summary>
        public bool IsPermitted
        {
            get
            {
                return this.isPermitted;
            }
            set
            {
                this.isPermitted = value;
            }
        }
        /// <summary>
        /// フォーム許可
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }
        #endregion

        #region アクセサ
        public Callback Tag
        {
            get
            {
                // Shares tagBox with StateSnapshot.Status, so setting either one changes both.
                return this.tagBox.Value;
            }
            set
            {
                this.tagBox.Value = value;
            }
        }
        public TextValue Timing
        {
            get
            {
                return this.timingBox.Value;
            }
            set
            {
                this.timingBox.Value = value;
            }
        }
        public Label2 TimingCheck
        {
            get
            {
                return this.timingCheckBox.Value;
            }
            set
            {
                this.timingCheckBox.Value = value;
            }
        }
        public ChangeNotice DisplayTarget
        {
            get
            {
                return this.displayTargetBox.Value;
            }
            set
            {
                this.displayTargetBox.Value = value;
            }
        }
        public Label2 DisplayTargetCheck
        {
            get
            {
                return this.displayTargetCheckBox.Value;
            }
            set
            {
                this.displayTargetCheckBox.Value = value;
            }
        }
        public BindableList<Location> Locations
        {
            get
            {
                return this.locations;
            }
            set
            {
                // Replacing the field here also changes what the alias properties return, since
                // they read the field on each access; the next MatchRequest overwrites it again.
                this.locations = value;
            }
        }
        public BindableList<Waypoint> Waypoints
        {
            get
            {
                return this.waypoints;
            }
            set
            {
                this.waypoints = value;
            }
        }
        public BindableList<NameValue> NameValues
        {
            get
            {
                return this.nameValues;
            }
            set
            {
                this.nameValues = value;
            }
        }
        public BindableList<ChangeNotice> ChangeNotices
        {
            get
            {
                return this.changeNotices;
            }
            set
            {
                this.changeNotices = value;
            }
        }
        public BindableList<Label2> Labels
        {
            get
            {
                return this.labels;
            }
            set
            {
                this.labels = value;
            }
        }
        public BindableList<RangeItem> RangeItems
        {
            get
            {
                return this.rangeItems;
            }
            set
            {
                this.rangeItems = value;
            }
        }
        public BindableList<Dimension> Dimensions
        {
            get
            {
                return this.dimensions;
            }
            set
            {
                this.dimensions = value;
            }
        }
        /// <summary>
        /// The aliases read the current field on every call, so HeaderList, NoticeLimits and
        /// PageList are ChangeNotices, FooterList, LabelLimits and LinkList are Labels,
        /// SidebarList, RangeLimits and TagList are RangeItems, and ToolbarList, DimensionLimits
        /// and MediaList are Dimensions; a change made through one shows through all.
        /// </summary>
        public BindableList<NameValue> Entries => this.nameValues;
        public BindableList<ChangeNotice> HeaderList => this.changeNotices;
        public BindableList<ChangeNotice> NoticeLimits => this.changeNotices;
        public BindableList<ChangeNotice> PageList => this.changeNotices;
        public BindableList<Label2> FooterList => this.labels;
        public BindableList<Label2> LabelLimits => this.labels;
        public BindableList<Label2> LinkList => this.labels;
        public BindableList<RangeItem> SidebarList => this.rangeItems;
        public BindableList<RangeItem> RangeLimits => this.rangeItems;
        public BindableList<RangeItem> TagList => this.rangeItems;
        public BindableList<Dimension> ToolbarList => this.dimensions;
        public BindableList<Dimension> DimensionLimits => this.dimensions;
        public BindableList<Dimension> MediaList => this.dimensions;
        /// <summary>
        /// Auto-property that is independent of Activate, which takes its own context argument and
        /// never assigns this.
        /// </summary>
        public Context Context { get; set; }
        /// <summary>
        /// Explicit implementation, so Status is reachable only through a StateSnapshot reference
        /// and maps straight to Tag.
        /// </summary>
        Callback StateSnapshot.Status { get => this.Tag; set => this.Tag = value; }
        #endregion

        #region メソッド
        /// <summary>
        /// Interface members forward to the public methods, so loading reads the request while
        /// saving, checking and verifying throw.
        /// </summary>
        bool ICheckable.Load( IRequestReader n, string name ) => this.MatchRequest( n, name );
        bool ICheckable.Save( IRequestReader n, string name ) => this.RejectRequest( n, name );
        bool IConfigurable.Check( IRequestReader n, string name ) => this.ApplyPatch( n, name );
        bool IConfigurable.Verify( IRequestReader n, string name ) => this.ForbidChange( n, name );

        /// <summary>
        /// フィールドへの設定
        /// </summary>
        /// <param name="n">ハッシュ</param>
        /// <param name="name">フィールド名</param>
        public bool MatchRequest( IRequestReader n, string name )
        {
            // 基本情報取得処理
            this.keyBox.Match( n, name );

            // 各パネルの入力制御に必要な情報取得入力処理
            this.locationEntry.MatchRecord( n, name );
            // Entries read in a fixed order, each under the same name; their boolean results are
            // not used here.
            this.waypointEntry.MatchRecord( n, name );
            this.nameValueEntry.MatchRecord( n, name );
            this.changeNoticeEntry.MatchRecord( n, name );
            this.labelEntry.MatchRecord( n, name );
            this.rangeItemEntry.MatchRecord( n, name );
            this.dimensionEntry.MatchRecord( n, name );

            // Snapshots are taken only after all seven entries have read. Reassigning the fields
            // means a caller still holding an earlier list reference keeps the old instance, not
            // the new one.
            this.locations = this.locationEntry.Snapshot();
            this.waypoints = this.waypointEntry.Snapshot();
            this.nameValues = this.nameValueEntry.Snapshot();
            this.changeNotices = this.changeNoticeEntry.Snapshot();
            this.labels = this.labelEntry.Snapshot();
            this.rangeItems = this.rangeItemEntry.Snapshot();
            this.dimensions = this.dimensionEntry.Snapshot();

            // パネルごとのフィールドへの設定
            string path = PathUtil.Combine( name, StringTable.GetString( 64125 ) );
            // For a name N, these four boxes read under PathUtil.Combine(N, entry 64125), while
            // the key and entries read from N itself.
            this.timingBox.Match( n, path );
            this.timingCheckBox.Match( n, path );
            this.displayTargetBox.Match( n, path );
            this.displayTargetCheckBox.Match( n, path );

            // The result comes from a ResourceLookup flag and does not depend on anything read
            // from the request.
            return ResourceLookup.GetFlag( 69276 ) != 0;
        }

        public bool RejectRequest( IRequestReader n, string name )
        {
            // Throws unconditionally with the exception built by SingletonHolder075.Create; this
            // is also what ICheckable.Save reaches.
            throw SingletonHolder075.Create( StringTable.GetString( 64142 ) );
        }

        public bool ApplyPatch( IRequestReader n, string name )
        {
            // Reached through IConfigurable.Check; it always throws before reading anything.
            throw SingletonHolder075.Create( StringTable.GetString( 64207 ) );
        }

        public bool ForbidChange( IRequestReader n, string name )
        {
            // Uses the same message id as RejectRequest and is reached through
            // IConfigurable.Verify.
            throw SingletonHolder075.Create( StringTable.GetString( 64142 ) );
        }

        public bool Activate( Context context )
        {
            // Holder120.Invoke runs before the throw, so whatever it does to this session takes
            // effect even though Activate never returns normally.
            Holder120.Invoke( this, context );
            throw Holder1362.Create( StringTable.GetString( 64266 ) );
        }

        public bool Reset()
        {
            // Always throws; no field is cleared before the throw.
            throw Holder1362.Create( StringTable.GetString( 64309 ) );
        }
        #endregion

        /// <summary>
        /// Holds one list's loaded bounds: a low/high pair in an ItemCache and a double threshold,
        /// both filled by MatchRecord and packed into a new list by Snapshot.
        /// </summary>
        private sealed class ConditionalEntry<T> : ICheckable
        {
            private string name;
            private double threshold;
            private ItemCache<T> range;
            public ConditionalEntry( string name )
            {
                this.name = name;
                // The threshold starts from a ResourceLookup value and keeps it until MatchRecord
                // overwrites it.
                this.threshold = ResourceLookup.GetDouble( 89596 );
                // Both ends start as default(T), which is null for reference types and zero for
                // numeric ones.
                this.range = new ItemCache<T>( default( T ), default( T ) );
            }
            public string Kind
            {
                get
                {
                    // Part of the read path in MatchRecord, so every entry reads under the same
                    // kind segment.
                    return VersionInfo.EntryKind;
                }
            }
            public double Limit
            {
                get
                {
                    return this.threshold;
                }
                set
                {
                    this.threshold = value;
                }
            }
            public ItemCache<T> Range
            {
                get
                {
                    return this.range;
                }
                set
                {
                    this.range = value;
                }
            }
            public bool MatchRecord( IRequestReader reader, string recordName )
            {
                // For recordName R, entry kind K and name N, the path is Combine(R, K, N); the
                // low, high and threshold keys are that path formatted with three different
                // StringTable suffixes.
                string path = PathUtil.Combine( recordName, this.Kind, this.name );
                T low = reader.Read<T>( Formatter.Format( path, StringTable.GetString( 80735 ) ) );
                T high = reader.Read<T>( Formatter.Format( path, StringTable.GetString( 164 ) ) );
                // The range is replaced with a new ItemCache on every call rather than updated in
                // place.
                this.range = new ItemCache<T>( low, high );
                this.threshold = reader.Read<double>( Formatter.Format( path, StringTable.GetString( 72668 ) ) );

                // As in MatchRequest, the result is a ResourceLookup flag and not a check of the
                // values read.
                return ResourceLookup.GetFlag( 89588 ) != 0;
            }
            public BindableList<T> Snapshot()
            {
                // A new list is created on each call, built from this entry's name, its current
                // threshold wrapped in an Anchor whose kind comes from a ResourceLookup flag, and
                // its current range.
                return new BindableList<T>( this.name ) { Limit = new Anchor( this.threshold, (Anchor.AnnotationKind)ResourceLookup.GetFlag( 89592 ) ), Range = this.range };
            }
            bool ICheckable.Load( IRequestReader reader, string recordName ) => this.MatchRecord( reader, recordName );
            bool ICheckable.Save( IRequestReader reader, string recordName ) => this.RejectRecord( reader, recordName );
            /// <summary>
            /// Reached through ICheckable.Save; it always throws.
            /// </summary>
            public bool RejectRecord( IRequestReader reader, string recordName )
            {
                throw SingletonHolder075.Create( StringTable.GetString( 80742 ) );
            }
        }
    }
}
