/*
 * Holds one test step's settings and run outcome, and exposes them through several interfaces. The
 * constructor builds named holders whose defaults come from ResourceLookup and whose names come
 * from StringTable. Load and Save move these holders to and from an IRequestReader under name and
 * Title, and Clone and CopyFrom copy them between steps. Execute clears the error state and passes
 * the target limits to the ControlHost. Fail records an ErrorType through SetError, which also
 * sets the error code and the translated result text, and then logs it. While AutoTolerance is on,
 * the tolerance properties choose between the primary and secondary values.
 */
namespace App
{
    public class TestStep : IStepIdentity, StateSnapshot, ICheckable, IConfigurable
    {
        protected static string ProcessName;

        protected static string ProcessTitle;

        protected static string HelpText;

        protected static string DescriptionText;

        private string dataPane;

        private SessionInfo sessionInfo;

        private bool isPermitted;

        private bool isEnabled;

        private uint runCost;

        private ControlHost instanceHost;

        /// <summary>
        /// Execute overwrites this with unit's value on every run, and Summary shows its display
        /// string. Until the first Execute, Summary therefore shows the constructor default, not
        /// the Unit loaded from the plan.
        /// </summary>
        protected ComparableValue DefaultUnit;

        protected string TagText;

        protected Label2 BaselineMeasure;

        /// <summary>
        /// The constructor and ApplyPassState, ApplyRunState and ApplyIdleState set these run flags
        /// together. They are read through HasStarted, HasFinished, HasPassed, WasAborted and
        /// Locked, and through the interface aliases that wrap those properties.
        /// </summary>
        protected bool IsStarted;

        protected bool IsFinished;

        protected bool IsPassed;

        protected bool IsAborted;

        protected bool IsLocked;

        /// <summary>
        /// Fail fills this with the host's CurrentTarget at the moment of failure, and Reset
        /// replaces it with a fresh holder built the same way as in the constructor.
        /// </summary>
        private ValueHolder<ChoiceItem> finalTarget;

        private ChoiceBox statusBox;

        public ValueBox<string> resultText;

        public ValueBox<uint> errorCode;

        /// <summary>
        /// Both SetError and ErrorText index this array by the value that InstanceHolder128 returns
        /// for errorKind.
        /// </summary>
        private string[] errorTexts;

        /// <summary>
        /// Execute sets this to NoError and SetError stores the reported kind. Reset does not touch
        /// it, so Error and ErrorText keep the last kind until the next Execute.
        /// </summary>
        protected TestStep.ErrorType errorKind;

        private NamedValue<bool> flagged;

        protected bool IsSampling;

        private NamedValue<int> retryCount;

        protected bool IsCalibrated;

        private Item<bool> useTarget;

        private Item<ChoiceItem> lowerTarget;

        private Item<ChoiceItem> upperTarget;

        private Item<ChoiceItem> target;

        private Item<TextValue> primaryTolerance;

        private Item<TextValue> secondaryTolerance;

        /// <summary>
        /// This is the effective tolerance. While AutoTolerance is set, each read of Tolerance may
        /// overwrite it with primaryTolerance or secondaryTolerance, so the stored value can change
        /// on a plain read.
        /// </summary>
        private Item<TextValue> tolerance;

        private Item<bool> autoTolerance;

        private Item<ContentAlign> alignment;

        private Item<ContentAlign> secondaryAlignment;

        private Item<Label2> startPoint;

        private Item<Label2> endPoint;

        private Item<Label2> referencePoint;

        private Item<ChangeNotice> demand;

        protected Item<Label2> lastMeasurement;

        private Item<ComparableValue> unit;

        private int sequence;

        /// <summary>
        /// When this is set, Clone gives the target its own copy of Settings instead of the same
        /// Settings value.
        /// </summary>
        private ValueBox<bool> cloneSettings;

        protected ValueBox<string> comment;

        private AppSettings settings;

        private EditorSnapshot editor;

        /// <summary>
        /// Execute writes the active flag and target limits here, and Fail reads CurrentTarget from
        /// it and calls IsReady. The Host property exposes it to subclasses.
        /// </summary>
        private ControlHost host;

        protected ValueBox<bool> isRecording;

        protected ValueBox<bool> isCapturing;

