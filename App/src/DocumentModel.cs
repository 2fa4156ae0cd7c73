/*
 * Models a test step that keeps its configurable lists and settings in named wrappers, copies them
 * into one shared SessionData object when it executes, and then lets a chain of state objects
 * drive the run. The constructor builds defaults, and Initialize creates the lock, the session and
 * the slot holders. Execute calls PrepareSession, which refreshes the session, calls Reset,
 * creates an InitialState around the session, rewires host and scheduler handlers and enters that
 * state. Each handler swaps the current state for the one its transition returns. OnFinished,
 * reached through the session's FinishCallback, turns the session error or slot statuses into a
 * reported result inside a block guarded by syncRoot.
 */
using System.Collections.Generic;

namespace App
{
    public sealed class DocumentModel : TestStep
    {
        /// <summary>
        /// Parameterless callback type. Initialize binds the session's FinishCallback of this type
        /// to OnFinished, and Handle and Display on SessionData return that same delegate.
        /// </summary>
        public delegate void ActionCallback();

        /// <summary>
        /// Groups the result holders a run fills in, plus the shared Entries list. Because it is a
        /// struct, every assignment and every property read copies it, so Slots, Outputs and
        /// SessionData.Slots each hand out a copy of the field references. The Entries list itself
        /// is one object shared by every copy. The named properties below are read-only aliases of
        /// these fields, so several names reach the same holder.
        /// </summary>
        public struct SlotSet
        {
            public ValueHolder<ChangeNotice> Notice;

            public ValueHolder<Label2> FirstLabel;

            public ValueHolder<Dimension> FirstDimension;

            public ValueHolder<Dimension> SecondDimension;

            public ValueHolder<ChoiceItem> FirstChoice;

            public ValueHolder<ChoiceItem> SecondChoice;

            public ValueHolder<Label2> SecondLabel;

            public ValueHolder<ComparableValue> Value;

            /// <summary>
            /// Per-entry label and dimension pairs. Initialize fills this from
            /// SingletonHolder0732.Invoke(), PrepareSession passes it to Holder011.Call, and Reset
            /// overwrites each entry's Label and Dimension.
            /// </summary>
            public List<SlotInfo> Entries;

            /// <summary>
            /// Samples, Points and Steps all return Entries, so code using any of them works on the
            /// same list.
            /// </summary>
            public List<SlotInfo> Samples => Entries;
            public List<SlotInfo> Points => Entries;
            public List<SlotInfo> Steps => Entries;
            public ValueHolder<ChangeNotice> RangeValue => Notice;
            public ValueHolder<ChangeNotice> RangeResult => Notice;
            public ValueHolder<ChangeNotice> SecondarySlot => Notice;
            /// <summary>
            /// ElapsedValue, DurationResult and TimeSlot read FirstLabel, while CycleTime and
            /// ButtonSlot read SecondLabel, so the two groups reach different holders.
            /// </summary>
            public ValueHolder<Label2> ElapsedValue => FirstLabel;
            public ValueHolder<Label2> DurationResult => FirstLabel;
            public ValueHolder<Label2> TimeSlot => FirstLabel;
            public ValueHolder<Label2> CycleTime => SecondLabel;
            public ValueHolder<Label2> ButtonSlot => SecondLabel;
            public ValueHolder<Dimension> DimensionValue => FirstDimension;
            public ValueHolder<Dimension> ValueResult => FirstDimension;
            public ValueHolder<Dimension> PrimarySurfaceSlot => FirstDimension;
            public ValueHolder<Dimension> Measured => FirstDimension;
            public ValueHolder<Dimension> SecondaryResult => SecondDimension;
            public ValueHolder<Dimension> Channel => SecondDimension;
            public ValueHolder<Dimension> CurrentStep => SecondDimension;
            public ValueHolder<Dimension> SecondarySurfaceSlot => SecondDimension;
            public ValueHolder<ChoiceItem> ResultValue => FirstChoice;
            public ValueHolder<ChoiceItem> PrimaryTagSlot => FirstChoice;
            public ValueHolder<ChoiceItem> Current => SecondChoice;
            public ValueHolder<ChoiceItem> SecondaryTagSlot => SecondChoice;
            public ValueHolder<ComparableValue> SampleCount => Value;
        }

        /// <summary>
        /// One element of SlotSet.Entries: a label and a dimension whose starting values come from
        /// lookups when the instance is created. It is a class, so every SlotSet copy that shares
        /// the Entries list sees the same entry objects.
        /// </summary>
        public sealed class SlotInfo
        {
            public Label2 Label = new Label2(ResourceLookup.GetValue(90040), (Label2.TokenKind)ResourceLookup.GetFlag(90048));

            public Dimension Dimension = new Dimension(ResourceLookup.GetValue(90052), ResourceLookup.GetValue(90060), (Dimension.ElementKind)ResourceLookup.GetFlag(90068));

            /// <summary>
            /// Time, Output and Limit read and write Label, and Size, Input, Measured and
            /// Configuration read and write Dimension. Assigning through any alias replaces the
            /// value seen through all the others in its group.
            /// </summary>
            public Label2 Time { get => Label; set => Label = value; }
            public Label2 Output { get => Label; set => Label = value; }
            public Label2 Limit { get => Label; set => Label = value; }
            public Dimension Size { get => Dimension; set => Dimension = value; }
            public Dimension Input { get => Dimension; set => Dimension = value; }
            public Dimension Measured { get => Dimension; set => Dimension = value; }
            public Dimension Configuration { get => Dimension; set => Dimension = value; }
        }

