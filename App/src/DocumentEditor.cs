/*
 * Implements a test step that keeps named settings, five bindable item lists and six value slots,
 * and runs a chain of parser states over one shared EditorState object. The constructor fills the
 * settings and lists from ResourceLookup and StringTable entries, then Initialize creates the lock
 * object, the slot holders and the EditorState with its two callbacks. Execute calls
 * Holder141.Attach, runs the base step and then Prepare, which copies the step's current
 * properties into EditorState, resets the slots, starts a new parser at InitialState4 and
 * subscribes host and scheduler events to methods that each replace the parser. When EditorState
 * raises OnAction, HandleAction reports the outcome under a lock, but only while a run is pending.
 */
namespace App {
    
    
    /// <summary>
    /// Each public property is a thin accessor over a private field, a slot holder or EditorState;
    /// the state transitions live in the parser object, not in this class.
    /// </summary>
    public sealed class DocumentEditor : TestStep {
        
        /// <summary>
        /// Backs IsOptional; its default comes from a ResourceLookup flag compared against zero.
        /// </summary>
        private NamedValue<bool> autoStartSetting;
        
        /// <summary>
        /// Backs ShowDetails, which Prepare copies into EditorState.
        /// </summary>
        private NamedValue<bool> confirmSetting;
        
        /// <summary>
        /// Backs Description; its TextValue default and mode both come from ResourceLookup.
        /// </summary>
        private NamedValue<TextValue> startSetting;
        
        /// <summary>
        /// Backs Category, built the same way as startSetting.
        /// </summary>
        private NamedValue<TextValue> limitSetting;
        
        /// <summary>
        /// Its anchor's Kind supplies the kind of the Header slot value that CopyFrom builds, so
        /// replacing this list changes what CopyFrom produces.
        /// </summary>
        private BindableList<ChangeNotice> headerList;
        
        private BindableList<Label2> footerList;
        
        private BindableList<RangeItem> sidebarList;
        
        private BindableList<Dimension> toolbarList;
        
        /// <summary>
        /// Prepare hands this list's Items to EditorState.Choices; CopyFrom leaves this list
        /// unchanged.
        /// </summary>
        private BindableList<ChoiceItem> choices;
        
        protected Item<Label2> timeoutItem;
        
        protected Item<bool> allowedItem;
        
        /// <summary>
        /// EditorSlots is a struct, so assigning it elsewhere (as Initialize does into state.Slots)
        /// copies its six holder fields; the properties below reach the holders through this field.
        /// </summary>
        private DocumentEditor.EditorSlots slots;
        
        /// <summary>
        /// Execute sets it once Prepare has finished, and HandleAction clears it, so a pending run
        /// is reported at most once per Execute.
        /// </summary>
        private bool pending;
        
        /// <summary>
        /// Created once in Initialize and refilled by every Prepare; the parser states and both
        /// callbacks work on this same object.
        /// </summary>
        private DocumentEditor.EditorState state;
        
        /// <summary>
        /// Stays null until Prepare creates InitialState4. Every state method below calls a member
        /// on it, so they must only run after Prepare; StateName is the one member that copes with
        /// null.
        /// </summary>
        private ParserState2 parser;
        
        /// <summary>
        /// Lock object that HandleAction enters, so only one action report runs at a time.
        /// </summary>
        private object syncRoot;
        