        /// <summary>
        /// Every default is a ResourceLookup number or flag and every holder name is a StringTable
        /// entry, so a default is changed at those entries. settings starts as null, so HasSource
        /// is false until Settings or Source is assigned.
        /// </summary>
        public TestStep()
        {
            this.instanceHost = ControlHost.GetInstance();
            this.DefaultUnit = new ComparableValue(ResourceLookup.GetNumber(83684), (ComparableValue.DateStyle)ResourceLookup.GetFlag(83692));
            this.BaselineMeasure = new Label2(ResourceLookup.GetNumber(83696), (Label2.TokenKind)ResourceLookup.GetFlag(83704));
            this.IsStarted = (ResourceLookup.GetFlag(83708) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(83712) != 0);
            this.IsPassed = (ResourceLookup.GetFlag(83716) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(83720) != 0);
            this.IsLocked = (ResourceLookup.GetFlag(83724) != 0);
            this.finalTarget = new ValueHolder<ChoiceItem>(StringTable.GetString(76395), new ChoiceItem(ResourceLookup.GetNumber(83728), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83736)), ResourceLookup.GetFlag(83740), ResourceLookup.GetFlag(83744) != 0);
            this.statusBox = new ChoiceBox(StringTable.GetString(64346));
            this.resultText = new ValueBox<string>(StringTable.GetString(77072));
            this.errorCode = new ValueBox<uint>(StringTable.GetString(41724));
            // The array's length and each slot's index come from lookups, so the order of these
            // lines does not show which ErrorType each text belongs to.
            string[] array = new string[ResourceLookup.GetFlag(83748)];
            array[ResourceLookup.GetFlag(83752)] = StringTable.GetString(8474);
            array[ResourceLookup.GetFlag(83756)] = StringTable.GetString(8563);
            array[ResourceLookup.GetFlag(83760)] = StringTable.GetString(8582);
            array[ResourceLookup.GetFlag(83764)] = StringTable.GetString(77089);
            array[ResourceLookup.GetFlag(83768)] = StringTable.GetString(77114);
            array[ResourceLookup.GetFlag(83772)] = StringTable.GetString(77139);
            array[ResourceLookup.GetFlag(83776)] = StringTable.GetString(3944);
            array[ResourceLookup.GetFlag(83780)] = StringTable.GetString(77168);
            array[ResourceLookup.GetFlag(83784)] = StringTable.GetString(8648);
            array[ResourceLookup.GetFlag(83788)] = StringTable.GetString(77201);
            array[ResourceLookup.GetFlag(83792)] = StringTable.GetString(77224);
            array[ResourceLookup.GetFlag(83796)] = StringTable.GetString(77253);
            array[ResourceLookup.GetFlag(83800)] = StringTable.GetString(77282);
            array[ResourceLookup.GetFlag(83804)] = StringTable.GetString(77305);
            array[ResourceLookup.GetFlag(83808)] = StringTable.GetString(77328);
            array[ResourceLookup.GetFlag(83812)] = StringTable.GetString(77369);
            array[ResourceLookup.GetFlag(83816)] = StringTable.GetString(77412);
            array[ResourceLookup.GetFlag(83820)] = StringTable.GetString(77449);
            this.errorTexts = array;
            this.flagged = new NamedValue<bool>(StringTable.GetString(77496), ResourceLookup.GetFlag(83824) != 0);
            this.retryCount = new NamedValue<int>(StringTable.GetString(77531), ResourceLookup.GetFlag(83828));
            this.useTarget = new Item<bool>(StringTable.GetString(77556), ResourceLookup.GetFlag(83832) != 0, ResourceLookup.GetFlag(83836) != 0);
            this.lowerTarget = new Item<ChoiceItem>(StringTable.GetString(77593), new ChoiceItem(ResourceLookup.GetNumber(83840), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83848)), ResourceLookup.GetFlag(83852), ResourceLookup.GetFlag(83856) != 0);
            this.upperTarget = new Item<ChoiceItem>(StringTable.GetString(77642), new ChoiceItem(ResourceLookup.GetNumber(83860), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83868)), ResourceLookup.GetFlag(83872), ResourceLookup.GetFlag(83876) != 0);
            this.target = new Item<ChoiceItem>(StringTable.GetString(77691), new ChoiceItem(ResourceLookup.GetNumber(83880), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83888)), ResourceLookup.GetFlag(83892), ResourceLookup.GetFlag(83896) != 0);
            this.primaryTolerance = new Item<TextValue>(StringTable.GetString(70879), new TextValue(ResourceLookup.GetNumber(83900), (TextValue.ModeKind)ResourceLookup.GetFlag(83908)), ResourceLookup.GetFlag(83912) != 0);
            this.secondaryTolerance = new Item<TextValue>(StringTable.GetString(70906), new TextValue(ResourceLookup.GetNumber(83916), (TextValue.ModeKind)ResourceLookup.GetFlag(83924)), ResourceLookup.GetFlag(83928) != 0);
            this.tolerance = new Item<TextValue>(StringTable.GetString(64367), new TextValue(ResourceLookup.GetNumber(83932), (TextValue.ModeKind)ResourceLookup.GetFlag(83940)));
            this.autoTolerance = new Item<bool>(StringTable.GetString(77740), ResourceLookup.GetFlag(83944) != 0, ResourceLookup.GetFlag(83948) != 0);
            this.alignment = new Item<ContentAlign>(StringTable.GetString(77763), new ContentAlign(ResourceLookup.GetNumber(83952), (ContentAlign.AlignKind)ResourceLookup.GetFlag(83960)), ResourceLookup.GetFlag(83964) != 0);
            this.secondaryAlignment = new Item<ContentAlign>(StringTable.GetString(77798), new ContentAlign(ResourceLookup.GetNumber(83968), (ContentAlign.AlignKind)ResourceLookup.GetFlag(83976)), ResourceLookup.GetFlag(83980) != 0);
            this.startPoint = new Item<Label2>(StringTable.GetString(64378), new Label2(ResourceLookup.GetNumber(83984), (Label2.TokenKind)ResourceLookup.GetFlag(83992)));
            this.endPoint = new Item<Label2>(StringTable.GetString(77837), new Label2(ResourceLookup.GetNumber(83996), (Label2.TokenKind)ResourceLookup.GetFlag(84004)), ResourceLookup.GetFlag(84008) != 0);
            this.referencePoint = new Item<Label2>(StringTable.GetString(77860), new Label2(ResourceLookup.GetNumber(84012), (Label2.TokenKind)ResourceLookup.GetFlag(84020)), ResourceLookup.GetFlag(84024) != 0);
            this.demand = new Item<ChangeNotice>(StringTable.GetString(38616), new ChangeNotice(ResourceLookup.GetNumber(84028), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(84036)));
            this.lastMeasurement = new Item<Label2>(StringTable.GetString(41262), new Label2(ResourceLookup.GetNumber(84040), (Label2.TokenKind)ResourceLookup.GetFlag(84048)));
            this.unit = new Item<ComparableValue>(StringTable.GetString(77881), new ComparableValue(ResourceLookup.GetNumber(84052), (ComparableValue.DateStyle)ResourceLookup.GetFlag(84060)));
            this.cloneSettings = new ValueBox<bool>(StringTable.GetString(77898), ResourceLookup.GetFlag(84064) != 0);
            this.comment = new ValueBox<string>(StringTable.GetString(76378), string.Empty);
            this.editor = new EditorSnapshot();
            this.host = ControlHost.GetInstance();
            this.isRecording = new ValueBox<bool>(StringTable.GetString(77927));
            this.isCapturing = new ValueBox<bool>(StringTable.GetString(77962));
            this.settings = null;
        }

        public string Title
        {
            get
            {
                return VersionInfo.ProductName;
            }
        }

        public virtual string Label
        {
            get
            {
                return StringTable.GetString(64108);
            }
        }

        public string Caption
        {
            get
            {
                return this.comment.Value;
            }

            set
            {
                this.comment.Value = value;
            }
        }

        public string DisplayName
        {
            get
            {
                // Returns one of three results. If the processed comment passes the
                // InstanceHolder0712 test against the empty string, the result is a translated
                // text formatted with Label. If the processed comment fails the Holder117 test
                // against that same format string, it is returned as is. Otherwise the method
                // continues below with the translated raw comment.
                string text = SingletonHolder0742.Invoke(this.comment.Value);
                if (InstanceHolder0712.Call(text, string.Empty))
                {
                    return Converter2.Translate(Formatter.Call(StringTable.GetString(4959), this.Label));
                }
                if (!Holder117.Invoke(text, StringTable.GetString(4959)))
                {
                    return text;
                }
                text = Converter2.Translate(this.comment.Value);
                // The pattern and the options come from lookups. Only the match count and one
                // selected match are used, and the text is cut to a substring of that match only
                // when the count exceeds a looked-up threshold.
                System.Text.RegularExpressions.MatchCollection matchCollection = InstanceHolder046.Invoke(Holder1062.Call(StringTable.GetString(76296), (System.Text.RegularExpressions.RegexOptions)ResourceLookup.GetFlag(83088)), text);
                if (MatchCountHolder.Invoke(matchCollection) > ResourceLookup.GetFlag(83092))
                {
                    text = SubstringHolder.Invoke(Holder104.Invoke(SingletonHolder097.Invoke(matchCollection, ResourceLookup.GetFlag(83096))), ResourceLookup.GetFlag(83100), ResourceLookup.GetFlag(83104));
                }
                return text;
            }
        }

        public string DataPane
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

        public uint RunCost
        {
            get
            {
                return this.runCost;
            }
            set
            {
                this.runCost = value;
            }
        }

        /// <summary>
        /// This is the ControlHost fetched in the constructor. Subclasses reach the host through it
        /// because the field is private.
        /// </summary>
        protected ControlHost Host
        {
            get
            {
                return this.host;
            }
        }

        public virtual string Summary
        {
            get
            {
                return this.DefaultUnit.ToDisplayString();
            }
        }

        public virtual string Tag
        {
            get
            {
                return this.TagText;
            }
        }

        public virtual Label2 BaselineMeasurement
        {
            get
            {
                return this.BaselineMeasure;
            }
        }

        public bool HasStarted
        {
            get
            {
                return this.IsStarted;
            }
        }

        public bool HasFinished
        {
            get
            {
                return this.IsFinished;
            }
        }

        public bool HasPassed
        {
            get
            {
                return this.IsPassed;
            }
        }

        public bool WasAborted
        {
            get
            {
                return this.IsAborted;
            }
        }

        public bool Locked
        {
            get
            {
                return this.IsLocked;
            }
        }

        /// <summary>
        /// These capability flags return fixed looked-up values unless a subclass overrides them.
        /// The aliases below, such as IsLinked, RequiresConfirmation, NeedsSecondarySensor,
        /// IsHidden, Visible and Focused, read them, so an override changes those as well.
        /// </summary>
        public virtual bool IsRepeatable
        {
            get
            {
                return ResourceLookup.GetFlag(83108) != 0;
            }
        }

        public virtual bool IsSkippable
        {
            get
            {
                return ResourceLookup.GetFlag(83112) != 0;
            }
        }

        public virtual bool IsMandatory
        {
            get
            {
                return ResourceLookup.GetFlag(83116) != 0;
            }
        }

        public virtual bool IsAutoStart
        {
            get
            {
                return ResourceLookup.GetFlag(83120) != 0;
            }
        }

        public virtual bool IsLoggable
        {
            get
            {
                return ResourceLookup.GetFlag(83124) != 0;
            }
        }

        public virtual bool IsVisible
        {
            get
            {
                return ResourceLookup.GetFlag(83128) != 0;
            }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                return ResourceLookup.GetFlag(83132) != 0;
            }
        }

        /// <summary>
        /// Status lives in statusBox. Reset sets it to a looked-up value, CopyFrom takes it from
        /// the state's Tag, and Load and Save persist it. Result is an interface alias for it.
        /// </summary>
        public Callback Status
        {
            get
            {
                return this.statusBox.Value;
            }
            set
            {
                this.statusBox.Value = value;
            }
        }

        public string ResultText
        {
            get
            {
                return this.resultText.Value;
            }
            set
            {
                this.resultText.Value = value;
            }
        }

        public uint ErrorCode
        {
            get
            {
                return this.errorCode.Value;
            }
            set
            {
                this.errorCode.Value = value;
            }
        }

        /// <summary>
        /// Uses the same index that SetError computes but checks no range, so it needs errorKind to
        /// map to a slot inside errorTexts.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return this.errorTexts[(int)InstanceHolder128.Call(this.errorKind)];
            }
        }

        /// <summary>
        /// Keeps errorKind, errorCode and resultText consistent. The kind is mapped to a number,
        /// that number becomes the error code, and the code selects the text that is translated
        /// into the result.
        /// </summary>
        private void SetError(TestStep.ErrorType error)
        {
            this.errorKind = error;
            this.errorCode.Value = (uint)InstanceHolder128.Call(this.errorKind);
            // The code must be at least a looked-up lower bound and below the array length. If
            // errorTexts has N entries, a code of N or more falls to the fallback text, while a
            // code inside the range gets its own entry, translated.
            if (this.errorCode.Value >= (uint)ResourceLookup.GetFlag(83136) && (long)this.errorCode.Value < (long)this.errorTexts.Length)
            {
                this.resultText.Value = Converter2.Translate(this.errorTexts[(int)this.errorCode.Value]);
                return;
            }
            this.resultText.Value = Converter2.Translate(StringTable.GetString(76315));
        }

        public TestStep.ErrorType Error
        {
            get
            {
                return this.errorKind;
            }
        }

        public bool IsFlagged
        {
            get
            {
                return this.flagged.Value;
            }
            set
            {
                this.flagged.Value = value;
            }
        }

        public bool Sampling
        {
            get
            {
                return this.IsSampling;
            }
            set
            {
                this.IsSampling = value;
            }
        }

        public int RetryCount
        {
            get
            {
                return this.retryCount.Value;
            }
            set
            {
                this.retryCount.Value = value;
            }
        }

        public bool Calibrated
        {
            get
            {
                return this.IsCalibrated;
            }
            set
            {
                this.IsCalibrated = value;
            }
        }

        public virtual bool IsAllowed
        {
            get
            {
                return ResourceLookup.GetFlag(83140) != 0;
            }
            set
            {
            }
        }

        public bool UseTarget
        {
            get
            {
                return this.useTarget.Value;
            }
            set
            {
                this.useTarget.Value = value;
            }
        }

        public ChoiceItem LowerTarget
        {
            get
            {
                return this.lowerTarget.Value;
            }
            set
            {
                this.lowerTarget.Value = value;
            }
        }

        public ChoiceItem UpperTarget
        {
            get
            {
                return this.upperTarget.Value;
            }
            set
            {
                this.upperTarget.Value = value;
            }
        }

        /// <summary>
        /// When the stored target equals one looked-up ChoiceItem, the getter returns a different
        /// looked-up item and leaves the stored value unchanged. Clone and Execute read through
        /// this getter, so both receive the substitute.
        /// </summary>
        public ChoiceItem Target
        {
            get
            {
                if (ChoiceItem.AreEqual(this.target.Value, new ChoiceItem(ResourceLookup.GetNumber(83144), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83152))))
                {
                    return new ChoiceItem(ResourceLookup.GetNumber(83156), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83164));
                }
                return this.target.Value;
            }
            set
            {
                this.target.Value = value;
            }
        }

        public TextValue PrimaryTolerance
        {
            get
            {
                return this.primaryTolerance.Value;
            }
            set
            {
                this.primaryTolerance.Value = value;
            }
        }

        public TextValue SecondaryTolerance
        {
            get
            {
                return this.secondaryTolerance.Value;
            }
            set
            {
                this.secondaryTolerance.Value = value;
            }
        }

        /// <summary>
        /// With AutoTolerance off, this returns the stored tolerance. With it on, it may first copy
        /// primary or secondary into tolerance, and that copy stays stored after the read.
        /// </summary>
        public TextValue Tolerance
        {
            get
            {
                if (this.AutoTolerance)
                {
                    // When Licensing.Level matches either of two looked-up levels, the secondary
                    // tolerance is chosen, and any other level chooses the primary. The copy
                    // happens only when the chosen value's reading for a looked-up mode differs
                    // from a looked-up number; otherwise the last stored tolerance is kept.
                    if ((int)Licensing.Level == ResourceLookup.GetFlag(83168) || (int)Licensing.Level == ResourceLookup.GetFlag(83172))
                    {
                        if (this.secondaryTolerance.Value.ValueFor((TextValue.ModeKind)ResourceLookup.GetFlag(83176)) != ResourceLookup.GetNumber(83180))
                        {
                            this.tolerance.Value = this.secondaryTolerance.Value;
                        }
                    }
                    else if (this.primaryTolerance.Value.ValueFor((TextValue.ModeKind)ResourceLookup.GetFlag(83188)) != ResourceLookup.GetNumber(83192))
                    {
                        this.tolerance.Value = this.primaryTolerance.Value;
                    }
                }
                return this.tolerance.Value;
            }
            set
            {
                this.tolerance.Value = value;
            }
        }

        public bool AutoTolerance
        {
            get
            {
                return this.autoTolerance.Value;
            }
            set
            {
                this.autoTolerance.Value = value;
            }
        }

        public ContentAlign Alignment
        {
            get
            {
                return this.alignment.Value;
            }
            set
            {
                this.alignment.Value = value;
            }
        }

        public ContentAlign SecondaryAlignment
        {
            get
            {
                return this.secondaryAlignment.Value;
            }
            set
            {
                this.secondaryAlignment.Value = value;
            }
        }

        public virtual Label2 StartPoint2
        {
            get
            {
                return this.startPoint.Value;
            }
            set
            {
                this.startPoint.Value = value;
            }
        }

        public virtual Label2 EndPoint2
        {
            get
            {
                return this.endPoint.Value;
            }
            set
            {
                this.endPoint.Value = value;
            }
        }

        public virtual Label2 ReferencePoint
        {
            get
            {
                return this.referencePoint.Value;
            }
            set
            {
                this.referencePoint.Value = value;
            }
        }

        public virtual ChangeNotice Demand
        {
            get
            {
                return this.demand.Value;
            }
            set
            {
                this.demand.Value = value;
            }
        }

        public Label2 LastMeasurement
        {
            get
            {
                return this.lastMeasurement.Value;
            }
            set
            {
                this.lastMeasurement.Value = value;
            }
        }

        public ComparableValue Unit
        {
            get
            {
                return this.unit.Value;
            }
            set
            {
                this.unit.Value = value;
            }
        }

        public virtual int Sequence
        {
            get
            {
                return this.sequence;
            }
            set
            {
                this.sequence = value;
            }
        }

        public bool CloneSettings
        {
            get
            {
                return this.cloneSettings.Value;
            }
            set
            {
                this.cloneSettings.Value = value;
            }
        }

        public AppSettings Settings
        {
            get
            {
                return this.settings;
            }
            set
            {
                this.settings = value;
            }
        }

        public EditorSnapshot Editor
        {
            get
            {
                return this.editor;
            }
            set
            {
                this.editor = value;
            }
        }

        public bool Recording
        {
            get
            {
                return this.isRecording.Value;
            }
            set
            {
                this.isRecording.Value = value;
            }
        }

        public bool Capturing
        {
            get
            {
                return this.isCapturing.Value;
            }
            set
            {
                this.isCapturing.Value = value;
            }
        }

        /// <summary>
        /// Does nothing when AutoTolerance is off. Otherwise it either leaves everything alone or
        /// writes the resolved tolerance into both primary and secondary and then sets
        /// AutoTolerance to a looked-up value.
        /// </summary>
        protected void ResolveTolerance()
        {
            if (this.AutoTolerance)
            {
                string[] array = new string[ResourceLookup.GetFlag(83304)];
                array[ResourceLookup.GetFlag(83308)] = StringTable.GetString(76346);
                array[ResourceLookup.GetFlag(83312)] = StringTable.GetString(76355);
                array[ResourceLookup.GetFlag(83316)] = StringTable.GetString(76364);
                array[ResourceLookup.GetFlag(83320)] = StringTable.GetString(76371);
                // Splits the secondary tolerance's text at a looked-up separator character, passes
                // one part through SingletonHolder0742, and looks for the result in the four-name
                // list.
                string text = this.secondaryTolerance.Value.ToString();
                char[] array2 = new char[ResourceLookup.GetFlag(83324)];
                array2[ResourceLookup.GetFlag(83328)] = (char)ResourceLookup.GetFlag(83332);
                if (System.Array.IndexOf<string>(array, SingletonHolder0742.Invoke(SingletonHolder0412.Invoke(text, array2)[ResourceLookup.GetFlag(83336)])) >= ResourceLookup.GetFlag(83340))
                {
                    // The primary tolerance is tested the same way against a shorter list that
                    // holds three of those names. The method returns without changes only when
                    // both tests find a match.
                    string[] array3 = new string[ResourceLookup.GetFlag(83344)];
                    array3[ResourceLookup.GetFlag(83348)] = StringTable.GetString(76355);
                    array3[ResourceLookup.GetFlag(83352)] = StringTable.GetString(76364);
                    array3[ResourceLookup.GetFlag(83356)] = StringTable.GetString(76371);
                    string text2 = this.primaryTolerance.Value.ToString();
                    char[] array4 = new char[ResourceLookup.GetFlag(83360)];
                    array4[ResourceLookup.GetFlag(83364)] = (char)ResourceLookup.GetFlag(83368);
                    if (System.Array.IndexOf<string>(array3, SingletonHolder0742.Invoke(SingletonHolder0412.Invoke(text2, array4)[ResourceLookup.GetFlag(83372)])) >= ResourceLookup.GetFlag(83376))
                    {
                        return;
                    }
                }
                // Both assignments read Tolerance while AutoTolerance is still set, so each read
                // resolves. The first read stores the chosen value in tolerance and primary. The
                // second read then finds either the unchanged secondary or the primary that now
                // equals tolerance, so all three end up equal.
                this.primaryTolerance.Value = this.Tolerance;
                this.secondaryTolerance.Value = this.Tolerance;
                // This comes after both copies because the Tolerance getter reads it. Changing it
                // earlier could make the reads return the stored tolerance without resolving.
                this.AutoTolerance = ResourceLookup.GetFlag(83380) != 0;
            }
        }

        /// <summary>
        /// Clears the outcome fields that Save writes and rebuilds finalTarget. errorKind and the
        /// run flags stay as they are.
        /// </summary>
        public virtual void Reset()
        {
            this.resultText.Value = "";
            this.errorCode.Value = (uint)ResourceLookup.GetFlag(83492);
            this.statusBox.Value = (Callback)ResourceLookup.GetFlag(83496);
            this.finalTarget = new ValueHolder<ChoiceItem>(StringTable.GetString(76395), new ChoiceItem(ResourceLookup.GetNumber(83500), (ChoiceItem.ItemKind)ResourceLookup.GetFlag(83508)), ResourceLookup.GetFlag(83512), ResourceLookup.GetFlag(83516) != 0);
        }

        /// <summary>
        /// source must be a SessionState2, because the as-cast gives null for anything else and the
        /// first property read then throws.
        /// </summary>
        public virtual bool CopyFrom(StateSnapshot source)
        {
            SessionState2 state = source as SessionState2;
            this.Status = state.Tag;
            this.Tolerance = state.Timing;
            this.StartPoint2 = state.TimingCheck;
            this.Demand = state.DisplayTarget;
            this.LastMeasurement = state.DisplayTargetCheck;
            // Settings is cleared and Unit is set to a looked-up default rather than copied from
            // the state. The returned value is a looked-up flag, not the result of a check.
            this.Settings = null;
            this.Unit = new ComparableValue(ResourceLookup.GetNumber(83520), (ComparableValue.DateStyle)ResourceLookup.GetFlag(83528));
            this.comment.Value = state.SessionKey;
            return ResourceLookup.GetFlag(83532) != 0;
        }

        /// <summary>
        /// The target must be a TestStep. Plain properties are copied by assignment. Settings is
        /// assigned first and then replaced with its own clone when cloneSettings is set and there
        /// are settings to clone.
        /// </summary>
        public virtual StateSnapshot Clone(StateSnapshot target)
        {
            // The as-cast gives null for a target that is not a TestStep, and the first assignment
            // then throws.
            TestStep step = target as TestStep;
            // Tolerance is read through its getter, so with AutoTolerance on, the clone receives
            // the resolved value. The clone's own primary and secondary are assigned only at the
            // end.
            step.Tolerance = this.Tolerance;
            step.AutoTolerance = this.AutoTolerance;
            step.Alignment = this.Alignment;
            step.SecondaryAlignment = this.SecondaryAlignment;
            step.StartPoint2 = this.StartPoint2;
            step.EndPoint2 = this.EndPoint2;
            step.ReferencePoint = this.ReferencePoint;
            step.Demand = this.Demand;
            step.LastMeasurement = this.LastMeasurement;
            step.Unit = this.Unit;
            step.CloneSettings = this.CloneSettings;
            step.Settings = this.Settings;
            step.Target = this.Target;
            step.LowerTarget = this.LowerTarget;
            step.UpperTarget = this.UpperTarget;
            if (this.cloneSettings.Value && this.Settings != null)
            {
                step.Settings = this.Settings.Clone();
            }
            // An empty editor is not copied, so the target keeps whatever editor it had.
            if (!this.editor.IsEmpty)
            {
                step.Editor = this.Editor.Clone();
            }
            // The clone gets a new comment holder that starts with this step's text, so later
            // edits to either Caption do not reach the other.
            step.comment = new ValueBox<string>(StringTable.GetString(76378), this.comment.Value);
            // Unlike the other settings, this assigns the flagged holder itself rather than its
            // Value.
            step.flagged = this.flagged;
            SingletonHolder125.Invoke(step, InstanceHolder119.Call(this));
            step.IsSampling = this.IsSampling;
            step.IsCalibrated = this.IsCalibrated;
            step.AutoTolerance = this.AutoTolerance;
            step.UseTarget = this.UseTarget;
            step.PrimaryTolerance = this.PrimaryTolerance;
            step.SecondaryTolerance = this.SecondaryTolerance;
            return step;
        }

        /// <summary>
        /// The pass, run and idle states differ only in the looked-up flag values they read. In the
        /// pass and run states IsPassed follows AutoTolerance, while in the idle state it comes
        /// from a flag alone.
        /// </summary>
        public virtual void ApplyPassState()
        {
            this.IsLocked = (ResourceLookup.GetFlag(83536) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(83540) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(83544) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(83548) != 0);
            // IsPassed is true when AutoTolerance, read as 0 or 1, equals the looked-up flag.
            this.IsPassed = ((this.AutoTolerance ? 1 : 0) == ResourceLookup.GetFlag(83552));
        }

        public virtual void ApplyRunState()
        {
            this.IsLocked = (ResourceLookup.GetFlag(83556) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(83560) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(83564) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(83568) != 0);
            this.IsPassed = ((this.AutoTolerance ? 1 : 0) == ResourceLookup.GetFlag(83572));
        }

        public virtual void ApplyIdleState()
        {
            this.IsLocked = (ResourceLookup.GetFlag(83576) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(83580) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(83584) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(83588) != 0);
            this.IsPassed = (ResourceLookup.GetFlag(83592) != 0);
        }

        /// <summary>
        /// Starts a run. It calls Holder141 with this step and the context, then logs the context
        /// name and Label under DisplayName. It then resets the error state and outcome and
        /// configures the host before logging again.
        /// </summary>
        public virtual bool Execute(Context context)
        {
            Holder141.Call(this, context);
            Logger logger = Logger.GetInstance(null);
            object[] array = new object[ResourceLookup.GetFlag(83596)];
            array[ResourceLookup.GetFlag(83600)] = StringTable.GetString(76426);
            array[ResourceLookup.GetFlag(83604)] = context.Name;
            array[ResourceLookup.GetFlag(83608)] = StringTable.GetString(76437);
            array[ResourceLookup.GetFlag(83612)] = this.Label;
            logger.Write(SingletonHolder021.Call(array), Holder1302.Call(StringTable.GetString(74140), this.DisplayName, StringTable.GetString(74145)));
            // This is the only place that updates DefaultUnit after construction, which fixes the
            // unit that Summary shows for this run.
            this.DefaultUnit = this.unit.Value;
            // This sets errorKind directly, not through SetError, so resultText is cleared below
            // instead of being filled from errorTexts.
            this.errorKind = TestStep.ErrorType.NoError;
            this.ErrorCode = (uint)ResourceLookup.GetFlag(83616);
            this.resultText.Value = string.Empty;
            this.host.IsActive = ResourceLookup.GetFlag(83620) != 0;
            // The host receives the Target getter's value, which may be the substitute item,
            // together with the raw lower and upper limits and the UseTarget switch.
            this.host.SetTarget(this.UseTarget, this.Target, this.LowerTarget, this.UpperTarget);
            this.Log(Holder1302.Call(this.Caption, this.DisplayName, StringTable.GetString(76458)));
            return ResourceLookup.GetFlag(83624) != 0;
        }

        /// <summary>
        /// SetError runs first, so the error code and result text in both log entries already
        /// describe this failure. The host's CurrentTarget is captured before IsReady is called.
        /// </summary>
        protected void Fail(TestStep.ErrorType error)
        {
            this.SetError(error);
            this.finalTarget.Value = this.host.CurrentTarget;
            this.host.IsReady();
            Logger logger = Logger.GetInstance(null);
            string title = Formatter.Call(StringTable.GetString(76666), this.Label);
            string[] array = new string[ResourceLookup.GetFlag(83628)];
            array[ResourceLookup.GetFlag(83632)] = StringTable.GetString(74140);
            array[ResourceLookup.GetFlag(83636)] = this.DisplayName;
            array[ResourceLookup.GetFlag(83640)] = StringTable.GetString(76693);
            // The error code is copied into a local and passed by ref because
            // SingletonHolder146.Call takes a reference. The errorCode holder itself is not handed
            // over.
            int index = ResourceLookup.GetFlag(83644);
            uint code = this.errorCode.Value;
            array[index] = SingletonHolder146.Call(ref code);
            array[ResourceLookup.GetFlag(83648)] = StringTable.GetString(76718);
            array[ResourceLookup.GetFlag(83652)] = this.resultText.Value;
            array[ResourceLookup.GetFlag(83656)] = StringTable.GetString(76727);
            logger.Write(title, ArgumentList.Call(array));
            object[] array2 = new object[ResourceLookup.GetFlag(83660)];
            array2[ResourceLookup.GetFlag(83664)] = StringTable.GetString(76732);
            array2[ResourceLookup.GetFlag(83668)] = this.errorCode.Value;
            array2[ResourceLookup.GetFlag(83672)] = StringTable.GetString(76759);
            array2[ResourceLookup.GetFlag(83676)] = this.resultText.Value;
            // The same code and text also go to CrashReporter through Log, followed by a fixed
            // looked-up message.
            this.Log(SingletonHolder021.Call(array2));
            this.Log(StringTable.GetString(76778));
        }

        /// <summary>
        /// Builds an object from InstanceHolder1402 for this step and runs it. The return value is
        /// a looked-up flag and does not depend on that run.
        /// </summary>
        public virtual bool Evaluate()
        {
            InstanceHolder1402.Call(this).Run();
            return ResourceLookup.GetFlag(83680) != 0;
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Reads the step's own settings from the plan, under Title below name, as AppSettings
        /// does under its BaseFolder. A subclass reads its settings after these.
        /// </summary>
        public virtual bool Load(IRequestReader reader, string name)
        {
            // The holders load in the same order that Save writes them. A setting added to one
            // method needs the same line in the other.
            string path = PathUtil.Combine(name, this.Title);
            this.useTarget.Load(reader, path);
            this.lowerTarget.Load(reader, path);
            this.upperTarget.Load(reader, path);
            this.target.Load(reader, path);
            this.primaryTolerance.Load(reader, path);
            this.secondaryTolerance.Load(reader, path);
            this.tolerance.Load(reader, path);
            this.autoTolerance.Load(reader, path);
            this.alignment.Load(reader, path);
            this.secondaryAlignment.Load(reader, path);
            this.startPoint.Load(reader, path);
            this.endPoint.Load(reader, path);
            this.referencePoint.Load(reader, path);
            this.demand.Load(reader, path);
            this.lastMeasurement.Load(reader, path);
            this.unit.Load(reader, path);
            this.cloneSettings.Load(reader, path);
            this.comment.Load(reader, path);
            this.flagged.Load(reader, path);
            this.statusBox.Load(reader, path);
            this.resultText.Load(reader, path);
            this.errorCode.Load(reader, path);
            // IsEnabled has no holder, so it is read directly under path plus the property name,
            // the same key that Save writes.
            this.isEnabled = reader.Read<bool>(PathUtil.Combine(path, nameof(this.IsEnabled)));
            return true;
        }

        /// <summary>
        /// Writes the settings that Load reads, under the same path: with the step's outcome
        /// (status, result text, error code), which a report holds, and the operator's choice to
        /// run it (IsEnabled), which the saved plan holds.
        /// </summary>
        public virtual bool Save(IRequestReader reader, string name)
        {
            string path = PathUtil.Combine(name, this.Title);
            this.useTarget.Save(reader, path);
            this.lowerTarget.Save(reader, path);
            this.upperTarget.Save(reader, path);
            this.target.Save(reader, path);
            this.primaryTolerance.Save(reader, path);
            this.secondaryTolerance.Save(reader, path);
            this.tolerance.Save(reader, path);
            this.autoTolerance.Save(reader, path);
            this.alignment.Save(reader, path);
            this.secondaryAlignment.Save(reader, path);
            this.startPoint.Save(reader, path);
            this.endPoint.Save(reader, path);
            this.referencePoint.Save(reader, path);
            this.demand.Save(reader, path);
            this.lastMeasurement.Save(reader, path);
            this.unit.Save(reader, path);
            this.cloneSettings.Save(reader, path);
            this.comment.Save(reader, path);
            this.flagged.Save(reader, path);
            this.statusBox.Save(reader, path);
            this.resultText.Save(reader, path);
            this.errorCode.Save(reader, path);
            // This key matches the one Load reads, so a saved plan restores the choice to run the
            // step.
            reader.Write(PathUtil.Combine(path, nameof(this.IsEnabled)), this.isEnabled);
            return true;
        }

        /// <summary>
        /// IConfigurable.Check and Verify are routed to Load and Save respectively.
        /// </summary>
        bool IConfigurable.Check(IRequestReader reader, string name) => this.Load(reader, name);

        bool IConfigurable.Verify(IRequestReader reader, string name) => this.Save(reader, name);

        /// <summary>
        /// These members map the implemented interfaces onto the step's own properties, and several
        /// names share one value. For example, setting EndDate changes StartPoint2, and
        /// DurationValue and LowerValue then return that new value.
        /// </summary>
        public string Name => this.Label;
        public string Code => this.Label;
        public bool IsActive => this.IsPermitted;
        public bool IsSelected => this.IsPermitted;
        public bool Enabled => this.IsEnabled;
        // The run's mark, apart from the choice (IsEnabled): set by Context when the step has
        // reported its outcome, cleared by Context.ResetView.
        public bool HasRun { get; set; }
        public bool Visible => this.IsVisible;
        public bool Focused => this.IsReadOnly;
        public bool IsLinked => this.IsRepeatable;
        public bool RequiresConfirmation => this.IsSkippable;
        public bool NeedsSecondarySensor => this.IsAutoStart;
        public bool IsHidden => this.IsLoggable;
        public int Id => this.Sequence;
        public int Number => this.Sequence;
        public int Version => this.RetryCount;
        public string FilePath => this.DataPane;
        public string AmountText => this.ResultText;
        /// <summary>
        /// Reads and writes go through Status, so Result and Status cannot differ.
        /// </summary>
        public Callback Result { get => this.Status; set => this.Status = value; }
        public TestStep.ErrorType Classification => this.Error;
        public bool HasStartDate => this.HasStarted;
        public bool HasEndDate => this.HasFinished;
        public bool HasSelection => this.HasPassed;
        public bool HasAmount => this.WasAborted;
        public bool HasImage => this.Locked;
        public bool HasChoices => this.UseTarget;
        public bool UsesChoices => this.UseTarget;
        /// <summary>
        /// True only after Settings or Source has been assigned a non-null value; Clone, CopyFrom
        /// and the constructor can leave it null.
        /// </summary>
        public bool HasSource => this.settings != null;
        public AppSettings Source { get => this.Settings; set => this.Settings = value; }
        public ChangeNotice StartDate { get => this.Demand; set => this.Demand = value; }
        public ChangeNotice ChangeValue => this.Demand;
        public ChangeNotice CurrentMarker => this.Demand;
        /// <summary>
        /// The pressure levels the step may run at and its group's range: the question page offers the
        /// step only where these levels hold the configured level and its group's. Nothing in this
        /// source fills them, so they hold the zero level only.
        /// </summary>
        public ItemCache<ChangeNotice> AllowedLevels { get; } = new ItemCache<ChangeNotice>(default, default);
        public ItemCache<ChangeNotice> Group { get; } = new ItemCache<ChangeNotice>(default, default);
        public Label2 EndDate { get => this.StartPoint2; set => this.StartPoint2 = value; }
        public Label2 DurationValue => this.StartPoint2;
        public Label2 LowerValue => this.StartPoint2;
        public Label2 EndPoint { get => this.EndPoint2; set => this.EndPoint2 = value; }
        public Label2 LeftValue => this.EndPoint2;
        public Label2 UpperValue => this.EndPoint2;
        public Label2 Preview { get => this.ReferencePoint; set => this.ReferencePoint = value; }
        public Label2 RightValue => this.ReferencePoint;
        public Label2 PrimaryValue => this.ReferencePoint;
        public Label2 TitleValue => this.ReferencePoint;
        public Label2 Amount { get => this.LastMeasurement; set => this.LastMeasurement = value; }
        public Label2 AmountValue => this.LastMeasurement;
        public Label2 StepTime { get => this.LastMeasurement; set => this.LastMeasurement = value; }
        /// <summary>
        /// Reading Selection or ModeValue goes through the Tolerance getter, so with AutoTolerance
        /// on, a read can update the stored tolerance.
        /// </summary>
        public TextValue Selection { get => this.Tolerance; set => this.Tolerance = value; }
        public TextValue ModeValue => this.Tolerance;
        public ComparableValue Image { get => this.Unit; set => this.Unit = value; }
        public ComparableValue AxisValue => this.Unit;
        public Context Context { get; set; }

        /// <summary>
        /// Every Log call passes this step along with the message to CrashReporter.LogEvent.
        /// </summary>
        protected void Log(string message)
        {
            CrashReporter.LogEvent(this, message);
        }

        // Nested Types

        public enum ErrorType
        {
            /// <summary>
            /// None, ErrorOk and Normal are aliases of NoError and equal 0. UserStop follows as 1,
            /// because a member without a value takes the previous one plus one, and the count
            /// continues to PCVLowFlowCurrentError as 17.
            /// </summary>
            NoError,
            None = NoError, ErrorOk = NoError, Normal = NoError,
            UserStop,
            Interlock,
            PressureTol,
            DelVariance,
            MinTestPoints,
            MinPulseWidthDmnd,
            MinPressureDmnd,
            TimeOut,
            ISACurrent,
            DeliveryLimit,
            MaxTestPoints,
            ISAVoltage,
            BKLeakTemp,
            DelphiMDPPulseWidth,
            ZeroPulseWidthDemand,
            BKLeakTempTimeOut,
            PCVLowFlowCurrentError
        }
    }
}