        /// <summary>
        /// Snapshot of the model's settings and run results that is handed to the state objects.
        /// Initialize creates it and fills a few fields, and PrepareSession overwrites most fields
        /// at the start of every run, so values set here between runs do not survive an Execute.
        /// Its many properties are aliases of the fields.
        /// </summary>
        public sealed class SessionData
        {
            /// <summary>
            /// Bound to OnFinished in Initialize; this is the path by which a run reports that it
            /// has ended.
            /// </summary>
            public ActionCallback FinishCallback;

            /// <summary>
            /// Bound to the model's Log method in PrepareSession, so it is null until the first
            /// Execute.
            /// </summary>
            public MessageCallback LogCallback;

            /// <summary>
            /// Tested by OnFinished and by the model's StartPoint2 getter. When it is false,
            /// OnFinished only shows Message and StartPoint2 returns the stored start point from
            /// Points.
            /// </summary>
            public bool Enabled;

            public Callback Result;

            public ControlHost Host;

            /// <summary>
            /// Copy of the model's SlotSet, taken in Initialize and again in PrepareSession.
            /// OnFinished reads the result statuses from this copy.
            /// </summary>
            public SlotSet Slots;

            public AppSettings Settings;

            public EditorSnapshot Editor;

            public ChangeNotice Demand;

            public bool IsChecked;

            public ContentAlign Alignment;

            public TextValue Description;

            public Label2 Timeout;

            /// <summary>
            /// The caches below are the Items of the model's bindable lists, which PrepareSession
            /// copies in, not the list wrappers themselves.
            /// </summary>
            public ItemCache<Dimension> FirstDimensions;

            public ItemCache<Dimension> SecondDimensions;

            public ItemCache<RangeItem> Ranges;

            public ItemCache<ComparableValue> Values;

            public ItemCache<Label2> SecondLabels;

            public ItemCache<ChangeNotice> Notices;

            public ItemCache<Label2> FirstLabels;

            public Label2 StepLabel;

            public Label2 TagLabel;

            public ChangeNotice PreviousDemand;

            public Label2 PrimaryLabel;

            public Anchor MainAnchor;

            public Anchor SecondaryAnchor;

            /// <summary>
            /// Zero until PrepareSession sets it from a lookup; the model's Code property exposes
            /// it.
            /// </summary>
            public uint Code;

            public ComparableValue StepValue;

            public ComparableValue Descriptor;

            public ComparableValue SummaryValue;

            /// <summary>
            /// Read by OnFinished. Zero means no error and leads to the slot-status check, while
            /// any other value selects cancel, reject or finish.
            /// </summary>
            public TestStep.ErrorType Error;

            public ChoiceItem Choice;

            public bool IsStrict;

            public Label2 LimitLabel;

            public Label2 ConvertedLabel;

            public ItemCache<ChoiceItem> Choices;

            public Label2 OptionalItem;

            public bool IsAllowed;

            /// <summary>
            /// Shown by OnFinished when Enabled is false. PrepareSession clears it to an empty
            /// string at the start of each run.
            /// </summary>
            public string Message;

            /// <summary>
            /// The array length comes from a lookup at construction. Initialize and PrepareSession
            /// store converted start and end points at indexes taken from lookups, and each index
            /// must lie within this length or the assignment throws IndexOutOfRangeException.
            /// </summary>
            public Label2[] Points = new Label2[ResourceLookup.GetFlag(90072)];

            /// <summary>
            /// Stage reads and writes Error, so a state that sets Stage changes what OnFinished
            /// branches on.
            /// </summary>
            public TestStep.ErrorType Stage { get => Error; set => Error = value; }
            public ControlHost Controller => Host;
            public ControlHost Device => Host;
            public ControlHost Recorder => Host;
            public ControlHost Monitor => Host;
            public ActionCallback Handle => FinishCallback;
            public ActionCallback Display => FinishCallback;
            public MessageCallback Logger => LogCallback;
            public bool Completed { get => Enabled; set => Enabled = value; }
            public string StatusMessage { get => Message; set => Message = value; }
            public SlotSet Results => Slots;
            public SlotSet Run => Slots;
            /// <summary>
            /// ActiveSetting, Elapsed and Position all read and write SummaryValue, which the
            /// model's Summary property formats. A write through one of them is seen through the
            /// others and through Summary.
            /// </summary>
            public ComparableValue ActiveSetting { get => SummaryValue; set => SummaryValue = value; }
            public ComparableValue DefaultSetting => StepValue;
            /// <summary>
            /// RemainingTime and Remaining write TagLabel, which the model's Tag property renders
            /// as text.
            /// </summary>
            public Label2 RemainingTime { get => TagLabel; set => TagLabel = value; }
            public Label2 Remaining { get => TagLabel; set => TagLabel = value; }
            public Label2 DefaultTime => StepLabel;
            public Label2 StepDuration => Timeout;
            public Label2 StartDelay => OptionalItem;
            public Label2 LastOutput => ConvertedLabel;
            public ComparableValue Elapsed { get => SummaryValue; set => SummaryValue = value; }
            public ComparableValue ValueStart => StepValue;
            public ComparableValue Position { get => SummaryValue; set => SummaryValue = value; }
            /// <summary>
            /// Reads Value from MainAnchor, which PrepareSession copies from the model's
            /// mainAnchor.
            /// </summary>
            public double ScaleFactor => MainAnchor.Value;
            public Anchor Factor => MainAnchor;
            public Anchor Correction => SecondaryAnchor;
            public ItemCache<Label2> CycleLimits => SecondLabels;
            public ItemCache<Label2> TimeUpdated => FirstLabels;
            public ItemCache<Label2> DurationLimits => FirstLabels;
            public ItemCache<Label2> Tolerance => FirstLabels;
            public ItemCache<ComparableValue> SampleLimits => Values;
            public ItemCache<ComparableValue> Attempts => Values;
            public ItemCache<ChangeNotice> RangeUpdated => Notices;
            public ItemCache<ChangeNotice> RangeLimits => Notices;
            public ItemCache<Dimension> DimensionUpdated => FirstDimensions;
            public ItemCache<Dimension> ValueLimits => FirstDimensions;
            public ItemCache<Dimension> SecondaryLimits => SecondDimensions;
            public ItemCache<Dimension> Range => SecondDimensions;
            public EditorSnapshot InitialParameters => Editor;
            public TextValue PartNumber => Description;
            public bool LotNumber => IsChecked;
            public ContentAlign OperatorName => Alignment;
            public ChangeNotice ProgramName => Demand;
            public Label2[] Durations => Points;
            public Label2[] Parameters => Points;
            public Label2 Options => LimitLabel;
        }

