/*
 * Runs a test step that, when executed, copies its configured columns, parameters, options, ranges
 * and markers into a shared PipelineContext and hands that context to an ExpressionState. Execute
 * calls BeginRun. BeginRun fills the context, calls Reset, builds the state, clears earlier
 * subscriptions through EndRun and subscribes again. The state then changes with host events and a
 * scheduler task. OnExecute is the context's execute callback: under a lock it ends the run, then
 * either aborts or completes, or picks a status text and a range from the collected entries. Clone
 * copies the configuration into a new instance made by the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace App
{
	public sealed partial class WorkflowRunner : TestStep
	{
		/// <summary>
		/// One collected entry whose fields start from looked-up defaults; Reset writes new Column
		/// and Range values back into the entries it visits in the session list.
		/// </summary>
		public sealed class SnapshotEntry
		{
			public Dimension Range = new Dimension(ResourceLookup.GetNumber(90084), ResourceLookup.GetNumber(90092), (Dimension.ElementKind)ResourceLookup.GetFlag(90100));

			public ChangeNotice Marker = new ChangeNotice(ResourceLookup.GetNumber(90104), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(90112));

			public CacheKey Column = new CacheKey(ResourceLookup.GetNumber(90116), (CacheKey.BindingMode)ResourceLookup.GetFlag(90124));
		}
		/// <summary>
		/// Mutable bag handed to the ExpressionState built in BeginRun. BeginRun assigns its fields
		/// from the step's boxes and base members, so reassigning a box afterwards does not reach
		/// the context until the next run.
		/// </summary>
		public sealed class PipelineContext
		{
			public WorkflowRunner.ExecuteCallback executeHandler;

			public WorkflowRunner.DataHandler dataCallback;

			/// <summary>
			/// Set in BeginRun from a looked-up flag; OnExecute uses it to choose between ending
			/// the run and only reporting progress, and IsActive exposes it.
			/// </summary>
			public bool active;

			public Callback handle;

			public ControlHost events;

			/// <summary>
			/// Holds a copy of the session struct, so the Entries list is shared with the runner,
			/// but reassigning a session field later is not seen here until BeginRun copies session
			/// again.
			/// </summary>
			public WorkflowRunner.SessionState state;

			public AppSettings environment;

			public EditorSnapshot configuration;

			public ChangeNotice currentMarker;

			public BindableList<ChangeNotice> markers;

			public BindableList<Dimension> primaryRanges;

			public ComparableValue defaultOption;

			public ComparableValue leftOption;

			public ComparableValue rightOption;

			public ComparableValue fallbackOption;

			public TextValue options;

			public Label2 primaryValue;

			public Label2 secondaryValue;

			/// <summary>
			/// Exposed as IsPrimaryComplete and reset by BeginRun from a looked-up flag.
			/// </summary>
			public bool isComplete;

			public CacheKey primaryColumn;

			public DecimalBinding secondParameter;

			public DecimalBinding firstParameter;

			public CacheKey secondaryColumn;

			public Label2 resultValue;

			public Dimension currentRange;

			public CacheKey column;

			public DecimalBinding parameter;

			/// <summary>
			/// OnExecute passes this to Fail; when it is not the default value, the run ends
			/// through the abort or complete path that skips the status text.
			/// </summary>
			public TestStep.ErrorType lastError;

			public bool isDirty;

			/// <summary>
			/// Sized from a looked-up count; BeginRun writes the base start and end points into two
			/// of its slots.
			/// </summary>
			public Label2[] values = new Label2[ResourceLookup.GetFlag(90128)];
		}
		public delegate void ExecuteCallback();
		public delegate void DataHandler(string Data);
		/// <summary>
		/// Value type, so every assignment, including context.state = session, copies it; changes
		/// are seen on both sides only through reference fields such as Entries. The alias
		/// properties read and write the same underlying fields.
		/// </summary>
		public struct SessionState
		{
			public ValueHolder<ChangeNotice> MarkerSlot;

			public ValueHolder<Dimension> PrimaryRangeSlot;

			public ValueHolder<Dimension> SecondaryRangeSlot;

			public ComparableValue Option;

			public Label2 Value;

			/// <summary>
			/// Created once in Initialize and passed to an apply call at each run start; Reset and
			/// OnExecute index into it, and EntryCount counts it through the context copy.
			/// </summary>
			public List<WorkflowRunner.SnapshotEntry> Entries;

			public List<WorkflowRunner.SnapshotEntry> Keys => Entries;
			public ValueHolder<ChangeNotice> currentSlot => MarkerSlot;
			public ValueHolder<Dimension> labelSlot => SecondaryRangeSlot;
			public ComparableValue counter { get => Option; set => Option = value; }
			public Label2 result { get => Value; set => Value = value; }
			public Label2 SecondaryValue { get => Value; set => Value = value; }
		}
		private WorkflowRunner.SessionState session;

		/// <summary>
		/// Status texts that OnExecute picks by entry count; its length is also the upper bound
		/// that keeps that pick inside the array.
		/// </summary>
		public readonly string[] Keys;

		private NamedValue<bool> primaryEnabled;

		private NamedValue<bool> secondaryEnabled;

		private ValueBox<CacheKey> primaryColumnBox;

		private ValueBox<CacheKey> secondaryColumnBox;

		private NamedValue<DecimalBinding> firstParameterValue;

		private NamedValue<DecimalBinding> secondParameterValue;

		private ValueBox<Label2> resultValueBox;

		private ValueBox<ComparableValue> leftOptionBox;

		private ValueBox<ComparableValue> rightOptionBox;

		private BindableList<Dimension> primaryRanges;

		private BindableList<ChangeNotice> markers;

		private BindableList<Dimension> secondaryRanges;

		private ValueHolder<Dimension> primaryRange;

		private ValueHolder<ChangeNotice> markerSlot;

		private ValueHolder<Dimension> secondaryRangeSlot;

		private ValueHolder<Dimension> primaryRangeSlot;

		private ValueHolder<string> statusSlot;

		/// <summary>
		/// Set by Execute after BeginRun and checked and updated by OnExecute under syncRoot.
		/// </summary>
		private bool running;

		private WorkflowRunner.PipelineContext context;

		/// <summary>
		/// Null until BeginRun builds an ExpressionState; each transition method replaces it with
		/// the state its call returns.
		/// </summary>
		private ParseState2 stepState;

		private object syncRoot;

		/// <summary>
		/// Every box, list and slot is built before Initialize runs, because Initialize copies the
		/// three slots into the session struct and would otherwise copy slots not yet built.
		/// </summary>
		public WorkflowRunner()
		{
			// The array length and every index come from the lookup table, so these entries must
			// agree or an assignment throws IndexOutOfRangeException.
			string[] keys = new string[ResourceLookup.GetFlag(79348)];
			keys[ResourceLookup.GetFlag(79352)] = StringTable.GetString(73005);
			keys[ResourceLookup.GetFlag(79356)] = StringTable.GetString(73008);
			keys[ResourceLookup.GetFlag(79360)] = StringTable.GetString(61721);
			keys[ResourceLookup.GetFlag(79364)] = StringTable.GetString(73011);
			keys[ResourceLookup.GetFlag(79368)] = StringTable.GetString(73014);
			keys[ResourceLookup.GetFlag(79372)] = StringTable.GetString(73017);
			keys[ResourceLookup.GetFlag(79376)] = StringTable.GetString(73020);
			keys[ResourceLookup.GetFlag(79380)] = StringTable.GetString(73023);
			keys[ResourceLookup.GetFlag(79384)] = StringTable.GetString(73026);
			keys[ResourceLookup.GetFlag(79388)] = StringTable.GetString(73029);
			keys[ResourceLookup.GetFlag(79392)] = StringTable.GetString(73032);
			this.Keys = keys;
			this.primaryEnabled = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(79396) != 0);
			this.secondaryEnabled = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(79400) != 0);
			this.primaryColumnBox = new ValueBox<CacheKey>(StringTable.GetString(73035), new CacheKey(ResourceLookup.GetNumber(79404), (CacheKey.BindingMode)ResourceLookup.GetFlag(79412)));
			this.secondaryColumnBox = new ValueBox<CacheKey>(StringTable.GetString(73058), new CacheKey(ResourceLookup.GetNumber(79416), (CacheKey.BindingMode)ResourceLookup.GetFlag(79424)));
			this.firstParameterValue = new NamedValue<DecimalBinding>(StringTable.GetString(73083), new DecimalBinding(ResourceLookup.GetNumber(79428), (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(79436)));
			this.secondParameterValue = new NamedValue<DecimalBinding>(StringTable.GetString(73122), new DecimalBinding(ResourceLookup.GetNumber(79440), (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(79448)));
			this.resultValueBox = new ValueBox<Label2>(StringTable.GetString(73159), new Label2(ResourceLookup.GetNumber(79452), (Label2.TokenKind)ResourceLookup.GetFlag(79460)));
			this.leftOptionBox = new ValueBox<ComparableValue>(StringTable.GetString(73174), new ComparableValue(ResourceLookup.GetNumber(79464), (ComparableValue.DateStyle)ResourceLookup.GetFlag(79472)));
			this.rightOptionBox = new ValueBox<ComparableValue>(StringTable.GetString(73197), new ComparableValue(ResourceLookup.GetNumber(79476), (ComparableValue.DateStyle)ResourceLookup.GetFlag(79484)));
			// Each list gets a cache seeded with two values plus an anchor; Clone reuses the same
			// name strings when it wraps cloned items.
			this.primaryRanges = new BindableList<Dimension>(StringTable.GetString(64514), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetNumber(79488), ResourceLookup.GetNumber(79496), (Dimension.ElementKind)ResourceLookup.GetFlag(79504)), new Dimension(ResourceLookup.GetNumber(79508), ResourceLookup.GetNumber(79516), (Dimension.ElementKind)ResourceLookup.GetFlag(79524))), new Anchor(ResourceLookup.GetNumber(79528), (Anchor.AnnotationKind)ResourceLookup.GetFlag(79536)));
			this.markers = new BindableList<ChangeNotice>(StringTable.GetString(38616), new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetNumber(79540), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(79548)), new ChangeNotice(ResourceLookup.GetNumber(79552), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(79560))), new Anchor(ResourceLookup.GetNumber(79564), (Anchor.AnnotationKind)ResourceLookup.GetFlag(79572)));
			this.secondaryRanges = new BindableList<Dimension>(StringTable.GetString(72982), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetNumber(79576), ResourceLookup.GetNumber(79584), (Dimension.ElementKind)ResourceLookup.GetFlag(79592)), new Dimension(ResourceLookup.GetNumber(79596), ResourceLookup.GetNumber(79604), (Dimension.ElementKind)ResourceLookup.GetFlag(79612))), new Anchor(ResourceLookup.GetNumber(79616), (Anchor.AnnotationKind)ResourceLookup.GetFlag(79624)));
			// primaryRange and primaryRangeSlot are separate holders under the same name;
			// PrimaryRange reads the first, while ActiveRange, Reset and the session use the
			// second.
			this.primaryRange = new ValueHolder<Dimension>(StringTable.GetString(64514));
			this.markerSlot = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
			this.secondaryRangeSlot = new ValueHolder<Dimension>(StringTable.GetString(72982));
			this.primaryRangeSlot = new ValueHolder<Dimension>(StringTable.GetString(64514));
			this.statusSlot = new ValueHolder<string>(StringTable.GetString(73222));
			this.Initialize();
		}
		public override string Label
		{
			get
			{
				// Clone creates its copy by passing this same string to the registry and casting
				// the result to WorkflowRunner.
				return StringTable.GetString(56418);
			}
		}
		public WorkflowRunner.SessionState State
		{
			get
			{
				return this.session;
			}
		}
		public int EntryCount
		{
			get
			{
				// Counts through context.state, which shares the Entries list with session, so
				// entries added after the copy was taken are included.
				return this.context.state.Entries.Count<WorkflowRunner.SnapshotEntry>();
			}
		}
		public CacheKey PrimaryColumn
		{
			get
			{
				return this.primaryColumnBox.Value;
			}
			set
			{
				this.primaryColumnBox.Value = value;
			}
		}
		public DecimalBinding SecondParameter
		{
			get
			{
				return this.secondParameterValue.Value;
			}
			set
			{
				this.secondParameterValue.Value = value;
			}
		}
		public CacheKey SecondaryColumn
		{
			get
			{
				return this.secondaryColumnBox.Value;
			}
			set
			{
				this.secondaryColumnBox.Value = value;
			}
		}
		public DecimalBinding FirstParameter
		{
			get
			{
				return this.firstParameterValue.Value;
			}
			set
			{
				this.firstParameterValue.Value = value;
			}
		}
		public Label2 ResultValue
		{
			get
			{
				return this.resultValueBox.Value;
			}
			set
			{
				this.resultValueBox.Value = value;
			}
		}
		public ComparableValue LeftOption
		{
			get
			{
				return this.leftOptionBox.Value;
			}
			set
			{
				this.leftOptionBox.Value = value;
			}
		}
		public ComparableValue RightOption
		{
			get
			{
				return this.rightOptionBox.Value;
			}
			set
			{
				this.rightOptionBox.Value = value;
			}
		}
		public BindableList<Dimension> PrimaryRanges
		{
			get
			{
				return this.primaryRanges;
			}
			set
			{
				this.primaryRanges = value;
			}
		}
		public BindableList<ChangeNotice> Markers
		{
			get
			{
				return this.markers;
			}
			set
			{
				this.markers = value;
			}
		}
		public BindableList<Dimension> SecondaryRanges
		{
			get
			{
				return this.secondaryRanges;
			}
			set
			{
				this.secondaryRanges = value;
			}
		}
		public Dimension PrimaryRange
		{
			get
			{
				return this.primaryRange.Value;
			}
		}
		public ChangeNotice SelectedMarker
		{
			get
			{
				return this.markerSlot.Value;
			}
		}
		public Callback MarkerHandler
		{
			get
			{
				return this.markerSlot.Handler;
			}
			set
			{
				this.markerSlot.Handler = value;
			}
		}
		public Dimension SecondaryRange
		{
			get
			{
				return this.secondaryRangeSlot.Value;
			}
		}
		public Callback SecondaryRangeHandler
		{
			get
			{
				return this.secondaryRangeSlot.Handler;
			}
			set
			{
				this.secondaryRangeSlot.Handler = value;
			}
		}
		public Dimension ActiveRange
		{
			get
			{
				return this.primaryRangeSlot.Value;
			}
		}
		public Callback ActiveRangeHandler
		{
			get
			{
				return this.primaryRangeSlot.Handler;
			}
			set
			{
				this.primaryRangeSlot.Handler = value;
			}
		}
		public string StatusText
		{
			get
			{
				return this.statusSlot.Value;
			}
		}
		public Callback StatusHandler
		{
			get
			{
				return this.statusSlot.Handler;
			}
			set
			{
				this.statusSlot.Handler = value;
			}
		}
		/// <summary>
		/// Alternate names for the properties above; each one reads and writes the same box, so
		/// setting StartValue also changes PrimaryColumn.
		/// </summary>
		public CacheKey StartValue { get => this.PrimaryColumn; set => this.PrimaryColumn = value; }
		public CacheKey EndValue { get => this.SecondaryColumn; set => this.SecondaryColumn = value; }
		public DecimalBinding StartLevel { get => this.FirstParameter; set => this.FirstParameter = value; }
		public DecimalBinding EndLevel { get => this.SecondParameter; set => this.SecondParameter = value; }
		public Label2 Duration { get => this.ResultValue; set => this.ResultValue = value; }
		public ComparableValue Average { get => this.LeftOption; set => this.LeftOption = value; }
		public ComparableValue Deviation { get => this.RightOption; set => this.RightOption = value; }
		public BindableList<Dimension> Limits => this.secondaryRanges;
		/// <summary>
		/// Maps to the base Tolerance member; BeginRun stores this value in the context.
		/// </summary>
		public TextValue Options => this.Tolerance;
		public string CodeText => this.StatusText;
		public bool IsPrimaryComplete
		{
			get
			{
				return this.context.isComplete;
			}
		}
		/// <summary>
		/// BeginRun calls this after filling the context, so session entries and slots are cleared
		/// at the start of every run. The slot values set here are what SelectedMarker, ActiveRange
		/// and SecondaryRange report until OnExecute replaces the secondary range.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.session.PrimaryRangeSlot.Handler = (Callback)ResourceLookup.GetFlag(79132);
			this.session.MarkerSlot.Handler = (Callback)ResourceLookup.GetFlag(79136);
			this.session.SecondaryRangeSlot.Handler = (Callback)ResourceLookup.GetFlag(79140);
			// Both the start index and the step come from the lookup, so the loop may visit every
			// entry or only some of them.
			int index = ResourceLookup.GetFlag(79144);
			while (index < this.session.Entries.Count)
			{
				this.session.Entries[index].Column = new CacheKey(ResourceLookup.GetNumber(79148), (CacheKey.BindingMode)ResourceLookup.GetFlag(79156));
				this.session.Entries[index].Range = new Dimension(ResourceLookup.GetNumber(79160), ResourceLookup.GetNumber(79168), (Dimension.ElementKind)ResourceLookup.GetFlag(79176));
				index += ResourceLookup.GetFlag(79180);
			}
			this.markerSlot.Value = new ChangeNotice(ResourceLookup.GetNumber(79184), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(79192));
			this.markerSlot.Handler = (Callback)ResourceLookup.GetFlag(79196);
			this.primaryRangeSlot.Value = new Dimension(ResourceLookup.GetNumber(79200), ResourceLookup.GetNumber(79208), (Dimension.ElementKind)ResourceLookup.GetFlag(79216));
			this.primaryRangeSlot.Handler = (Callback)ResourceLookup.GetFlag(79220);
			this.secondaryRangeSlot.Value = new Dimension(ResourceLookup.GetNumber(79224), ResourceLookup.GetNumber(79232), (Dimension.ElementKind)ResourceLookup.GetFlag(79240));
			this.secondaryRangeSlot.Handler = (Callback)ResourceLookup.GetFlag(79244);
		}
		/// <summary>
		/// The three lists get new BindableList wrappers around Items.Clone(). The copy keeps its
		/// own boxes and enabled values and takes over their values.
		/// </summary>
		public override StateSnapshot Clone(StateSnapshot source)
		{
			WorkflowRunner copy = PrimaryRegistry.Instance.Create(StringTable.GetString(56418)) as WorkflowRunner;
			// base.Clone copies the base step state first, and the field copies below then
			// overwrite the copy's defaults. Session entries, context and stepState are not
			// copied, so the copy keeps the empty session its own Initialize built.
			base.Clone(copy);
			copy.primaryColumnBox.Value = this.primaryColumnBox.Value;
			copy.secondParameterValue.Value = this.secondParameterValue.Value;
			copy.secondaryColumnBox.Value = this.secondaryColumnBox.Value;
			copy.firstParameterValue.Value = this.firstParameterValue.Value;
			copy.resultValueBox.Value = this.resultValueBox.Value;
			copy.leftOptionBox.Value = this.leftOptionBox.Value;
			copy.rightOptionBox.Value = this.rightOptionBox.Value;
			// Only Items is cloned; the annotation passed along is whatever this instance's list
			// returns.
			copy.PrimaryRanges = new BindableList<Dimension>(StringTable.GetString(64514), this.PrimaryRanges.Items.Clone(), this.PrimaryRanges.Annotation);
			copy.Markers = new BindableList<ChangeNotice>(StringTable.GetString(38616), this.Markers.Items.Clone(), this.Markers.Annotation);
			copy.SecondaryRanges = new BindableList<Dimension>(StringTable.GetString(72982), this.SecondaryRanges.Items.Clone(), this.SecondaryRanges.Annotation);
			copy.primaryEnabled.Value = this.primaryEnabled.Value;
			copy.secondaryEnabled.Value = this.secondaryEnabled.Value;
			return copy;
		}
		public override void ApplyPassState()
		{
			base.ApplyPassState();
		}
		public override void ApplyRunState()
		{
			base.ApplyRunState();
		}
		public override void ApplyIdleState()
		{
			base.ApplyIdleState();
			this.IsStarted = ResourceLookup.GetFlag(79248) != 0;
		}
		public bool IsRunning
		{
			get
			{
				return this.running;
			}
		}
		/// <summary>
		/// running is set only after BeginRun has filled the context and subscribed the handlers,
		/// so OnExecute sees a running step only once that setup is finished.
		/// </summary>
		public override bool Execute(Context events)
		{
			Holder141.Apply(this, events);
			base.Execute(events);
			this.BeginRun();
			this.running = ResourceLookup.GetFlag(79252) != 0;
			return ResourceLookup.GetFlag(79256) != 0;
		}
		/// <summary>
		/// Moves the step state through Fail and returns a looked-up result; stepState must already
		/// have been built by BeginRun.
		/// </summary>
		public override bool Evaluate()
		{
			this.stepState = this.stepState.Fail();
			return ResourceLookup.GetFlag(79260) != 0;
		}
		public override string Tag
		{
			get
			{
				// Reads from the context's copy of the session, not from session directly.
				return this.context.state.Value.ToString();
			}
		}
		public override string Summary
		{
			get
			{
				return this.context.state.Option.Describe();
			}
		}
		public string StateName
		{
			get
			{
				// stepState stays null until the first BeginRun, so this guard gives an empty name
				// before any run.
				if (this.stepState == null)
				{
					return "";
				}
				return this.stepState.Label;
			}
		}
		public bool IsActive
		{
			get
			{
				return this.context.active;
			}
		}
		/// <summary>
		/// Each of these methods applies one transition; BeginRun wires OnProgress to
		/// ResetRequested, OnChange to Completed, OnCancel to StateChanged and OnShutdown to the
		/// scheduler.
		/// </summary>
		public void MoveToFirstStep()
		{
			this.stepState = this.stepState.Accept();
		}
		public void RetryStep()
		{
			this.stepState = this.stepState.Fail();
		}
		public void OnProgress()
		{
			this.stepState = this.stepState.Advance();
		}
		public void OnChange()
		{
			this.stepState = this.stepState.Rewind();
		}
		public void OnShutdown()
		{
			this.stepState = this.stepState.Skip();
		}
		public void OnCancel()
		{
			this.stepState = this.stepState.Recover();
		}
		/// <summary>
		/// Runs once from the constructor. Entries is created before session is copied into
		/// context.state, so both copies point at the same list.
		/// </summary>
		private void Initialize()
		{
			this.syncRoot = new object();
			this.context = new WorkflowRunner.PipelineContext();
			this.session.Entries = new List<WorkflowRunner.SnapshotEntry>();
			this.session.PrimaryRangeSlot = this.primaryRangeSlot;
			this.session.MarkerSlot = this.markerSlot;
			this.session.SecondaryRangeSlot = this.secondaryRangeSlot;
			this.context.state = this.session;
			this.context.executeHandler = new WorkflowRunner.ExecuteCallback(this.OnExecute);
			this.context.events = ControlHost.GetInstance();
		}
		private void BeginRun()
		{
			// Entries is passed on at each run start; the context then takes a fresh copy of
			// session so it sees the slots and list as they are now.
			SingletonHolder0492.Apply(this.session.Entries);
			this.context.dataCallback = new WorkflowRunner.DataHandler(this.Log);
			this.context.state = this.session;
			this.context.environment = this.Settings;
			this.context.configuration = this.Editor;
			this.context.active = ResourceLookup.GetFlag(79264) != 0;
			this.context.options = this.Options;
			this.context.values[ResourceLookup.GetFlag(79268)] = base.StartPoint2;
			this.context.values[ResourceLookup.GetFlag(79272)] = base.EndPoint2;
			this.context.primaryValue = base.ReferencePoint;
			this.context.currentMarker = base.Demand;
			this.context.defaultOption = this.Unit;
			this.context.secondaryValue = this.StepTime;
			this.context.markers = this.markers;
			this.context.primaryRanges = this.primaryRanges;
			this.context.column = this.Settings.DefaultColumn;
			this.context.parameter = this.Settings.DefaultParameter;
			this.context.primaryColumn = this.primaryColumnBox.Value;
			this.context.secondParameter = this.secondParameterValue.Value;
			this.context.firstParameter = this.firstParameterValue.Value;
			this.context.secondaryColumn = this.secondaryColumnBox.Value;
			this.context.resultValue = this.resultValueBox.Value;
			this.context.leftOption = this.leftOptionBox.Value;
			this.context.rightOption = this.rightOptionBox.Value;
			this.context.fallbackOption = new ComparableValue(ResourceLookup.GetNumber(79276), (ComparableValue.DateStyle)ResourceLookup.GetFlag(79284));
			this.context.currentRange = this.secondaryRanges.Items.Current;
			this.context.isComplete = ResourceLookup.GetFlag(79288) != 0;
			this.context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(79292);
			// Reset runs after the context is filled and before the ExpressionState is built, so
			// the state starts from cleared entries and slots.
			this.Reset();
			this.stepState = new ExpressionState(this.context);
			// Removes handlers left subscribed by an earlier run, so each event holds at most one
			// subscription from this instance; removal with a new delegate works because delegates
			// with the same target and method compare equal.
			this.EndRun();
			Scheduler.Register(new Scheduler.ScheduleTask(this.OnShutdown));
			this.Host.ResetRequested += new ControlHost.ResetHandler(this.OnProgress);
			this.Host.Completed += new ControlHost.CompleteHandler(this.OnChange);
			this.Host.StateChanged += new ControlHost.StateChangedHandler(this.OnCancel);
			// The first transition runs only after all handlers are attached.
			this.stepState = this.stepState.Accept();
		}
		private void EndRun()
		{
			// Refreshes the context's marker from the base Demand before unsubscribing; OnExecute
			// also calls this method when it ends a run.
			this.context.currentMarker = base.Demand;
			this.Host.ResetRequested -= new ControlHost.ResetHandler(this.OnProgress);
			this.Host.Completed -= new ControlHost.CompleteHandler(this.OnChange);
			Scheduler.Unregister(new Scheduler.ScheduleTask(this.OnShutdown));
			this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.OnCancel);
		}
		private void OnExecute()
		{
			if (this.context.active)
			{
				// The running check and its update happen under syncRoot, so concurrent calls see
				// them together and only one of them takes this branch per run.
				lock (this.syncRoot)
				{
					if (this.running)
					{
						this.running = ResourceLookup.GetFlag(79300) != 0;
						this.Fail(this.context.lastError);
						this.EndRun();
						// A non-default error ends the run through the result object without
						// touching the status text or the secondary range.
						if (this.context.lastError != default(TestStep.ErrorType))
						{
							this.statusSlot.Handler = (Callback)ResourceLookup.GetFlag(79304);
							bool accepted = ResourceLookup.GetFlag(79308) != 0;
							// Two looked-up error codes lead to Abort after the result is set; any
							// other non-default error leads to Complete.
							if ((int)this.context.lastError == ResourceLookup.GetFlag(79312) || (int)this.context.lastError == ResourceLookup.GetFlag(79316))
							{
								InstanceHolder1402.Get(this).SetResult(ref accepted, this.ResultText);
								InstanceHolder1402.Get(this).Abort();
								return;
							}
							InstanceHolder1402.Get(this).SetResult(ref accepted, this.ResultText);
							InstanceHolder1402.Get(this).Complete();
							return;
						}
						this.statusSlot.Handler = (Callback)ResourceLookup.GetFlag(79320);
						// The lower bound comes from the lookup, and the upper bound keeps the
						// count below Keys.Length, so the index count minus the looked-up offset
						// stays inside the array for any non-negative offset; otherwise a fixed
						// fallback text is used.
						if (this.session.Entries.Count > ResourceLookup.GetFlag(79324) && this.session.Entries.Count < this.Keys.Length)
						{
							this.statusSlot.Value = this.Keys[this.session.Entries.Count - ResourceLookup.GetFlag(79328)];
						}
						else
						{
							this.statusSlot.Value = StringTable.GetString(12501);
						}
						// When there are enough entries, the range is taken from an entry counted
						// back from the end; otherwise it comes from a fixed looked-up index.
						if (this.session.Entries.Count >= ResourceLookup.GetFlag(79332))
						{
							this.secondaryRangeSlot.Value = this.context.state.Entries[this.session.Entries.Count - ResourceLookup.GetFlag(79336)].Range;
						}
						else
						{
							this.secondaryRangeSlot.Value = this.context.state.Entries[ResourceLookup.GetFlag(79340)].Range;
						}
						InstanceHolder1402.Get(this).Complete();
					}
				}
			}
			else
			{
				// When the context is not active, only a looked-up progress value is reported,
				// together with its string form.
				float progress = ResourceLookup.GetSingle(79344);
				InstanceHolder1402.Get(this).UpdateProgress(progress, progress.ToString());
			}
		}
	}
}
