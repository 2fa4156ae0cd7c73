/*
 * SlotController is a test step that keeps location lists, waypoint lists and paired cell slots,
 * and runs them through a shared SessionState object. The constructor sizes the arrays from
 * lookups, and Initialize then fills chosen entries and wires the session's callbacks. Execute
 * copies the step's settings into the session, subscribes three handlers to the scheduler and host
 * events, and starts a NodeState machine; each handler replaces nodeState with the state its
 * transition returns. When the session calls back through Refresh, OnRefresh finishes the step
 * under a lock and then prompts, continues or stops the sequence according to the session error.
 */
using System;

namespace App
{
	public sealed class SlotController : TestStep
	{
		/// <summary>
		/// The arrays must be allocated here before Initialize runs, because Initialize writes into
		/// them at looked-up indices; an index at or above a looked-up length would throw
		/// IndexOutOfRangeException.
		/// </summary>
		public SlotController()
		{
			this.firstOption = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(84608) != 0);
			this.secondOption = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(84612) != 0);
			this.locationLists = new BindableList<Location>[ResourceLookup.GetFlag(84616)];
			this.waypointLists = new BindableList<Waypoint>[ResourceLookup.GetFlag(84620)];
			this.cellSlots = new SlotController.CellSlot[ResourceLookup.GetFlag(84624)];
			this.Initialize();
		}

		public override string Label
		{
			get
			{
				return StringTable.GetString(25146);
			}
		}

		public override bool IsMandatory
		{
			get
			{
				return ResourceLookup.GetFlag(84068) != 0;
			}
		}

		public override bool IsLoggable
		{
			get
			{
				return ResourceLookup.GetFlag(84072) != 0;
			}
		}

		public BindableList<Location>[] Locations
		{
			get
			{
				return this.locationLists;
			}
			set
			{
				this.locationLists = value;
			}
		}

		public BindableList<Waypoint>[] Waypoints
		{
			get
			{
				return this.waypointLists;
			}
			set
			{
				this.waypointLists = value;
			}
		}

		/// <summary>
		/// Slots and CellSlots return the same array. session.Cells keeps the array assigned in
		/// Initialize, so replacing it through the CellSlots setter does not change what the
		/// session sees.
		/// </summary>
		public SlotController.CellSlot[] Slots
		{
			get
			{
				return this.cellSlots;
			}
		}

		public SlotController.CellSlot[] CellSlots
		{
			get
			{
				return this.cellSlots;
			}
			set
			{
				this.cellSlots = value;
			}
		}

		public override void Reset()
		{
			base.Reset();
			// Loop bounds and step all come from lookups. Each visited slot must already have Left
			// and Right holders, because only their Value and Status are overwritten here.
			for (int i = ResourceLookup.GetFlag(84172); i < ResourceLookup.GetFlag(84212); i += ResourceLookup.GetFlag(84208))
			{
				// CellSlot is a struct, so the ref local aliases the array element itself rather
				// than a copy of it.
				ref SlotController.CellSlot slot = ref this.cellSlots[i];
				slot.Left.Value = new Location(ResourceLookup.GetValue(84176), (Location.Unit)ResourceLookup.GetFlag(84184));
				slot.Left.Status = (Callback)ResourceLookup.GetFlag(84188);
				slot.Right.Value = new Waypoint(ResourceLookup.GetValue(84192), (Waypoint.Unit)ResourceLookup.GetFlag(84200));
				slot.Right.Status = (Callback)ResourceLookup.GetFlag(84204);
			}
		}

		public override bool CopyFrom(StateSnapshot d)
		{
			// The as cast yields null when d is not a SessionState2, and the next line then throws
			// NullReferenceException, so callers must pass that type.
			SessionState2 source = d as SessionState2;
			this.locationLists[ResourceLookup.GetFlag(84216)] = source.Locations;
			this.waypointLists[ResourceLookup.GetFlag(84220)] = source.Waypoints;
			// Reset runs after the lists are swapped in and before the base copy, so the slots are
			// restored to defaults whatever the source held.
			this.Reset();
			return base.CopyFrom(d);
		}

		public override StateSnapshot Clone(StateSnapshot d)
		{
			// The copy is created through the registry under the same string that Label returns,
			// and the d argument is not used.
			SlotController copy = PrimaryRegistry.Instance.Create(StringTable.GetString(25146)) as SlotController;
			StateSnapshot baseResult = base.Clone(copy);
			for (int i = ResourceLookup.GetFlag(84224); i < ResourceLookup.GetFlag(84232); i += ResourceLookup.GetFlag(84228))
			{
				// Bounds are cloned so the two steps do not share them, while Anchor is assigned
				// directly. Both arrays must hold entries at every index the loop visits.
				copy.locationLists[i].Bounds = this.locationLists[i].Bounds.Clone();
				copy.locationLists[i].Anchor = this.locationLists[i].Anchor;
				copy.waypointLists[i].Bounds = this.waypointLists[i].Bounds.Clone();
				copy.waypointLists[i].Anchor = this.waypointLists[i].Anchor;
			}
			// ResetDefaults runs on the copy last, so its flags, points, demand and tolerance end
			// up as the lookup defaults, and its StepTime is raised to the floor if it is lower.
			copy.ResetDefaults();
			return copy;
		}

		public override void ApplyPassState()
		{
			base.ApplyPassState();
		}

		public override void ApplyRunState()
		{
			base.ApplyRunState();
			// These flags are set after base.ApplyRunState, so they override anything the base
			// assigned to them.
			this.IsStarted = (ResourceLookup.GetFlag(84236) != 0);
			this.IsFinished = (ResourceLookup.GetFlag(84240) != 0);
			this.IsPassed = (ResourceLookup.GetFlag(84244) != 0);
		}

		public override void ApplyIdleState()
		{
			base.ApplyIdleState();
		}

		public bool IsRunning
		{
			get
			{
				return this.isRunning;
			}
		}

		public override bool Execute(Context d)
		{
			// The order is fixed: the Holder141 call, then the base step, then session setup.
			// isRunning is set only after PrepareSession has subscribed the handlers.
			Holder141.Invoke(this, d);
			base.Execute(d);
			this.PrepareSession();
			this.isRunning = (ResourceLookup.GetFlag(84248) != 0);
			return ResourceLookup.GetFlag(84252) != 0;
		}

		public override string Tag
		{
			get
			{
				return this.session.Summary.ToString();
			}
		}

		public override string Summary
		{
			get
			{
				return this.session.Detail.Format();
			}
		}

		public override bool Evaluate()
		{
			// This drives the state machine through its Fail transition. nodeState is assigned
			// only in PrepareSession, so calling Evaluate before Execute throws
			// NullReferenceException.
			this.Reset2();
			return ResourceLookup.GetFlag(84256) != 0;
		}

		public string StateName
		{
			get
			{
				return this.nodeState.GetDisplayText();
			}
		}

		public bool IsConnected
		{
			get
			{
				return this.session.IsConnected;
			}
		}

		public void Open()
		{
			// Each transition method returns the next state, which replaces the current one. All
			// five handlers need nodeState to be set first.
			this.nodeState = this.nodeState.Resolve();
		}

		public void Reset2()
		{
			this.nodeState = this.nodeState.Fail();
		}

		public void HandleTick()
		{
			this.nodeState = this.nodeState.Forward();
		}

		public void HandleAction()
		{
			this.nodeState = this.nodeState.Backward();
		}

		public void HandleNotice()
		{
			this.nodeState = this.nodeState.Recover();
		}

		private void Initialize()
		{
			// syncRoot is created first because OnRefresh locks on it.
			this.syncRoot = LockFactory.Invoke();
			ref SlotController.CellSlot firstSlot = ref this.cellSlots[ResourceLookup.GetFlag(84260)];
			// Slot holders and list entries with the same string key share a label, for example
			// this slot and the first location list.
			firstSlot.Left = new ValueHolder<Location>(StringTable.GetString(64399));
			ref SlotController.CellSlot secondSlot = ref this.cellSlots[ResourceLookup.GetFlag(84264)];
			secondSlot.Right = new ValueHolder<Waypoint>(StringTable.GetString(64420));
			ref SlotController.CellSlot thirdSlot = ref this.cellSlots[ResourceLookup.GetFlag(84268)];
			thirdSlot.Left = new ValueHolder<Location>(StringTable.GetString(78003), new Location(ResourceLookup.GetValue(84272), (Location.Unit)ResourceLookup.GetFlag(84280)), ResourceLookup.GetFlag(84284) != 0);
			ref SlotController.CellSlot fourthSlot = ref this.cellSlots[ResourceLookup.GetFlag(84288)];
			fourthSlot.Right = new ValueHolder<Waypoint>(StringTable.GetString(78026), new Waypoint(ResourceLookup.GetValue(84292), (Waypoint.Unit)ResourceLookup.GetFlag(84300)), ResourceLookup.GetFlag(84304) != 0);
			this.locationLists[ResourceLookup.GetFlag(84308)] = new BindableList<Location>(StringTable.GetString(64399), new ItemCache<Location>(new Location(ResourceLookup.GetValue(84312), (Location.Unit)ResourceLookup.GetFlag(84320)), new Location(ResourceLookup.GetValue(84324), (Location.Unit)ResourceLookup.GetFlag(84332))), new Anchor(ResourceLookup.GetValue(84336), (Anchor.AnnotationKind)ResourceLookup.GetFlag(84344)));
			this.locationLists[ResourceLookup.GetFlag(84348)] = new BindableList<Location>(StringTable.GetString(78003), new ItemCache<Location>(new Location(ResourceLookup.GetValue(84352), (Location.Unit)ResourceLookup.GetFlag(84360)), new Location(ResourceLookup.GetValue(84364), (Location.Unit)ResourceLookup.GetFlag(84372))), new Anchor(ResourceLookup.GetValue(84376), (Anchor.AnnotationKind)ResourceLookup.GetFlag(84384)), ResourceLookup.GetFlag(84388) != 0);
			this.waypointLists[ResourceLookup.GetFlag(84392)] = new BindableList<Waypoint>(StringTable.GetString(64420), new ItemCache<Waypoint>(new Waypoint(ResourceLookup.GetValue(84396), (Waypoint.Unit)ResourceLookup.GetFlag(84404)), new Waypoint(ResourceLookup.GetValue(84408), (Waypoint.Unit)ResourceLookup.GetFlag(84416))), new Anchor(ResourceLookup.GetValue(84420), (Anchor.AnnotationKind)ResourceLookup.GetFlag(84428)));
			this.waypointLists[ResourceLookup.GetFlag(84432)] = new BindableList<Waypoint>(StringTable.GetString(78026), new ItemCache<Waypoint>(new Waypoint(ResourceLookup.GetValue(84436), (Waypoint.Unit)ResourceLookup.GetFlag(84444)), new Waypoint(ResourceLookup.GetValue(84448), (Waypoint.Unit)ResourceLookup.GetFlag(84456))), new Anchor(ResourceLookup.GetValue(84460), (Anchor.AnnotationKind)ResourceLookup.GetFlag(84468)), ResourceLookup.GetFlag(84472) != 0);
			this.session = new SlotController.SessionState();
			// Through these delegates, the session reports completion back to OnRefresh and sends
			// text to Log.
			this.session.Refresh = new SlotController.RefreshHandler(this.OnRefresh);
			this.session.Events = ControlHost.GetInstance();
			this.session.Cells = this.cellSlots;
			this.session.Message = new SlotController.MessageHandler(this.Log);
			this.ResetDefaults();
		}

		private void ResetDefaults()
		{
			this.IsFinished = (ResourceLookup.GetFlag(84476) != 0);
			this.IsStarted = (ResourceLookup.GetFlag(84480) != 0);
			this.IsPassed = (ResourceLookup.GetFlag(84484) != 0);
			this.StartPoint2 = new Label2(ResourceLookup.GetValue(84488), (Label2.TokenKind)ResourceLookup.GetFlag(84496));
			this.EndPoint2 = new Label2(ResourceLookup.GetValue(84500), (Label2.TokenKind)ResourceLookup.GetFlag(84508));
			this.ReferencePoint = new Label2(ResourceLookup.GetValue(84512), (Label2.TokenKind)ResourceLookup.GetFlag(84520));
			this.Demand = new ChangeNotice(ResourceLookup.GetValue(84524), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(84532));
			Label2 limitTime = new Label2(ResourceLookup.GetValue(84536), (Label2.TokenKind)ResourceLookup.GetFlag(84544));
			// This clamps StepTime to a floor. A value below limitTime becomes limitTime, and any
			// other value is kept.
			if (Label2.IsBelow(this.StepTime, limitTime))
			{
				this.StepTime = limitTime;
			}
			this.Tolerance = new TextValue(ResourceLookup.GetValue(84548), (TextValue.ModeKind)ResourceLookup.GetFlag(84556));
			// ApplyIdleState runs last so the idle state is applied after all defaults are set.
			this.ApplyIdleState();
		}

		private void PrepareSession()
		{
			// Options at first shares the step's Settings object.
			this.session.Options = this.Settings;
			this.session.Tags = this.Editor;
			this.session.IsConnected = (ResourceLookup.GetFlag(84560) != 0);
			this.session.Timer = this.Unit;
			this.session.Current = this.StepTime;
			this.session.Limit = this.Tolerance;
			this.session.Markers[ResourceLookup.GetFlag(84564)] = this.StartPoint2;
			this.session.Markers[ResourceLookup.GetFlag(84568)] = this.EndPoint2;
			this.session.Extra = this.ReferencePoint;
			this.session.Layout = this.Demand;
			// When CloneSettings is false, the session gets its own copy with an overridden
			// Precision, so the step's Settings stay unchanged.
			if (!this.CloneSettings)
			{
				this.session.Options = this.Settings.Clone();
				this.session.Options.Precision = new DecimalBinding(ResourceLookup.GetValue(84572), (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(84580));
			}
			// Slots are reset before the handlers subscribe and before the state machine starts.
			this.Reset();
			Scheduler.Register(new Scheduler.ScheduleTask(this.HandleAction));
			this.Host.ResetRequested += new ControlHost.ResetHandler(this.HandleTick);
			this.Host.StateChanged += new ControlHost.StateChangedHandler(this.HandleNotice);
			// A fresh ResolveState2 is built over the session and resolved at once, which makes
			// nodeState usable by the handlers.
			this.nodeState = new ResolveState2(this.session);
			this.nodeState = this.nodeState.Resolve();
		}

		private void Unsubscribe()
		{
			// C# event removal matches a delegate with the same target and method, so this removes
			// the handlers PrepareSession added to the host.
			this.Host.ResetRequested -= new ControlHost.ResetHandler(this.HandleTick);
			Scheduler.Unregister(new Scheduler.ScheduleTask(this.HandleAction));
			this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.HandleNotice);
		}

		private void OnRefresh()
		{
			if (this.session.IsConnected)
			{
				// The lock is released in finally only when the acquire call has set lockTaken, so
				// an acquire that fails releases nothing.
				object lockObject = this.syncRoot;
				bool lockTaken = ResourceLookup.GetFlag(84584) != 0;
				try
				{
					Holder092.Invoke(lockObject, ref lockTaken);
					// Checking and clearing isRunning under the lock means only the first refresh
					// that finds the step running fails it, unsubscribes and ends the sequence.
					if (this.isRunning)
					{
						this.isRunning = (ResourceLookup.GetFlag(84588) != 0);
						this.Fail(this.session.Error);
						this.Unsubscribe();
						if (this.session.Error != TestStep.ErrorType.ErrorOk)
						{
							bool confirmed = ResourceLookup.GetFlag(84592) != 0;
							// Errors matching either looked-up code prompt the user and then
							// continue the sequence. Other non-OK errors prompt and then stop it,
							// and ErrorOk stops it without a prompt.
							if ((int)this.session.Error == ResourceLookup.GetFlag(84596) || (int)this.session.Error == ResourceLookup.GetFlag(84600))
							{
								InstanceHolder1402.Invoke(this).PromptResult(ref confirmed, this.ResultText);
								InstanceHolder1402.Invoke(this).ContinueSequence();
							}
							else
							{
								InstanceHolder1402.Invoke(this).PromptResult(ref confirmed, this.ResultText);
								InstanceHolder1402.Invoke(this).StopSequence();
							}
						}
						else
						{
							InstanceHolder1402.Invoke(this).StopSequence();
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						InstanceHolder0552.Invoke(lockObject);
					}
				}
			}
			else
			{
				// When the session is not connected, progress is reported instead, with a
				// looked-up value and its converted form.
				float value = ResourceLookup.GetSingle(84604);
				InstanceHolder1402.Invoke(this).ReportProgress(value, Converter.Invoke(ref value));
			}
		}

		private NamedValue<bool> firstOption;

		private NamedValue<bool> secondOption;

		private BindableList<Location>[] locationLists;

		private BindableList<Waypoint>[] waypointLists;

		private SlotController.CellSlot[] cellSlots;

		private bool isRunning;

		private SlotController.SessionState session;

		private NodeState nodeState;

		private object syncRoot;

		/// <summary>
		/// This is a mutable bag shared between the step and its node states. Its field values come
		/// from PrepareSession, Initialize and the state code.
		/// </summary>
		public sealed class SessionState
		{
			public SlotController.RefreshHandler Refresh;

			public SlotController.MessageHandler Message;

			public bool IsConnected;

			public Callback Kind;

			public ControlHost Events;

			public Label2 Current;

			public Label2 Summary;

			public EditorSnapshot Tags;

			public TextValue Limit;

			public Label2 Extra;

			public ChangeNotice Layout;

			public ComparableValue Timer;

			public ComparableValue Detail;

			public SlotController.CellSlot[] Cells;

			public TestStep.ErrorType Error;

			public ChoiceItem Pending;

			public AppSettings Options = new AppSettings();

			/// <summary>
			/// The length comes from a lookup, and PrepareSession writes two looked-up indices,
			/// which must fall inside it.
			/// </summary>
			public Label2[] Markers = new Label2[ResourceLookup.GetFlag(90140)];
		}

		public delegate void RefreshHandler();

		/// <summary>
		/// Primary and Reading are both read-only views of Left, and Secondary is a view of Right.
		/// </summary>
		public struct CellSlot
		{
			public ValueHolder<Location> Left;

			public ValueHolder<Waypoint> Right;

			public ValueHolder<Location> Primary => Left;

			public ValueHolder<Location> Reading => Left;

			public ValueHolder<Waypoint> Secondary => Right;
		}

		public delegate void MessageHandler(string Data);
	}
}