        /// <summary>
        /// Callback taking one message string; PrepareSession binds the session's LogCallback of
        /// this type to Log.
        /// </summary>
        public delegate void MessageCallback(string Data);

        /// <summary>
        /// primaryLabel and mainAnchor are plain values. The remaining settings are wrapped in
        /// NamedValue, BindableList or Item objects, each built with a name from StringTable.
        /// </summary>
        private Label2 primaryLabel;

        private Anchor mainAnchor;

        private NamedValue<Anchor> secondaryAnchorSetting;

        private NamedValue<bool> firstOption;

        private NamedValue<bool> secondOption;

        /// <summary>
        /// Each BindableList pairs a name with an ItemCache of two default items and an Anchor
        /// marker. PrepareSession hands only the Items to the session, and Clone rebuilds the
        /// wrapper around a clone of them.
        /// </summary>
        private BindableList<Dimension> firstDimensions;

        private BindableList<ChangeNotice> notices;

        private BindableList<Label2> firstLabels;

        private BindableList<Dimension> secondDimensions;

        private BindableList<ComparableValue> values;

        private BindableList<Label2> secondLabels;

        private NamedValue<Label2> limitLabelSetting;

        /// <summary>
        /// Backs the Descriptor property. Initialize reads it, so it has to be built before
        /// Initialize runs.
        /// </summary>
        protected NamedValue<ComparableValue> DescriptorSlot;

        private BindableList<ChoiceItem> choices;

        /// <summary>
        /// OptionalItemSlot backs OptionalItem and OptionalFlagSlot backs IsAllowed. Both are Item
        /// wrappers that take an extra flag from a lookup.
        /// </summary>
        protected Item<Label2> OptionalItemSlot;

        protected Item<bool> OptionalFlagSlot;

        private SlotSet slots;
        /// <summary>
        /// Read and written inside the syncRoot block in OnFinished; Execute sets it after
        /// PrepareSession.
        /// </summary>
        private bool isRunning;
        private SessionData session;
        /// <summary>
        /// Current state object. It is null until PrepareSession creates an InitialState, so Begin,
        /// Evaluate and the handlers throw NullReferenceException if they are called before the
        /// first Execute.
        /// </summary>
        private ProcessState state;
        /// <summary>
        /// Object from LockFactory.Invoke(); only OnFinished uses it.
        /// </summary>
        private object syncRoot;