        /// <summary>
        /// Every default here comes from ResourceLookup or StringTable. Initialize runs last, after
        /// all the fields have been set; it reads StepTime and Unit from the base step.
        /// </summary>
        public DocumentEditor() {
            this.autoStartSetting = new NamedValue<bool>(StringTable.GetString(70933), (ResourceLookup.GetFlag(85120) != 0));
            this.confirmSetting = new NamedValue<bool>(StringTable.GetString(68822), (ResourceLookup.GetFlag(85124) != 0));
            this.startSetting = new NamedValue<TextValue>(StringTable.GetString(70879), new TextValue(ResourceLookup.GetValue(85128), ((TextValue.ModeKind)(ResourceLookup.GetFlag(85136)))));
            this.limitSetting = new NamedValue<TextValue>(StringTable.GetString(70906), new TextValue(ResourceLookup.GetValue(85140), ((TextValue.ModeKind)(ResourceLookup.GetFlag(85148)))));
            this.headerList = new BindableList<ChangeNotice>(StringTable.GetString(38616), new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetValue(85152), ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(85160)))), new ChangeNotice(ResourceLookup.GetValue(85164), ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(85172))))), new Anchor(ResourceLookup.GetValue(85176), ((Anchor.AnnotationKind)(ResourceLookup.GetFlag(85184)))));
            this.footerList = new BindableList<Label2>(StringTable.GetString(64464), new ItemCache<Label2>(new Label2(ResourceLookup.GetValue(85188), ((Label2.TokenKind)(ResourceLookup.GetFlag(85196)))), new Label2(ResourceLookup.GetValue(85200), ((Label2.TokenKind)(ResourceLookup.GetFlag(85208))))), new Anchor(ResourceLookup.GetValue(85212), ((Anchor.AnnotationKind)(ResourceLookup.GetFlag(85220)))));
            this.sidebarList = new BindableList<RangeItem>(StringTable.GetString(64489), new ItemCache<RangeItem>(new RangeItem(ResourceLookup.GetValue(85224), ResourceLookup.GetValue(85232), ((RangeItem.ItemKind)(ResourceLookup.GetFlag(85240)))), new RangeItem(ResourceLookup.GetValue(85244), ResourceLookup.GetValue(85252), ((RangeItem.ItemKind)(ResourceLookup.GetFlag(85260))))), new Anchor(ResourceLookup.GetValue(85264), ((Anchor.AnnotationKind)(ResourceLookup.GetFlag(85272)))));
            this.toolbarList = new BindableList<Dimension>(StringTable.GetString(64514), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetValue(85276), ResourceLookup.GetValue(85284), ((Dimension.ElementKind)(ResourceLookup.GetFlag(85292)))), new Dimension(ResourceLookup.GetValue(85296), ResourceLookup.GetValue(85304), ((Dimension.ElementKind)(ResourceLookup.GetFlag(85312))))), new Anchor(ResourceLookup.GetValue(85316), ((Anchor.AnnotationKind)(ResourceLookup.GetFlag(85324)))));
            this.choices = new BindableList<ChoiceItem>(StringTable.GetString(72250), new ItemCache<ChoiceItem>(new ChoiceItem(ResourceLookup.GetValue(85328), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(85336)))), new ChoiceItem(ResourceLookup.GetValue(85340), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(85348))))), new Anchor(ResourceLookup.GetValue(85352), ((Anchor.AnnotationKind)(ResourceLookup.GetFlag(85360)))), (ResourceLookup.GetFlag(85364) != 0));
            this.timeoutItem = new Item<Label2>(StringTable.GetString(72420), new Label2(ResourceLookup.GetValue(85368), ((Label2.TokenKind)(ResourceLookup.GetFlag(85376)))), (ResourceLookup.GetFlag(85380) != 0));
            this.allowedItem = new Item<bool>(StringTable.GetString(72449), (ResourceLookup.GetFlag(85384) != 0), (ResourceLookup.GetFlag(85388) != 0));
            this.Initialize();
        }
        
        /// <summary>
        /// Prepare and Clone look up the same StringTable key, and Clone passes it to
        /// PrimaryRegistry to create a new instance of this step.
        /// </summary>
        public override string Label {
            get {
                return StringTable.GetString(56401);
            }
        }
        
        public override bool IsReadOnly {
            get {
                return (ResourceLookup.GetFlag(84628) != 0);
            }
        }
        
        /// <summary>
        /// The setter replaces the whole list object; CopyFrom and Clone both go through it.
        /// </summary>
        public BindableList<ChangeNotice> HeaderList {
            get {
                return this.headerList;
            }
            set {
                this.headerList = value;
            }
        }
        
        public BindableList<Label2> FooterList {
            get {
                return this.footerList;
            }
            set {
                this.footerList = value;
            }
        }
        
        public BindableList<RangeItem> SidebarList {
            get {
                return this.sidebarList;
            }
            set {
                this.sidebarList = value;
            }
        }
        
        public BindableList<Dimension> ToolbarList {
            get {
                return this.toolbarList;
            }
            set {
                this.toolbarList = value;
            }
        }
        
        public BindableList<ChoiceItem> Choices {
            get {
                return this.choices;
            }
            set {
                this.choices = value;
            }
        }
        
        /// <summary>
        /// Reads and writes timeoutItem.Value; Prepare copies the current value into
        /// EditorState.Timeout.
        /// </summary>
        public Label2 Timeout {
            get {
                return this.timeoutItem.Value;
            }
            set {
                this.timeoutItem.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes autoStartSetting; Prepare copies it into EditorState, and
        /// ApplyIdleState compares it as 0 or 1 against a looked-up flag.
        /// </summary>
        public bool IsOptional { get => this.autoStartSetting.Value; set => this.autoStartSetting.Value = value; }

        public bool ShowDetails { get => this.confirmSetting.Value; set => this.confirmSetting.Value = value; }

        public TextValue Description { get => this.startSetting.Value; set => this.startSetting.Value = value; }

        public TextValue Category { get => this.limitSetting.Value; set => this.limitSetting.Value = value; }

        /// <summary>
        /// Read-only alias that returns whatever headerList holds right now, so it follows any
        /// later HeaderList assignment.
        /// </summary>
        public BindableList<ChangeNotice> Rates => this.headerList;

        /// <summary>
        /// Returns the base step's Sequence unchanged.
        /// </summary>
        public int Station => this.Sequence;

        /// <summary>
        /// Same value as Toolbar, which is the value held in slots.Toolbar.
        /// </summary>
        public Dimension Measured => this.Toolbar;

        /// <summary>
        /// Backed by allowedItem; Clone copies it and Prepare passes it on to EditorState.
        /// </summary>
        public override bool IsAllowed {
            get {
                return this.allowedItem.Value;
            }
            set {
                this.allowedItem.Value = value;
            }
        }
    
        /// <summary>
        /// Returns a copy of the struct; the holders inside it are the same objects that the slot
        /// properties below use.
        /// </summary>
        public DocumentEditor.EditorSlots Slots {
            get {
                return this.slots;
            }
        }
        
        /// <summary>
        /// The Value and Callback properties for each slot go through the slots field, so they act
        /// on the holders created in Initialize.
        /// </summary>
        public ChangeNotice Header {
            get {
                return this.slots.Header.Value;
            }
            set {
                this.slots.Header.Value = value;
            }
        }
        
        public Callback HeaderCallback {
            get {
                return this.slots.Header.Callback;
            }
            set {
                this.slots.Header.Callback = value;
            }
        }
        
        public Label2 Footer {
            get {
                return this.slots.Footer.Value;
            }
            set {
                this.slots.Footer.Value = value;
            }
        }
        
        public Callback FooterCallback {
            get {
                return this.slots.Footer.Callback;
            }
            set {
                this.slots.Footer.Callback = value;
            }
        }
        
        public RangeItem Sidebar {
            get {
                return this.slots.Sidebar.Value;
            }
            set {
                this.slots.Sidebar.Value = value;
            }
        }
        
        public Callback SidebarCallback {
            get {
                return this.slots.Sidebar.Callback;
            }
            set {
                this.slots.Sidebar.Callback = value;
            }
        }
        
        public Dimension Toolbar {
            get {
                return this.slots.Toolbar.Value;
            }
            set {
                this.slots.Toolbar.Value = value;
            }
        }
        
        public Callback ToolbarCallback {
            get {
                return this.slots.Toolbar.Callback;
            }
            set {
                this.slots.Toolbar.Callback = value;
            }
        }
        
        public ChoiceItem Margin {
            get {
                return this.slots.Margin.Value;
            }
            set {
                this.slots.Margin.Value = value;
            }
        }
        
        public Callback MarginCallback {
            get {
                return this.slots.Margin.Callback;
            }
            set {
                this.slots.Margin.Callback = value;
            }
        }
        
        public ChoiceItem Padding {
            get {
                return this.slots.Padding.Value;
            }
            set {
                this.slots.Padding.Value = value;
            }
        }
        
        public Callback PaddingCallback {
            get {
                return this.slots.Padding.Callback;
            }
            set {
                this.slots.Padding.Callback = value;
            }
        }
        
        /// <summary>
        /// Runs the base reset, then sets new values and callbacks for Header, Footer, Sidebar and
        /// Toolbar. Padding and Margin get new values only, so their callbacks keep what they held.
        /// Prepare calls this before it creates the parser.
        /// </summary>
        public override void Reset() {
            base.Reset();
            this.slots.Header.Value = new ChangeNotice(ResourceLookup.GetValue(84848), ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(84856))));
            this.slots.Header.Callback = ((Callback)(ResourceLookup.GetFlag(84860)));
            this.slots.Footer.Value = new Label2(ResourceLookup.GetValue(84864), ((Label2.TokenKind)(ResourceLookup.GetFlag(84872))));
            this.slots.Footer.Callback = ((Callback)(ResourceLookup.GetFlag(84876)));
            this.slots.Sidebar.Value = new RangeItem(ResourceLookup.GetValue(84880), ResourceLookup.GetValue(84888), ((RangeItem.ItemKind)(ResourceLookup.GetFlag(84896))));
            this.slots.Sidebar.Callback = ((Callback)(ResourceLookup.GetFlag(84900)));
            this.slots.Toolbar.Value = new Dimension(ResourceLookup.GetValue(84904), ResourceLookup.GetValue(84912), ((Dimension.ElementKind)(ResourceLookup.GetFlag(84920))));
            this.slots.Toolbar.Callback = ((Callback)(ResourceLookup.GetFlag(84924)));
            this.slots.Padding.Value = new ChoiceItem(ResourceLookup.GetValue(84928), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(84936))));
            this.slots.Margin.Value = new ChoiceItem(ResourceLookup.GetValue(84940), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(84948))));
        }
        
        /// <summary>
        /// Expects d to be a SessionState2; the `as` cast gives null for any other type, and then
        /// the first property access throws. The four lists are assigned before the slot values
        /// because each new slot value takes its kind from the list just assigned. Choices, Timeout
        /// and the settings are not taken from d. The base CopyFrom runs last, and its result is
        /// returned.
        /// </summary>
        public override bool CopyFrom(StateSnapshot d) {
            SessionState2 e = d as SessionState2;
            this.HeaderList = e.HeaderList;
            this.FooterList = e.FooterList;
            this.SidebarList = e.SidebarList;
            this.ToolbarList = e.ToolbarList;
            // The kind comes from the anchor of the list assigned above, not from ResourceLookup,
            // unlike the value beside it.
            this.Header = new ChangeNotice(ResourceLookup.GetValue(84952), this.HeaderList.Items.Anchor.Kind);
            this.Footer = new Label2(ResourceLookup.GetValue(84960), this.FooterList.Items.Anchor.Kind);
            this.Sidebar = new RangeItem(ResourceLookup.GetValue(84968), ResourceLookup.GetValue(84976), this.SidebarList.Items.Anchor.Kind);
            this.Toolbar = new Dimension(ResourceLookup.GetValue(84984), ResourceLookup.GetValue(84992), this.ToolbarList.Items.Anchor.Kind);
            // Margin and Padding have no list here, so their kinds come from ResourceLookup flags.
            this.Margin = new ChoiceItem(ResourceLookup.GetValue(85000), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(85008))));
            this.Padding = new ChoiceItem(ResourceLookup.GetValue(85012), ((ChoiceItem.ChoiceKind)(ResourceLookup.GetFlag(85020))));
            this.HeaderCallback = ((Callback)(ResourceLookup.GetFlag(85024)));
            this.FooterCallback = ((Callback)(ResourceLookup.GetFlag(85028)));
            this.SidebarCallback = ((Callback)(ResourceLookup.GetFlag(85032)));
            this.ToolbarCallback = ((Callback)(ResourceLookup.GetFlag(85036)));
            this.MarginCallback = ((Callback)(ResourceLookup.GetFlag(85040)));
            this.PaddingCallback = ((Callback)(ResourceLookup.GetFlag(85044)));
            this.RetryCount = (ResourceLookup.GetFlag(85048));
            return base.CopyFrom(d);
        }
        
        /// <summary>
        /// Creates the new step through PrimaryRegistry under the Label key rather than with `new`,
        /// then lets the base class copy its share into it. Each list is rebuilt with its Items
        /// cloned and its IsEnabled copied, so the clone does not share list objects with this
        /// step. The argument d is never read, and the method returns the created editor.
        /// </summary>
        public override StateSnapshot Clone(StateSnapshot d) {
            DocumentEditor e = (PrimaryRegistry.Instance.Create(StringTable.GetString(56401)) as DocumentEditor);
            StateSnapshot h = base.Clone(e);
            e.HeaderList = new BindableList<ChangeNotice>(StringTable.GetString(38616), this.HeaderList.Items.Clone(), this.HeaderList.IsEnabled);
            e.FooterList = new BindableList<Label2>(StringTable.GetString(64464), this.FooterList.Items.Clone(), this.FooterList.IsEnabled);
            e.SidebarList = new BindableList<RangeItem>(StringTable.GetString(64489), this.SidebarList.Items.Clone(), this.SidebarList.IsEnabled);
            e.ToolbarList = new BindableList<Dimension>(StringTable.GetString(64514), this.ToolbarList.Items.Clone(), this.ToolbarList.IsEnabled);
            e.Choices = new BindableList<ChoiceItem>(StringTable.GetString(72250), this.Choices.Items.Clone(), this.Choices.IsEnabled);
            // Timeout, IsAllowed, Description and Category are copied by plain assignment.
            e.Timeout = this.Timeout;
            e.IsAllowed = this.IsAllowed;
            e.Description = this.Description;
            e.Category = this.Category;
            return e;
        }
        
        /// <summary>
        /// Forwards to the base class and adds no state of its own; ApplyRunState below does the
        /// same.
        /// </summary>
        public override void ApplyPassState() {
            base.ApplyPassState();
        }
        
        public override void ApplyRunState() {
            base.ApplyRunState();
        }
        
        /// <summary>
        /// After the base call, the four status flags are set from ResourceLookup.
        /// </summary>
        public override void ApplyIdleState() {
            base.ApplyIdleState();
            this.IsLocked = (ResourceLookup.GetFlag(85052) != 0);
            this.IsAborted = (ResourceLookup.GetFlag(85056) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(85060) != 0);
            this.IsFinished = (ResourceLookup.GetFlag(85064) != 0);
            // IsOptional is turned into 0 or 1 and compared with the looked-up flag. For example,
            // with IsOptional true the left side is 1, so IsPassed is true only if the lookup also
            // gives 1.
            this.IsPassed = ((this.IsOptional ? 1 : 0) == ResourceLookup.GetFlag(85068));
        }
        
        public bool IsPending {
            get {
                return this.pending;
            }
        }
        
        /// <summary>
        /// The order matters. Prepare rebuilds EditorState and starts the parser, and only then is
        /// pending assigned, so any HandleAction call made during Prepare still sees the earlier
        /// pending value. The result of base.Execute is not returned; the return value comes from a
        /// ResourceLookup flag.
        /// </summary>
        public override bool Execute(Context d) {
            Holder141.Attach(this, d);
            bool e = base.Execute(d);
            this.Prepare();
            this.pending = (ResourceLookup.GetFlag(85072) != 0);
            return (ResourceLookup.GetFlag(85076) != 0);
        }
        
        /// <summary>
        /// Reads EditorState, which exists from construction on, so this works even before Execute.
        /// </summary>
        public override string Tag {
            get {
                return this.state.CurrentPoint.ToString();
            }
        }
        
        public override string Summary {
            get {
                return this.state.CurrentLimit.ToText();
            }
        }
        
        /// <summary>
        /// Moves the parser through Fail before returning a looked-up flag, so it needs Prepare to
        /// have run first.
        /// </summary>
        public override bool Evaluate() {
            this.CancelState();
            return (ResourceLookup.GetFlag(85080) != 0);
        }
        
        /// <summary>
        /// Returns an empty string before the first Prepare, while parser is still null.
        /// </summary>
        public string StateName {
            get {
                if ((this.parser == null)) {
                    return "";
                }
                return this.parser.StateID;
            }
        }
        
        public bool IsActive {
            get {
                return this.state.IsActive;
            }
        }
        
        /// <summary>
        /// Each transition below replaces parser with the object that the current state returns.
        /// AdvanceState calls Open, the same step that Prepare ends with.
        /// </summary>
        public void AdvanceState() {
            this.parser = this.parser.Open();
        }
        
        /// <summary>
        /// Called by Evaluate; moves the parser through Fail.
        /// </summary>
        public void CancelState() {
            this.parser = this.parser.Fail();
        }
        
        /// <summary>
        /// Subscribed by Prepare to Host.ResetRequested; moves the parser through Advance.
        /// </summary>
        public void ConfirmState() {
            this.parser = this.parser.Advance();
        }
        
        /// <summary>
        /// Subscribed to Host.Completed; moves the parser through Flush.
        /// </summary>
        public void OpenState() {
            this.parser = this.parser.Flush();
        }
        
        /// <summary>
        /// Subscribed to Host.Validating; moves the parser through Report.
        /// </summary>
        public void CloseState() {
            this.parser = this.parser.Report();
        }
        
        /// <summary>
        /// Registered with Scheduler by Prepare; moves the parser through Resume.
        /// </summary>
        public void RefreshState() {
            this.parser = this.parser.Resume();
        }
        
        /// <summary>
        /// Subscribed to Host.StateChanged; moves the parser through Validate.
        /// </summary>
        public void ResetOnError() {
            this.parser = this.parser.Validate();
        }
        
        /// <summary>
        /// The slot holders are named with StringTable keys. Header, Sidebar and Toolbar use the
        /// same keys as their lists, while Footer uses a different key from footerList. The slots
        /// struct is copied into state.Slots only after all six holders exist, so the copy holds
        /// the same holders. OnAction is bound to HandleAction and OnData to Log, and both points
        /// are seeded from StepTime and both limits from Unit.
        /// </summary>
        private void Initialize() {
            this.syncRoot = LockFactory.Create();
            this.slots = default(DocumentEditor.EditorSlots);
            this.slots.Header = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
            this.slots.Footer = new ValueHolder<Label2>(StringTable.GetString(70372));
            this.slots.Sidebar = new ValueHolder<RangeItem>(StringTable.GetString(64489));
            this.slots.Toolbar = new ValueHolder<Dimension>(StringTable.GetString(64514));
            this.slots.Padding = new ValueHolder<ChoiceItem>(StringTable.GetString(71349));
            this.slots.Margin = new ValueHolder<ChoiceItem>(StringTable.GetString(71384));
            this.state = new DocumentEditor.EditorState();
            this.state.OnAction = new DocumentEditor.ActionHandler(this.HandleAction);
            this.state.Host = ControlHost.Create();
            this.state.Slots = this.slots;
            this.state.StartPoint = this.StepTime;
            this.state.CurrentPoint = this.StepTime;
            this.state.CurrentLimit = this.Unit;
            this.state.Limit = this.Unit;
            this.state.OnData = new DocumentEditor.DataHandler(this.Log);
        }
        
        /// <summary>
        /// Refreshes EditorState from the step's current properties, resets the slots, then creates
        /// a fresh InitialState4 over that state. Detach runs before the subscriptions, so repeated
        /// Execute calls do not stack duplicate host or scheduler handlers.
        /// </summary>
        private void Prepare() {
            this.state.Settings = this.Settings;
            this.state.Snapshot = this.Editor;
            this.state.IsActive = (ResourceLookup.GetFlag(85084) != 0);
            this.state.Limit = this.Unit;
            this.state.StartPoint = this.StepTime;
            this.state.CurrentPoint = this.StepTime;
            this.state.Limit = this.Unit;
            this.state.CurrentLimit = this.Unit;
            this.state.Caption = this.Tolerance;
            // The indices come from ResourceLookup and must fall inside the Points array, whose
            // length is also looked up.
            this.state.Points[ResourceLookup.GetFlag(85088)] = this.StartPoint2;
            this.state.Points[ResourceLookup.GetFlag(85092)] = this.EndPoint2;
            this.state.ReferencePoint = this.ReferencePoint;
            this.state.Demand = this.Demand;
            this.state.IsOptional = this.IsOptional;
            this.state.Alignment = this.Alignment;
            // When the normalized Licensing.Name matches the StringTable entry, or
            // Licensing.IsUnrestricted is true, SecondaryAlignment replaces the Alignment assigned
            // just above.
            if ((InstanceHolder0712.AreEqual(SingletonHolder027.Normalize(Licensing.Name), StringTable.GetString(70866)) 
                        || Licensing.IsUnrestricted)) {
                this.state.Alignment = this.SecondaryAlignment;
            }
            this.state.ShowDetails = this.ShowDetails;
            this.state.Settings = this.Settings;
            this.state.Snapshot = this.Editor;
            this.state.Snapshot = this.Editor;
            this.state.Choices = this.choices.Items;
            this.state.Timeout = this.Timeout;
            this.state.IsAllowed = this.IsAllowed;
            // Cleared so that HandleAction's inactive branch shows only a message set during this
            // run.
            this.state.Message = string.Empty;
            this.Reset();
            this.parser = new InitialState4(this.state);
            this.Detach();
            Scheduler.Register(new Scheduler.ScheduleTask(this.RefreshState));
            this.Host.ResetRequested += new ControlHost.ResetHandler(this.ConfirmState);
            this.Host.Completed += new ControlHost.CompleteHandler(this.OpenState);
            this.Host.Validating += new ControlHost.ValidateHandler(this.CloseState);
            this.Host.StateChanged += new ControlHost.StateChangedHandler(this.ResetOnError);
            // The parser's first transition runs only after all handlers are in place.
            this.parser = this.parser.Open();
        }
        
        /// <summary>
        /// Removes the same handler pairs that Prepare adds. Each new delegate equals the
        /// subscribed one because it has the same target and method. HandleAction also calls this
        /// once a pending run is reported.
        /// </summary>
        private void Detach() {
            this.Host.ResetRequested -= new ControlHost.ResetHandler(this.ConfirmState);
            this.Host.Completed -= new ControlHost.CompleteHandler(this.OpenState);
            this.Host.Validating -= new ControlHost.ValidateHandler(this.CloseState);
            Scheduler.Unregister(new Scheduler.ScheduleTask(this.RefreshState));
            this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.ResetOnError);
        }
        
        /// <summary>
        /// When EditorState is inactive, it shows the looked-up text together with state.Message
        /// and does nothing else. When it is active, the work runs under syncRoot, and only if a
        /// run is pending.
        /// </summary>
        private void HandleAction() {
            if (this.state.IsActive) {
                object d = this.syncRoot;
                // Passed by ref to Holder092.Enter; the finally block calls
                // InstanceHolder0552.Exit only when this flag is true afterwards.
                bool e = (ResourceLookup.GetFlag(85096) != 0);
                try {
                    Holder092.Enter(d, ref e);
                    if (this.pending) {
                        // Cleared first, so a second action arriving after this point finds
                        // nothing pending and reports nothing.
                        this.pending = (ResourceLookup.GetFlag(85100) != 0);
                        this.Fail(this.state.Error);
                        this.Detach();
                        // With no error, the run continues. If the error code equals either
                        // looked-up value, the error is shown and the run aborts; for any other
                        // error it is shown and the run continues. The early returns still pass
                        // through the finally block.
                        if ((this.state.Error != TestStep.ErrorType.None)) {
                            bool f = (ResourceLookup.GetFlag(85104) != 0);
                            if ((((int)this.state.Error == ResourceLookup.GetFlag(85108)) 
                                        || ((int)this.state.Error == ResourceLookup.GetFlag(85112)))) {
                                InstanceHolder1402.Get(this).ShowError(ref f, this.ResultText);
                                InstanceHolder1402.Get(this).Abort();
                                return;
                            }
                            InstanceHolder1402.Get(this).ShowError(ref f, this.ResultText);
                            InstanceHolder1402.Get(this).Continue();
                            return;
                        }
                        InstanceHolder1402.Get(this).Continue();
                    }
                }
                finally {
                    if (e) {
                        InstanceHolder0552.Exit(d);
                    }
                }
                return;
            }
            InstanceHolder1402.Get(this).ShowMessage(ResourceLookup.GetText(85116), this.state.Message);
        }
        
        /// <summary>
        /// Shared data object that Prepare fills and the parser states read. Many properties are
        /// aliases: ElapsedTime writes CurrentPoint, while CycleTime and StableTime both write
        /// CurrentLimit.
        /// </summary>
        public sealed class EditorState {
            
            public DocumentEditor.ActionHandler OnAction;
            
            public DocumentEditor.DataHandler OnData;
            
            public bool IsActive;
            
            public Callback Callback;
            
            public ControlHost Host;
            
            public Label2 StartPoint;
            
            public Label2 CurrentPoint;
            
            public AppSettings Settings;
            
            public EditorSnapshot Snapshot;
            
            public TextValue Caption;
            
            public Label2 ReferencePoint;
            
            public ChangeNotice Demand;
            
            public bool IsOptional;
            
            public ContentAlign Alignment;
            
            public ComparableValue Limit;

            public ComparableValue CurrentLimit;
            
            /// <summary>
            /// A copy of the owner's EditorSlots struct, taken in Initialize.
            /// </summary>
            public DocumentEditor.EditorSlots Slots;
            
            public TestStep.ErrorType Error;
            
            public bool ShowDetails;
            
            public ItemCache<ChoiceItem> Choices;
            
            public Label2 Timeout;
            
            public bool IsAllowed;
            
            public string Message;
            
            /// <summary>
            /// Its length comes from ResourceLookup when the object is created; Prepare writes two
            /// elements at looked-up indices.
            /// </summary>
            public Label2[] Points = new Label2[ResourceLookup.GetFlag(90144)];

            public ControlHost Device => Host;
            public ControlHost Board => Host;
            public DocumentEditor.DataHandler Owner => OnData;
            public DocumentEditor.DataHandler Handler => OnData;
            public DocumentEditor.ActionHandler OnClose => OnAction;
            public DocumentEditor.ActionHandler StatusView => OnAction;
            public bool Started { get => IsActive; set => IsActive = value; }
            public string StatusMessage { get => Message; set => Message = value; }
            public TestStep.ErrorType ErrorCode { get => Error; set => Error = value; }
            public AppSettings Setup => Settings;
            public ItemCache<ChoiceItem> Limits => Choices;
            public DocumentEditor.EditorSlots Results => Slots;
            public DocumentEditor.EditorSlots Display => Slots;
            public Label2 ElapsedTime { get => CurrentPoint; set => CurrentPoint = value; }
            public Label2 StartTime => StartPoint;
            public Label2 ZeroTime => StartPoint;
            public ComparableValue CycleTime { get => CurrentLimit; set => CurrentLimit = value; }
            public ComparableValue CycleStart => Limit;
            public ComparableValue StableTime { get => CurrentLimit; set => CurrentLimit = value; }
            public TextValue StartMode => Caption;
            public bool StartLevel => IsOptional;
            public ContentAlign StartRate => Alignment;
            public Label2[] StartPoint2 => Points;
            
            public EditorState() {
            }
        }
        
        /// <summary>
        /// Six holder fields and twelve read-only aliases. The Gauge and Channel aliases map to the
        /// holders in different orders; for example, Gauge3 is Toolbar but Channel3 is Padding.
        /// </summary>
        public struct EditorSlots {
            
            public ValueHolder<ChangeNotice> Header;
            
            public ValueHolder<Label2> Footer;
            
            public ValueHolder<RangeItem> Sidebar;
            
            public ValueHolder<Dimension> Toolbar;
            
            public ValueHolder<ChoiceItem> Margin;
            
            public ValueHolder<ChoiceItem> Padding;

            public ValueHolder<ChangeNotice> Gauge1 => Header;
            public ValueHolder<Label2> Gauge2 => Footer;
            public ValueHolder<Dimension> Gauge3 => Toolbar;
            public ValueHolder<RangeItem> Gauge4 => Sidebar;
            public ValueHolder<ChoiceItem> Gauge5 => Padding;
            public ValueHolder<ChoiceItem> Gauge6 => Margin;
            public ValueHolder<ChangeNotice> Channel1 => Header;
            public ValueHolder<Label2> Channel2 => Footer;
            public ValueHolder<ChoiceItem> Channel3 => Padding;
            public ValueHolder<ChoiceItem> Channel4 => Margin;
            public ValueHolder<Dimension> Channel5 => Toolbar;
            public ValueHolder<RangeItem> Channel6 => Sidebar;
        }
        
        /// <summary>
        /// Type of EditorState.OnAction, which Initialize binds to HandleAction.
        /// </summary>
        public delegate void ActionHandler();
        
        /// <summary>
        /// Type of EditorState.OnData, which Initialize binds to the step's Log method.
        /// </summary>
        public delegate void DataHandler(string Data);
    }
}
