/*
 * Runs one test step that walks a workflow state machine over page, link, tag and media item
 * lists. The constructor builds the four lists, and Initialize builds the six current-value
 * holders and the ContextData bag that the state objects receive. Execute calls PrepareContext,
 * which refreshes that bag from the step's properties, resets the holders, creates the initial
 * state and attaches host and scheduler events to the MoveTo methods. Each of those methods
 * replaces the state field with the current state's own transition result. OnCommand, reachable
 * through ContextData.Command, finishes the step under a lock and reports the outcome.
 */
using App;

namespace App {
    public sealed class DocumentSession : TestStep {
		/// <summary>
		/// Read through IsReversed, which PrepareContext copies into contextData and ApplyIdleState
		/// compares against a looked-up flag.
		/// </summary>
		private NamedValue<bool> primaryOption;
		private NamedValue<bool> secondaryOption;
		private BindableList<ChangeNotice> pageList;
		private BindableList<Label2> linkList;
		private BindableList<RangeItem> tagList;
		private BindableList<Dimension> mediaList;
		private PageState pageState;
		/// <summary>
		/// Set at the end of Execute and checked by OnCommand; a command finishes the step only
		/// while this is set, and OnCommand rewrites it while holding syncRoot.
		/// </summary>
		private bool isRunning;
		private ContextData contextData;
		/// <summary>
		/// Null until PrepareContext first runs. CurrentName handles that case, but the MoveTo
		/// methods call through it directly, so they need PrepareContext to have run first.
		/// </summary>
		private WorkflowState state;
		/// <summary>
		/// Created in Initialize; OnCommand locks on it.
		/// </summary>
		private object syncRoot;
		public DocumentSession() {
			this.primaryOption = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(75716) != 0);
			this.secondaryOption = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(75720) != 0);
			// Each list gets a name string, an ItemCache seeded with two items, and an Anchor, all
			// built from looked-up numbers and kinds; the next three lists have the same shape
			// with their own item types.
			this.pageList = new BindableList<ChangeNotice>(StringTable.GetString(38616), new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetNumber(75724), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(75732)), new ChangeNotice(ResourceLookup.GetNumber(75736), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(75744))), new Anchor(ResourceLookup.GetNumber(75748), (Anchor.AnnotationKind)ResourceLookup.GetFlag(75756)));
			this.linkList = new BindableList<Label2>(StringTable.GetString(64464), new ItemCache<Label2>(new Label2(ResourceLookup.GetNumber(75760), (Label2.TokenKind)ResourceLookup.GetFlag(75768)), new Label2(ResourceLookup.GetNumber(75772), (Label2.TokenKind)ResourceLookup.GetFlag(75780))), new Anchor(ResourceLookup.GetNumber(75784), (Anchor.AnnotationKind)ResourceLookup.GetFlag(75792)));
			this.tagList = new BindableList<RangeItem>(StringTable.GetString(64489), new ItemCache<RangeItem>(new RangeItem(ResourceLookup.GetNumber(75796), ResourceLookup.GetNumber(75804), (RangeItem.ItemKind)ResourceLookup.GetFlag(75812)), new RangeItem(ResourceLookup.GetNumber(75816), ResourceLookup.GetNumber(75824), (RangeItem.ItemKind)ResourceLookup.GetFlag(75832))), new Anchor(ResourceLookup.GetNumber(75836), (Anchor.AnnotationKind)ResourceLookup.GetFlag(75844)));
			this.mediaList = new BindableList<Dimension>(StringTable.GetString(64514), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetNumber(75848), ResourceLookup.GetNumber(75856), (Dimension.ElementKind)ResourceLookup.GetFlag(75864)), new Dimension(ResourceLookup.GetNumber(75868), ResourceLookup.GetNumber(75876), (Dimension.ElementKind)ResourceLookup.GetFlag(75884))), new Anchor(ResourceLookup.GetNumber(75888), (Anchor.AnnotationKind)ResourceLookup.GetFlag(75896)));
			this.Initialize();
		}
		public override string Label {
			get {
				return StringTable.GetString(56522);
			}
		}
		/// <summary>
		/// The setters replace the whole list, and CopyFrom relies on them. PrepareContext reads
		/// each list's Cache only when it runs, so a list replaced after Execute reaches
		/// contextData only on the next PrepareContext.
		/// </summary>
		public BindableList<ChangeNotice> PageList {
			get {
				return this.pageList;
			}
			set {
				this.pageList = value;
			}
		}
		public BindableList<Label2> LinkList {
			get {
				return this.linkList;
			}
			set {
				this.linkList = value;
			}
		}
		public BindableList<RangeItem> TagList {
			get {
				return this.tagList;
			}
			set {
				this.tagList = value;
			}
		}
		public BindableList<Dimension> MediaList {
			get {
				return this.mediaList;
			}
			set {
				this.mediaList = value;
			}
		}
		public PageState Pages {
			get {
				return this.pageState;
			}
		}
		/// <summary>
		/// The Current* properties pass straight through to the holders in pageState; because
		/// pageState is a field and not a property, assignments reach the stored struct rather than
		/// a temporary copy.
		/// </summary>
		public ChangeNotice CurrentPage {
			get {
				return this.pageState.CurrentPage.Value;
			}
			set {
				this.pageState.CurrentPage.Value = value;
			}
		}
		public Callback CurrentPageStatus {
			get {
				return this.pageState.CurrentPage.Status;
			}
			set {
				this.pageState.CurrentPage.Status = value;
			}
		}
		public Label2 CurrentLinks {
			get {
				return this.pageState.CurrentLinks.Value;
			}
			set {
				this.pageState.CurrentLinks.Value = value;
			}
		}
		public Callback CurrentLinksStatus {
			get {
				return this.pageState.CurrentLinks.Status;
			}
			set {
				this.pageState.CurrentLinks.Status = value;
			}
		}
		public RangeItem CurrentTags {
			get {
				return this.pageState.CurrentTags.Value;
			}
			set {
				this.pageState.CurrentTags.Value = value;
			}
		}
		public Callback CurrentTagsStatus {
			get {
				return this.pageState.CurrentTags.Status;
			}
			set {
				this.pageState.CurrentTags.Status = value;
			}
		}
		public Dimension CurrentMedia {
			get {
				return this.pageState.CurrentMedia.Value;
			}
			set {
				this.pageState.CurrentMedia.Value = value;
			}
		}
		public Callback CurrentMediaStatus {
			get {
				return this.pageState.CurrentMedia.Status;
			}
			set {
				this.pageState.CurrentMedia.Status = value;
			}
		}
		public ChoiceItem CurrentHeader {
			get {
				return this.pageState.CurrentHeader.Value;
			}
			set {
				this.pageState.CurrentHeader.Value = value;
			}
		}
		public Callback CurrentHeaderStatus {
			get {
				return this.pageState.CurrentHeader.Status;
			}
			set {
				this.pageState.CurrentHeader.Status = value;
			}
		}
		public ChoiceItem CurrentFooter {
			get {
				return this.pageState.CurrentFooter.Value;
			}
			set {
				this.pageState.CurrentFooter.Value = value;
			}
		}
		public Callback CurrentFooterStatus {
			get {
				return this.pageState.CurrentFooter.Status;
			}
			set {
				this.pageState.CurrentFooter.Status = value;
			}
		}
		/// <summary>
		/// Restores both value and status for the page, link, tag and media holders; header and
		/// footer get new values only, and their Status is left as it was.
		/// </summary>
		public override void Reset() {
			base.Reset();
			this.pageState.CurrentPage.Value = new ChangeNotice(ResourceLookup.GetNumber(75416), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(75424));
			this.pageState.CurrentPage.Status = (Callback)ResourceLookup.GetFlag(75428);
			this.pageState.CurrentLinks.Value = new Label2(ResourceLookup.GetNumber(75432), (Label2.TokenKind)ResourceLookup.GetFlag(75440));
			this.pageState.CurrentLinks.Status = (Callback)ResourceLookup.GetFlag(75444);
			this.pageState.CurrentTags.Value = new RangeItem(ResourceLookup.GetNumber(75448), ResourceLookup.GetNumber(75456), (RangeItem.ItemKind)ResourceLookup.GetFlag(75464));
			this.pageState.CurrentTags.Status = (Callback)ResourceLookup.GetFlag(75468);
			this.pageState.CurrentMedia.Value = new Dimension(ResourceLookup.GetNumber(75472), ResourceLookup.GetNumber(75480), (Dimension.ElementKind)ResourceLookup.GetFlag(75488));
			this.pageState.CurrentMedia.Status = (Callback)ResourceLookup.GetFlag(75492);
			this.pageState.CurrentFooter.Value = new ChoiceItem(ResourceLookup.GetNumber(75496), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(75504));
			this.pageState.CurrentHeader.Value = new ChoiceItem(ResourceLookup.GetNumber(75508), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(75516));
		}
		/// <summary>
		/// Expects snapshot to be a SessionState2, since the result of the as cast is used without
		/// a check. The lists are assigned first because the current values built next take their
		/// Kind from each new list's Cache.Current. Statuses and RetryCount then get looked-up
		/// values before the base copy runs.
		/// </summary>
		public override bool CopyFrom(StateSnapshot snapshot) {
			SessionState2 source = snapshot as SessionState2;
			this.PageList = source.PageList;
			this.LinkList = source.LinkList;
			this.TagList = source.TagList;
			this.MediaList = source.MediaList;
			this.CurrentPage = new ChangeNotice(ResourceLookup.GetNumber(75520), this.PageList.Cache.Current.Kind);
			this.CurrentLinks = new Label2(ResourceLookup.GetNumber(75528), this.LinkList.Cache.Current.Kind);
			this.CurrentTags = new RangeItem(ResourceLookup.GetNumber(75536), ResourceLookup.GetNumber(75544), this.TagList.Cache.Current.Kind);
			this.CurrentMedia = new Dimension(ResourceLookup.GetNumber(75552), ResourceLookup.GetNumber(75560), this.MediaList.Cache.Current.Kind);
			this.CurrentHeader = new ChoiceItem(ResourceLookup.GetNumber(75568), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(75576));
			this.CurrentFooter = new ChoiceItem(ResourceLookup.GetNumber(75580), (ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(75588));
			this.CurrentPageStatus = (Callback)ResourceLookup.GetFlag(75592);
			this.CurrentLinksStatus = (Callback)ResourceLookup.GetFlag(75596);
			this.CurrentTagsStatus = (Callback)ResourceLookup.GetFlag(75600);
			this.CurrentMediaStatus = (Callback)ResourceLookup.GetFlag(75604);
			this.CurrentHeaderStatus = (Callback)ResourceLookup.GetFlag(75608);
			this.CurrentFooterStatus = (Callback)ResourceLookup.GetFlag(75612);
			this.RetryCount = ResourceLookup.GetFlag(75616);
			return base.CopyFrom(snapshot);
		}
		/// <summary>
		/// Creates the new step through PrimaryRegistry using the same name string that Label
		/// returns, and lets the base class copy its state. It then gives the new step fresh lists
		/// whose caches are Clone() results, while the names and Anchors are reused.
		/// </summary>
		public override StateSnapshot Clone(StateSnapshot snapshot) {
			DocumentSession copy = PrimaryRegistry.Instance.Create(StringTable.GetString(56522)) as DocumentSession;
			StateSnapshot result = base.Clone(copy);
			copy.PageList = new BindableList<ChangeNotice>(StringTable.GetString(38616), this.PageList.Cache.Clone(), this.PageList.Anchor);
			copy.LinkList = new BindableList<Label2>(StringTable.GetString(64464), this.LinkList.Cache.Clone(), this.LinkList.Anchor);
			copy.TagList = new BindableList<RangeItem>(StringTable.GetString(64489), this.TagList.Cache.Clone(), this.TagList.Anchor);
			copy.MediaList = new BindableList<Dimension>(StringTable.GetString(64514), this.MediaList.Cache.Clone(), this.MediaList.Anchor);
			return copy;
		}
		public override void ApplyPassState() {
			base.ApplyPassState();
		}
		public override void ApplyRunState() {
			base.ApplyRunState();
		}
		/// <summary>
		/// Sets the four status flags from lookups. IsPassed is true when IsReversed, taken as 0 or
		/// 1, equals the looked-up flag: reversed (1) against a flag of 1 gives true, and against 0
		/// gives false.
		/// </summary>
		public override void ApplyIdleState() {
			base.ApplyIdleState();
			this.IsLocked = ResourceLookup.GetFlag(75620) != 0;
			this.IsAborted = ResourceLookup.GetFlag(75624) != 0;
			this.IsStarted = ResourceLookup.GetFlag(75628) != 0;
			this.IsFinished = ResourceLookup.GetFlag(75632) != 0;
			this.IsPassed = (this.IsReversed ? 1 : 0) == ResourceLookup.GetFlag(75636);
		}
		public bool IsRunning {
			get {
				return this.isRunning;
			}
		}
		/// <summary>
		/// Holder141 runs before the base Execute and PrepareContext after it, so contextData is
		/// filled from the step's properties as they stand after the base run; isRunning is set
		/// only once the handlers are attached.
		/// </summary>
		public override bool Execute(Context context) {
			Holder141.Invoke(this, context);
			bool flag = base.Execute(context);
			this.PrepareContext();
			this.isRunning = ResourceLookup.GetFlag(75640) != 0;
			return ResourceLookup.GetFlag(75644) != 0;
		}
		/// <summary>
		/// Tag and Summary read contextData, which Initialize fills from LastMeasurement and Unit
		/// and PrepareContext refreshes.
		/// </summary>
		public override string Tag {
			get {
				return this.contextData.DisplayLabel.ToString();
			}
		}
		public override string Summary {
			get {
				return this.contextData.SummaryValue.Describe();
			}
		}
		/// <summary>
		/// Advances the state machine by one child transition before returning the looked-up
		/// result.
		/// </summary>
		public override bool Evaluate() {
			this.MoveToChild();
			return ResourceLookup.GetFlag(75648) != 0;
		}
		/// <summary>
		/// Returns an empty string until PrepareContext has created a state.
		/// </summary>
		public string CurrentName {
			get {
				if (this.state == null) {
					return "";
				}
				return this.state.Name;
			}
		}
		public bool IsActive {
			get {
				return this.contextData.IsActive;
			}
		}
		public bool IsReversed => this.primaryOption.Value;
		/// <summary>
		/// Each MoveTo method swaps in the state object returned by the current state's matching
		/// transition. The scheduler and host events call these, so all of them share the single
		/// state field.
		/// </summary>
		public void MoveToParent() {
			this.state = this.state.MoveToParent();
		}
		public void MoveToChild() {
			this.state = this.state.MoveToChild();
		}
		public void MoveToNext() {
			this.state = this.state.MoveToNext();
		}
		public void MoveToPrevious() {
			this.state = this.state.MoveToPrevious();
		}
		public void MoveToFirst() {
			this.state = this.state.MoveToFirst();
		}
		public void MoveToLast() {
			this.state = this.state.MoveToLast();
		}
		public void MoveToRoot() {
			this.state = this.state.MoveToRoot();
		}
		private void Initialize() {
			// LockFactory supplies the object that OnCommand locks on.
			this.syncRoot = LockFactory.Invoke();
			// Starts from the default struct, with every holder null, and fills the holders one by
			// one below.
			this.pageState = default(PageState);
			this.pageState.CurrentPage = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
			this.pageState.CurrentLinks = new ValueHolder<Label2>(StringTable.GetString(70372));
			this.pageState.CurrentTags = new ValueHolder<RangeItem>(StringTable.GetString(64489));
			this.pageState.CurrentMedia = new ValueHolder<Dimension>(StringTable.GetString(64514));
			this.pageState.CurrentFooter = new ValueHolder<ChoiceItem>(StringTable.GetString(71349));
			this.pageState.CurrentHeader = new ValueHolder<ChoiceItem>(StringTable.GetString(71384));
			this.contextData = new ContextData();
			// Wires OnCommand into contextData so that code holding contextData can end the step.
			this.contextData.Command = new CommandHandler(this.OnCommand);
			this.contextData.Host = ControlHost.GetCurrent();
			// contextData.Pages receives a copy of the struct's six fields at this point, so
			// replacing a holder in pageState later is not seen through contextData.Pages.
			this.contextData.Pages = this.pageState;
			// Label and DisplayLabel start from LastMeasurement, and Limit and SummaryValue start
			// from Unit; PrepareContext reassigns all four on each run.
			this.contextData.Label = this.LastMeasurement;
			this.contextData.DisplayLabel = this.LastMeasurement;
			this.contextData.SummaryValue = this.Unit;
			this.contextData.Limit = this.Unit;
		}
		/// <summary>
		/// Copies the step's current properties into contextData, then rebuilds the state machine:
		/// Reset, a new InitialState3, detach and reattach of the handlers, and a first
		/// MoveToParent.
		/// </summary>
		private void PrepareContext() {
			this.contextData.Settings = this.Settings;
			this.contextData.Editor = this.Editor;
			this.contextData.Output = new DataHandler(this.Log);
			this.contextData.IsActive = ResourceLookup.GetFlag(75652) != 0;
			this.contextData.Limit = this.Unit;
			this.contextData.Label = this.LastMeasurement;
			this.contextData.DisplayLabel = this.LastMeasurement;
			this.contextData.Limit = this.Unit;
			this.contextData.SummaryValue = this.Unit;
			this.contextData.Info = this.Tolerance;
			// Both indexes come from lookups and must lie within Points, whose length is also
			// looked up in ContextData.
			this.contextData.Points[ResourceLookup.GetFlag(75656)] = this.StartPoint2;
			this.contextData.Points[ResourceLookup.GetFlag(75660)] = this.EndPoint2;
			this.contextData.ReferencePoint = this.ReferencePoint;
			this.contextData.Demand = this.Demand;
			this.contextData.IsReversed = this.IsReversed;
			this.contextData.Alignment = this.Alignment;
			// SecondaryAlignment replaces Alignment when the InstanceHolder0712 check on the
			// licensing name and string passes, or when Licensing.IsEnabled is set.
			if (InstanceHolder0712.Invoke(SingletonHolder027.Apply(Licensing.Name), StringTable.GetString(70866)) || Licensing.IsEnabled) {
				this.contextData.Alignment = this.SecondaryAlignment;
			}
			this.contextData.Settings = this.Settings;
			this.contextData.Editor = this.Editor;
			// The caches are read from the lists as they are now, so lists replaced by CopyFrom
			// are picked up here.
			this.contextData.MediaCache = this.MediaList.Cache;
			this.contextData.TagCache = this.TagList.Cache;
			this.contextData.PageCache = this.PageList.Cache;
			this.contextData.LinkCache = this.LinkList.Cache;
			// Reset runs here so each run starts from the looked-up holder values before the new
			// initial state is created.
			this.Reset();
			this.state = new InitialState3(this.contextData);
			// Detach first removes the handlers left from an earlier run, so repeated Execute
			// calls leave each one attached once. Delegate removal matches on target and method,
			// so the fresh delegate instances still match.
			this.Detach();
			Scheduler.Register(new Scheduler.ScheduleTask(this.MoveToLast));
			this.Host.ResetRequested += new ControlHost.ResetHandler(this.MoveToNext);
			this.Host.Completed += new ControlHost.CompleteHandler(this.MoveToPrevious);
			this.Host.Validating += new ControlHost.ValidateHandler(this.MoveToFirst);
			this.Host.StateChanged += new ControlHost.StateChangedHandler(this.MoveToRoot);
			// The first transition is applied to state directly after all handlers are attached.
			this.state = this.state.MoveToParent();
		}
		/// <summary>
		/// Removes the same four host handlers and the scheduler task that PrepareContext adds.
		/// </summary>
		private void Detach() {
			this.Host.ResetRequested -= new ControlHost.ResetHandler(this.MoveToNext);
			this.Host.Completed -= new ControlHost.CompleteHandler(this.MoveToPrevious);
			this.Host.Validating -= new ControlHost.ValidateHandler(this.MoveToFirst);
			Scheduler.Unregister(new Scheduler.ScheduleTask(this.MoveToLast));
			this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.MoveToRoot);
		}
		/// <summary>
		/// When contextData is inactive, this only shows a looked-up value. Otherwise it takes
		/// syncRoot and, only if the step is still running, resets isRunning from a lookup, fails
		/// with contextData.Error, detaches, and then picks the outcome.
		/// </summary>
		private void OnCommand() {
			if (this.contextData.IsActive) {
				object lockObject = this.syncRoot;
				// lockTaken starts from a lookup and is passed by ref, so the finally block
				// releases the lock only when lockTaken reports that the lock is held.
				bool lockTaken = ResourceLookup.GetFlag(75664) != 0;
				try {
					Holder092.Invoke(lockObject, ref lockTaken);
					if (this.isRunning) {
						this.isRunning = (ResourceLookup.GetFlag(75668) != 0);
						this.Fail(this.contextData.Error);
						this.Detach();
						// With an error, two looked-up error codes end in Abort and all others end
						// in Complete. Report runs first in both cases, and notify is passed by
						// ref so Report can change it.
						if (this.contextData.Error != TestStep.ErrorType.None) {
							this.Status = (Callback)ResourceLookup.GetFlag(75672);
							bool notify = ResourceLookup.GetFlag(75676) != 0;
							if ((int)this.contextData.Error == ResourceLookup.GetFlag(75680) || (int)this.contextData.Error == ResourceLookup.GetFlag(75684)) {
								InstanceHolder1402.Invoke(this).Report(ref notify, this.ResultText);
								InstanceHolder1402.Invoke(this).Abort();
								return;
							}
							InstanceHolder1402.Invoke(this).Report(ref notify, this.ResultText);
							InstanceHolder1402.Invoke(this).Complete();
							return;
						}
						else
						{
							// Without an error, the status depends on whether the page, link,
							// media and tag statuses all equal their looked-up values; header and
							// footer statuses are not checked.
							int num;
							if ((int)this.contextData.Pages.CurrentPage.Status == ResourceLookup.GetFlag(75688)
								&& (int)this.contextData.Pages.CurrentLinks.Status == ResourceLookup.GetFlag(75692)
								&& (int)this.contextData.Pages.CurrentMedia.Status == ResourceLookup.GetFlag(75696)
								&& (int)this.contextData.Pages.CurrentTags.Status == ResourceLookup.GetFlag(75700)) {
								num = ResourceLookup.GetFlag(75708);
							} else {
								num = ResourceLookup.GetFlag(75704);
							}
							this.Status = (Callback)num;
							InstanceHolder1402.Invoke(this).Complete();
						}
					}
				} finally {
					if (lockTaken) {
						InstanceHolder0552.Invoke(lockObject);
					}
				}
			} else {
				// Arguments are evaluated left to right, so ShowValue receives value as it was
				// before Converter, which takes it by ref, could change it.
				float value = ResourceLookup.GetSingle(75712);
				InstanceHolder1402.Invoke(this).ShowValue(value, Converter.Invoke(ref value));
			}
		}
		/// <summary>
		/// Mutable bag handed to InitialState3 and filled by Initialize and PrepareContext. The
		/// properties at the end are other names for the fields above, and those with setters write
		/// through to them.
		/// </summary>
		public sealed class ContextData {
			public CommandHandler Command;
			public DataHandler Output;
			public bool IsActive;
			public Callback Status;
			public ControlHost Host;
			public Label2 Label;
			public Label2 DisplayLabel;
			public AppSettings Settings;
			public EditorSnapshot Editor;
			public ItemCache<Dimension> MediaCache;
			public ItemCache<RangeItem> TagCache;
			public ItemCache<ChangeNotice> PageCache;
			public ItemCache<Label2> LinkCache;
			public TextValue Info;
			public Label2 ReferencePoint;
			public ChangeNotice Demand;
			public bool IsReversed;
			public ContentAlign Alignment;
			public ComparableValue Limit;
			public ComparableValue SummaryValue;
			public DocumentSession.PageState Pages;
			public TestStep.ErrorType Error;
			/// <summary>
			/// The length comes from a lookup; PrepareContext writes two entries at looked-up
			/// indexes.
			/// </summary>
			public Label2[] Points = new Label2[ResourceLookup.GetFlag(90036)];
			public ControlHost Instrument => Host;
			public bool HasInternalData { get => IsActive; set => IsActive = value; }
			public CommandHandler PendingHandle => Command;
			public Label2[] ResponseData => Points;
			public DataHandler LogChannel => Output;
			public ItemCache<Dimension> StatusTable => MediaCache;
			public ComparableValue MeasuredValue { get => SummaryValue; set => SummaryValue = value; }
		}
		public delegate void CommandHandler();
		/// <summary>
		/// A struct, so any copy, such as contextData.Pages, holds its own set of the six holder
		/// fields.
		/// </summary>
		public struct PageState {
			public ValueHolder<ChangeNotice> CurrentPage;
			public ValueHolder<Label2> CurrentLinks;
			public ValueHolder<RangeItem> CurrentTags;
			public ValueHolder<Dimension> CurrentMedia;
			public ValueHolder<ChoiceItem> CurrentHeader;
			public ValueHolder<ChoiceItem> CurrentFooter;
		}
		/// <summary>
		/// PrepareContext binds Log to this delegate as contextData.Output.
		/// </summary>
		public delegate void DataHandler(string Data);
	}
}