        /// <summary>
        /// Builds every setting with defaults from lookups and names from StringTable, then calls
        /// Initialize last. Initialize reads IsChecked and Descriptor through firstOption and
        /// DescriptorSlot, which would still be null if it ran earlier.
        /// </summary>
        public DocumentModel() : base()
        {
            this.primaryLabel = new Label2(ResourceLookup.GetValue(77480), (Label2.TokenKind)ResourceLookup.GetFlag(77488));
            this.mainAnchor = new Anchor(ResourceLookup.GetValue(77492), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77500));
            this.secondaryAnchorSetting = new NamedValue<Anchor>(StringTable.GetString(72334), new Anchor(ResourceLookup.GetValue(77504), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77512)));
            this.firstOption = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(77516) != 0);
            this.secondOption = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(77520) != 0);
            this.firstDimensions = new BindableList<Dimension>(StringTable.GetString(64514), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetValue(77524), ResourceLookup.GetValue(77532), (Dimension.ElementKind)ResourceLookup.GetFlag(77540)), new Dimension(ResourceLookup.GetValue(77544), ResourceLookup.GetValue(77552), (Dimension.ElementKind)ResourceLookup.GetFlag(77560))), new Anchor(ResourceLookup.GetValue(77564), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77572)));
            this.notices = new BindableList<ChangeNotice>(StringTable.GetString(38616), new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetValue(77576), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(77584)), new ChangeNotice(ResourceLookup.GetValue(77588), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(77596))), new Anchor(ResourceLookup.GetValue(77600), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77608)));
            this.firstLabels = new BindableList<Label2>(StringTable.GetString(64464), new ItemCache<Label2>(new Label2(ResourceLookup.GetValue(77612), (Label2.TokenKind)ResourceLookup.GetFlag(77620)), new Label2(ResourceLookup.GetValue(77624), (Label2.TokenKind)ResourceLookup.GetFlag(77632))), new Anchor(ResourceLookup.GetValue(77636), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77644)));
            this.secondDimensions = new BindableList<Dimension>(StringTable.GetString(72124), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetValue(77648), ResourceLookup.GetValue(77656), (Dimension.ElementKind)ResourceLookup.GetFlag(77664)), new Dimension(ResourceLookup.GetValue(77668), ResourceLookup.GetValue(77676), (Dimension.ElementKind)ResourceLookup.GetFlag(77684))), new Anchor(ResourceLookup.GetValue(77688), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77696)));
            this.values = new BindableList<ComparableValue>(StringTable.GetString(72163), new ItemCache<ComparableValue>(new ComparableValue(ResourceLookup.GetValue(77700), (ComparableValue.DateStyle)ResourceLookup.GetFlag(77708)), new ComparableValue(ResourceLookup.GetValue(77712), (ComparableValue.DateStyle)ResourceLookup.GetFlag(77720))), new Anchor(ResourceLookup.GetValue(77724), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77732)));
            this.secondLabels = new BindableList<Label2>(StringTable.GetString(72176), new ItemCache<Label2>(new Label2(ResourceLookup.GetValue(77736), (Label2.TokenKind)ResourceLookup.GetFlag(77744)), new Label2(ResourceLookup.GetValue(77748), (Label2.TokenKind)ResourceLookup.GetFlag(77756))), new Anchor(ResourceLookup.GetValue(77760), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77768)));
            this.limitLabelSetting = new NamedValue<Label2>(StringTable.GetString(72207), new Label2(ResourceLookup.GetValue(77772), (Label2.TokenKind)ResourceLookup.GetFlag(77780)));
            this.DescriptorSlot = new NamedValue<ComparableValue>(StringTable.GetString(72375), new ComparableValue(ResourceLookup.GetValue(77784), (ComparableValue.DateStyle)ResourceLookup.GetFlag(77792)));
            this.choices = new BindableList<ChoiceItem>(StringTable.GetString(72250), new ItemCache<ChoiceItem>(new ChoiceItem(ResourceLookup.GetValue(77796), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(77804)), new ChoiceItem(ResourceLookup.GetValue(77808), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(77816))), new Anchor(ResourceLookup.GetValue(77820), (Anchor.AnnotationKind)ResourceLookup.GetFlag(77828)), ResourceLookup.GetFlag(77832) != 0);
            this.OptionalItemSlot = new Item<Label2>(StringTable.GetString(72420), new Label2(ResourceLookup.GetValue(77836), (Label2.TokenKind)ResourceLookup.GetFlag(77844)), ResourceLookup.GetFlag(77848) != 0);
            this.OptionalFlagSlot = new Item<bool>(StringTable.GetString(72449), ResourceLookup.GetFlag(77852) != 0, ResourceLookup.GetFlag(77856) != 0);
            this.Initialize();
        }

        /// <summary>
        /// Clone passes this same StringTable entry to PrimaryRegistry.Instance.Create, so the
        /// label doubles as the registry name for creating copies of this step.
        /// </summary>
        public override string Label
        {
            get
            {
                return StringTable.GetString(56439);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return ResourceLookup.GetFlag(76796) != 0;
            }
        }

        /// <summary>
        /// Zero until the first Execute, because the session's uint field defaults to 0 and only
        /// PrepareSession assigns it.
        /// </summary>
        public uint Code
        {
            get
            {
                return this.session.Code;
            }
        }

        /// <summary>
        /// The getter returns the session copy, not base.Demand. The setter writes both so they
        /// agree, and Initialize, PrepareSession and DetachHandlers also copy base.Demand into the
        /// session.
        /// </summary>
        public override ChangeNotice Demand
        {
            get
            {
                return this.session.Demand;
            }
            set
            {
                this.session.Demand = value;
                base.Demand = value;
            }
        }

        /// <summary>
        /// While the session is not enabled, the getter returns the point stored in session.Points
        /// at a lookup index; Initialize and PrepareSession fill that entry from a converted
        /// base.StartPoint2. The setter writes only base, so the stored point follows a new value
        /// only after the next PrepareSession.
        /// </summary>
        public override Label2 StartPoint2
        {
            get
            {
                if (!this.session.Enabled)
                {
                    return this.session.Points[ResourceLookup.GetFlag(76800)];
                }
                return base.StartPoint2;
            }
            set
            {
                base.StartPoint2 = value;
            }
        }

        /// <summary>
        /// Stored in OptionalFlagSlot. PrepareSession copies it into session.IsAllowed, and Clone
        /// carries it to the copy.
        /// </summary>
        public override bool IsAllowed
        {
            get
            {
                return this.OptionalFlagSlot.Value;
            }
            set
            {
                this.OptionalFlagSlot.Value = value;
            }
        }

        /// <summary>
        /// IsChecked and IsStrict are stored in firstOption and secondOption, and PrepareSession
        /// copies them into the session. ApplyIdleState also uses IsChecked to decide IsPassed.
        /// </summary>
        public bool IsChecked { get => this.firstOption.Value; set => this.firstOption.Value = value; }

        public bool IsStrict { get => this.secondOption.Value; set => this.secondOption.Value = value; }

        public int Station => this.Sequence;

        public string ErrorInfo => this.ErrorText;

        /// <summary>
        /// Outputs and Slots return a copy of the slots struct. Assigning a holder on the result
        /// leaves this model's slots unchanged, but the Entries list is still shared.
        /// </summary>
        public SlotSet Outputs => this.slots;

        public BindableList<ChangeNotice> SecondarySettings => this.notices;

        public BindableList<Label2> TimeSettings => this.firstLabels;

        public BindableList<Label2> ButtonSettings => this.secondLabels;

        public BindableList<Dimension> PrimarySurfaceSettings => this.firstDimensions;

        public BindableList<Dimension> SecondarySurfaceSettings => this.secondDimensions;

        public Label2 PrimaryLabel
        {
            get
            {
                return this.primaryLabel;
            }
            set
            {
                this.primaryLabel = value;
            }
        }

        public Anchor MainAnchor
        {
            get
            {
                return this.mainAnchor;
            }
            set
            {
                this.mainAnchor = value;
            }
        }

        public Anchor SecondaryAnchor
        {
            get
            {
                return this.secondaryAnchorSetting.Value;
            }
            set
            {
                this.secondaryAnchorSetting.Value = value;
            }
        }

        /// <summary>
        /// The list setters replace the whole wrapper. PrepareSession reads Items from whichever
        /// wrapper is current, so a replacement takes effect at the next Execute.
        /// </summary>
        public BindableList<Dimension> FirstDimensions
        {
            get
            {
                return this.firstDimensions;
            }
            set
            {
                this.firstDimensions = value;
            }
        }

        public BindableList<ChangeNotice> Notices
        {
            get
            {
                return this.notices;
            }
            set
            {
                this.notices = value;
            }
        }

        public BindableList<Label2> FirstLabels
        {
            get
            {
                return this.firstLabels;
            }
            set
            {
                this.firstLabels = value;
            }
        }

        public BindableList<Dimension> SecondDimensions
        {
            get
            {
                return this.secondDimensions;
            }
            set
            {
                this.secondDimensions = value;
            }
        }

        public BindableList<ComparableValue> Values
        {
            get
            {
                return this.values;
            }
            set
            {
                this.values = value;
            }
        }

        public BindableList<Label2> SecondLabels
        {
            get
            {
                return this.secondLabels;
            }
            set
            {
                this.secondLabels = value;
            }
        }

        public Label2 LimitLabel
        {
            get
            {
                return this.limitLabelSetting.Value;
            }
            set
            {
                this.limitLabelSetting.Value = value;
            }
        }

        public ComparableValue Descriptor
        {
            get
            {
                return this.DescriptorSlot.Value;
            }
            set
            {
                this.DescriptorSlot.Value = value;
            }
        }

        public BindableList<ChoiceItem> Choices
        {
            get
            {
                return this.choices;
            }
            set
            {
                this.choices = value;
            }
        }

        public Label2 OptionalItem
        {
            get
            {
                return this.OptionalItemSlot.Value;
            }
            set
            {
                this.OptionalItemSlot.Value = value;
            }
        }

        public SlotSet Slots
        {
            get
            {
                return this.slots;
            }
        }

        /// <summary>
        /// Calls base.Reset, then puts every Entries element and every slot holder back to lookup
        /// defaults. The Value slot is handled differently: a fresh ValueHolder with the same name
        /// as in Initialize is built and its Value and Status are copied, so the slot gets that
        /// holder's own defaults rather than lookup values. PrepareSession calls this on every run,
        /// after Holder011.Call has been applied to Entries.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Walks Entries from a lookup start index, in steps of a lookup size, up to the bound
            // that Holder0392.Call returns for the list, fetching each element through
            // ListAccess.Call.
            for (int i = ResourceLookup.GetFlag(77156); i < Holder0392.Call(this.slots.Entries); i += ResourceLookup.GetFlag(77192))
            {
                ListAccess.Call(this.slots.Entries, i).Label = new Label2(ResourceLookup.GetValue(77160), (Label2.TokenKind)ResourceLookup.GetFlag(77168));
                ListAccess.Call(this.slots.Entries, i).Dimension = new Dimension(ResourceLookup.GetValue(77172), ResourceLookup.GetValue(77180), (Dimension.ElementKind)ResourceLookup.GetFlag(77188));
            }
            this.slots.Notice.Value = new ChangeNotice(ResourceLookup.GetValue(77196), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(77204));
            this.slots.Notice.Status = (Callback)ResourceLookup.GetFlag(77208);
            this.slots.FirstLabel.Value = new Label2(ResourceLookup.GetValue(77212), (Label2.TokenKind)ResourceLookup.GetFlag(77220));
            this.slots.FirstLabel.Status = (Callback)ResourceLookup.GetFlag(77224);
            this.slots.SecondDimension.Value = new Dimension(ResourceLookup.GetValue(77228), ResourceLookup.GetValue(77236), (Dimension.ElementKind)ResourceLookup.GetFlag(77244));
            this.slots.SecondDimension.Status = (Callback)ResourceLookup.GetFlag(77248);
            this.slots.FirstDimension.Value = new Dimension(ResourceLookup.GetValue(77252), ResourceLookup.GetValue(77260), (Dimension.ElementKind)ResourceLookup.GetFlag(77268));
            this.slots.FirstDimension.Status = (Callback)ResourceLookup.GetFlag(77272);
            this.slots.FirstChoice.Value = new ChoiceItem(ResourceLookup.GetValue(77276), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(77284));
            this.slots.FirstChoice.Status = (Callback)ResourceLookup.GetFlag(77288);
            this.slots.SecondChoice.Value = new ChoiceItem(ResourceLookup.GetValue(77292), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(77300));
            this.slots.SecondChoice.Status = (Callback)ResourceLookup.GetFlag(77304);
            this.slots.SecondLabel.Value = new Label2(ResourceLookup.GetValue(77308), (Label2.TokenKind)ResourceLookup.GetFlag(77316));
            this.slots.SecondLabel.Status = (Callback)ResourceLookup.GetFlag(77320);
            ValueHolder<ComparableValue> freshValue = new ValueHolder<ComparableValue>(StringTable.GetString(72163));
            this.slots.Value.Value = freshValue.Value;
            this.slots.Value.Status = freshValue.Status;
            // The step's overall status is set last, after all slots hold their defaults.
            this.Status = (Callback)ResourceLookup.GetFlag(77324);
        }

        /// <summary>
        /// Ignores its argument, asks PrimaryRegistry.Instance for a new instance under this step's
        /// label, and lets base.Clone fill the inherited state. Each list gets a new wrapper with
        /// the same name and marker around Items.Clone(), and the named settings get new wrappers
        /// around the current values. Replacing a wrapper or setting on the copy therefore does not
        /// touch this model. OptionalItem and IsAllowed go through their properties, which write
        /// into the copy's own Item wrappers.
        /// </summary>
        public override StateSnapshot Clone(StateSnapshot d)
        {
            DocumentModel copy = PrimaryRegistry.Instance.Create(StringTable.GetString(56439)) as DocumentModel;
            base.Clone(copy);
            copy.primaryLabel = this.primaryLabel;
            copy.mainAnchor = this.mainAnchor;
            copy.secondaryAnchorSetting = new NamedValue<Anchor>(StringTable.GetString(72334), this.secondaryAnchorSetting.Value);
            copy.Notices = new BindableList<ChangeNotice>(StringTable.GetString(38616), this.Notices.Items.Clone(), this.Notices.Marker);
            copy.FirstLabels = new BindableList<Label2>(StringTable.GetString(64464), this.FirstLabels.Items.Clone(), this.FirstLabels.Marker);
            copy.FirstDimensions = new BindableList<Dimension>(StringTable.GetString(64514), this.FirstDimensions.Items.Clone(), this.FirstDimensions.Marker);
            copy.SecondDimensions = new BindableList<Dimension>(StringTable.GetString(72124), this.SecondDimensions.Items.Clone(), this.SecondDimensions.Marker);
            copy.Values = new BindableList<ComparableValue>(StringTable.GetString(72163), this.Values.Items.Clone(), this.Values.Marker);
            copy.SecondLabels = new BindableList<Label2>(StringTable.GetString(72176), this.SecondLabels.Items.Clone(), this.SecondLabels.Marker);
            copy.limitLabelSetting = new NamedValue<Label2>(StringTable.GetString(72207), this.limitLabelSetting.Value);
            copy.Choices = new BindableList<ChoiceItem>(StringTable.GetString(72250), this.Choices.Items.Clone(), this.Choices.Marker);
            copy.OptionalItem = this.OptionalItem;
            copy.IsAllowed = this.IsAllowed;
            return copy;
        }

        /// <summary>
        /// Adds nothing to the base behaviour; ApplyRunState below does the same.
        /// </summary>
        public override void ApplyPassState()
        {
            base.ApplyPassState();
        }

        public override void ApplyRunState()
        {
            base.ApplyRunState();
        }

        /// <summary>
        /// Sets the four state flags from lookups after base.ApplyIdleState. IsPassed compares
        /// IsChecked, taken as 0 or 1, with a lookup flag. If that flag were 1, IsChecked true
        /// would give 1 == 1 and IsPassed true, while IsChecked false would give 0 == 1 and
        /// IsPassed false.
        /// </summary>
        public override void ApplyIdleState()
        {
            base.ApplyIdleState();
            this.IsLocked = (ResourceLookup.GetFlag(77328) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(77332) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(77336) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(77340) != 0);
            this.IsPassed = ((this.IsChecked ? 1 : 0) == ResourceLookup.GetFlag(77344));
        }

        public bool IsRunning
        {
            get
            {
                return this.isRunning;
            }
        }

        /// <summary>
        /// Runs Holder141.Invoke and base.Execute first, then PrepareSession, which rebuilds the
        /// session and enters the initial state. Only after that does it set isRunning, the flag
        /// OnFinished checks inside the lock before reporting a result. The return value comes from
        /// a lookup rather than from the run.
        /// </summary>
        public override bool Execute(Context d)
        {
            Holder141.Invoke(this, d);
            base.Execute(d);
            this.PrepareSession();
            this.isRunning = (ResourceLookup.GetFlag(77348) != 0);
            return ResourceLookup.GetFlag(77352) != 0;
        }

        /// <summary>
        /// Performs the same Start transition as Advance and returns a lookup flag.
        /// </summary>
        public override bool Evaluate()
        {
            this.state = this.state.Start();
            return ResourceLookup.GetFlag(77356) != 0;
        }

        /// <summary>
        /// Tag and Summary read the session, so before the first Execute they show the values
        /// Initialize copied from StepTime and Unit.
        /// </summary>
        public override string Tag
        {
            get
            {
                return this.session.TagLabel.ToString();
            }
        }

        public override string Summary
        {
            get
            {
                return this.session.SummaryValue.Format();
            }
        }

        /// <summary>
        /// The only state accessor that tolerates a missing state: it returns an empty string
        /// before PrepareSession has created one.
        /// </summary>
        public string StateText
        {
            get
            {
                if (this.state == null)
                {
                    return "";
                }
                return this.state.TabName;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.session.Enabled;
            }
        }

        /// <summary>
        /// Begin and the handlers below each call one transition on the current state and keep the
        /// returned object as the new state. HandleNavigation is subscribed to Host.ResetRequested
        /// and calls Update, HandleSelection to Host.Completed and calls Advance, and HandleReset
        /// to Host.StateChanged and calls Process. HandleUpdate is registered with Scheduler and
        /// calls Complete.
        /// </summary>
        public void Begin()
        {
            this.state = this.state.Enter();
        }

        public void Advance()
        {
            this.state = this.state.Start();
        }

        public void HandleNavigation()
        {
            this.state = this.state.Update();
        }

        public void HandleSelection()
        {
            this.state = this.state.Advance();
        }

        public void HandleUpdate()
        {
            this.state = this.state.Complete();
        }

        public void HandleReset()
        {
            this.state = this.state.Process();
        }

        /// <summary>
        /// Creates the lock and the session and names every slot holder, then copies the slots
        /// struct into the session. The copy has to come after the holders are assigned, because a
        /// struct copied earlier would carry null holders. It also binds FinishCallback to
        /// OnFinished, takes the current ControlHost, and seeds the start point, step label, tag,
        /// summary and descriptor that StartPoint2, Tag and Summary read before any run.
        /// </summary>
        private void Initialize()
        {
            this.syncRoot = LockFactory.Invoke();
            this.session = new DocumentModel.SessionData();
            this.slots.Notice = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
            this.slots.FirstLabel = new ValueHolder<Label2>(StringTable.GetString(70372));
            this.slots.FirstDimension = new ValueHolder<Dimension>(StringTable.GetString(64514));
            this.slots.SecondDimension = new ValueHolder<Dimension>(StringTable.GetString(72124));
            this.slots.FirstChoice = new ValueHolder<ChoiceItem>(StringTable.GetString(71384));
            this.slots.SecondChoice = new ValueHolder<ChoiceItem>(StringTable.GetString(72283));
            this.slots.SecondLabel = new ValueHolder<Label2>(StringTable.GetString(72176));
            this.slots.Value = new ValueHolder<ComparableValue>(StringTable.GetString(72163));
            this.slots.Entries = SingletonHolder0732.Invoke();
            this.session.Enabled = (ResourceLookup.GetFlag(77360) != 0);
            this.session.Slots = this.slots;
            this.session.FinishCallback = new DocumentModel.ActionCallback(this.OnFinished);
            this.session.Demand = base.Demand;
            this.session.IsChecked = this.IsChecked;
            // Stores the start point, converted to a lookup kind, at a lookup index of Points;
            // StartPoint2 returns this entry while the session is disabled.
            this.session.Points[ResourceLookup.GetFlag(77364)] = new Label2(base.StartPoint2.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(77368)), (Label2.TokenKind)ResourceLookup.GetFlag(77372));
            this.session.Host = ControlHost.GetCurrent();
            this.session.StepLabel = this.StepTime;
            this.session.TagLabel = this.StepTime;
            this.session.SummaryValue = this.Unit;
            this.session.StepValue = this.Unit;
            this.session.Descriptor = this.Descriptor;
        }

        /// <summary>
        /// Refreshes the session from the model's current settings at the start of each run, resets
        /// results, and wires a new InitialState to the host and scheduler. Settings are copied
        /// before Reset and before the state is created, so the state starts from this run's
        /// values.
        /// </summary>
        private void PrepareSession()
        {
            // Applied to Entries before Reset walks the list.
            Holder011.Call(this.slots.Entries);
            this.session.LogCallback = new DocumentModel.MessageCallback(this.Log);
            this.session.Slots = this.slots;
            this.session.Settings = this.Settings;
            this.session.Editor = this.Editor;
            this.session.Enabled = (ResourceLookup.GetFlag(77376) != 0);
            this.session.Description = this.Tolerance;
            this.session.Points[ResourceLookup.GetFlag(77380)] = new Label2(base.StartPoint2.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(77384)), (Label2.TokenKind)ResourceLookup.GetFlag(77388));
            this.session.Points[ResourceLookup.GetFlag(77392)] = base.EndPoint2;
            this.session.ConvertedLabel = new Label2(base.StartPoint2.ConvertTo((Label2.TokenKind)ResourceLookup.GetFlag(77396)), (Label2.TokenKind)ResourceLookup.GetFlag(77400));
            this.session.Timeout = this.OptionalItem;
            this.session.Demand = base.Demand;
            this.session.IsChecked = this.IsChecked;
            this.session.Alignment = this.Alignment;
            this.session.LimitLabel = this.LimitLabel;
            // When the check combining InstanceHolder0712, SingletonHolder027 and Licensing.Name
            // succeeds, or Licensing.IsOverride is set, Alignment and LimitLabel are replaced.
            // These assignments come after the defaults above, so they take precedence.
            if (InstanceHolder0712.Invoke(SingletonHolder027.Call(Licensing.Name), StringTable.GetString(70866)) || Licensing.IsOverride)
            {
                this.session.Alignment = this.SecondaryAlignment;
                this.session.LimitLabel = new Label2(ResourceLookup.GetValue(77404), (Label2.TokenKind)ResourceLookup.GetFlag(77412));
            }
            this.session.IsStrict = this.IsStrict;
            // The session receives each list's Items, not the BindableList wrapper. It keeps the
            // caches that are current at this point even if a list property is later given a new
            // wrapper.
            this.session.FirstDimensions = this.firstDimensions.Items;
            this.session.SecondDimensions = this.secondDimensions.Items;
            this.session.Values = this.values.Items;
            this.session.SecondLabels = this.secondLabels.Items;
            this.session.Notices = this.notices.Items;
            this.session.FirstLabels = this.firstLabels.Items;
            this.session.StepValue = this.Unit;
            this.session.StepLabel = this.StepTime;
            this.session.TagLabel = this.StepTime;
            this.session.StepValue = this.Unit;
            this.session.SummaryValue = this.Unit;
            this.session.Descriptor = this.Descriptor;
            this.session.PrimaryLabel = this.primaryLabel;
            this.session.MainAnchor = this.mainAnchor;
            this.session.SecondaryAnchor = this.SecondaryAnchor;
            this.session.Code = (uint)ResourceLookup.GetFlag(77416);
            this.session.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(77420);
            this.session.Choices = this.choices.Items;
            this.session.OptionalItem = this.OptionalItem;
            this.session.IsAllowed = this.IsAllowed;
            // Cleared on every run so that OnFinished does not show a message left from an earlier
            // run.
            this.session.Message = string.Empty;
            // Reset runs after the session fields are set and before the new state exists.
            this.Reset();
            this.state = new InitialState(this.session);
            // Removing the handlers first keeps a repeated Execute from subscribing to the host
            // events twice. Removing an event handler that was never added does nothing in C#, so
            // the first run is unaffected.
            this.DetachHandlers();
            Scheduler.Register(new Scheduler.ScheduleTask(this.HandleUpdate));
            this.Host.ResetRequested += new ControlHost.ResetHandler(this.HandleNavigation);
            this.Host.Completed += new ControlHost.CompleteHandler(this.HandleSelection);
            this.Host.StateChanged += new ControlHost.StateChangedHandler(this.HandleReset);
            // Enter runs only after every handler is attached.
            this.state = this.state.Enter();
        }

        /// <summary>
        /// Also refreshes session.Demand from base.Demand. Removal from the host events works
        /// because a new delegate over the same target and method equals the one added in
        /// PrepareSession.
        /// </summary>
        private void DetachHandlers()
        {
            this.session.Demand = base.Demand;
            this.Host.ResetRequested -= new ControlHost.ResetHandler(this.HandleNavigation);
            this.Host.Completed -= new ControlHost.CompleteHandler(this.HandleSelection);
            Scheduler.Unregister(new Scheduler.ScheduleTask(this.HandleUpdate));
            this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.HandleReset);
        }

        /// <summary>
        /// Reached through session.FinishCallback. When the session is disabled, it only shows
        /// session.Message. Otherwise, inside the syncRoot block and only if isRunning is still
        /// set, it updates isRunning, calls Fail with the session error, detaches the handlers and
        /// reports a result. The test and update of isRunning therefore happen inside the same
        /// block.
        /// </summary>
        private void OnFinished()
        {
            if (this.session.Enabled)
            {
                object lockObject = this.syncRoot;
                // lockTaken starts from a lookup and is passed with syncRoot by reference to
                // Holder092.Invoke. The finally block acts only when lockTaken ends up true.
                bool lockTaken = ResourceLookup.GetFlag(77424) != 0;
                try
                {
                    Holder092.Invoke(lockObject, ref lockTaken);
                    if (this.isRunning)
                    {
                        this.isRunning = (ResourceLookup.GetFlag(77428) != 0);
                        this.Fail(this.session.Error);
                        // Detaching here stops host and scheduler events from driving the state
                        // after the run has ended.
                        this.DetachHandlers();
                        if ((int)this.session.Error != 0)
                        {
                            bool refresh = ResourceLookup.GetFlag(77432) != 0;
                            this.Status = (Callback)ResourceLookup.GetFlag(77436);
                            // The error is offset by a lookup value before the switch. For
                            // example, an error equal to that offset plus 3 lands in case 3 and is
                            // rejected, plus 15 is cancelled, and plus 7 falls to default and
                            // finishes. Every branch records ResultText, with refresh passed by
                            // reference, before its final call.
                            switch ((int)this.session.Error - ResourceLookup.GetFlag(77440))
                            {
                            case 0:
                            case 15:
                                InstanceHolder1402.Invoke(this).Record(ref refresh, this.ResultText);
                                InstanceHolder1402.Invoke(this).Cancel();
                                return;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 11:
                                InstanceHolder1402.Invoke(this).Record(ref refresh, this.ResultText);
                                InstanceHolder1402.Invoke(this).Reject();
                                return;
                            default:
                                InstanceHolder1402.Invoke(this).Record(ref refresh, this.ResultText);
                                InstanceHolder1402.Invoke(this).Finish();
                                return;
                            }
                        }
                        else
                        {
                            // With no error, the status depends on six holders: Notice,
                            // FirstLabel, FirstDimension, SecondLabel, Value and SecondDimension
                            // must each match its own lookup status to get the first status value,
                            // and a single mismatch gives the other. FirstChoice and SecondChoice
                            // are not part of the check. The statuses are read from session.Slots.
                            if ((int)this.session.Slots.Notice.Status == ResourceLookup.GetFlag(77444) && (int)this.session.Slots.FirstLabel.Status == ResourceLookup.GetFlag(77448) && (int)this.session.Slots.FirstDimension.Status == ResourceLookup.GetFlag(77452) && (int)this.session.Slots.SecondLabel.Status == ResourceLookup.GetFlag(77456) && (int)this.session.Slots.Value.Status == ResourceLookup.GetFlag(77460) && (int)this.session.Slots.SecondDimension.Status == ResourceLookup.GetFlag(77464))
                            {
                                int value = ResourceLookup.GetFlag(77472);
                                this.Status = (Callback)value;
                            }
                            else
                            {
                                int value = ResourceLookup.GetFlag(77468);
                                this.Status = (Callback)value;
                            }
                            InstanceHolder1402.Invoke(this).Finish();
                        }
                    }
                }
                finally
                {
                    // Calls InstanceHolder0552.Invoke on syncRoot only when lockTaken was set to
                    // true.
                    if (lockTaken)
                    {
                        InstanceHolder0552.Invoke(lockObject);
                    }
                }
            }
            else
            {
                InstanceHolder1402.Invoke(this).ShowMessage(ResourceLookup.GetText(77476), this.session.Message);
            }
        }
    }
}
