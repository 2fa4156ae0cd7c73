/*
 * A test step that runs a channel session through a replaceable protocol state object. The
 * constructor builds the option and limit settings and then calls Initialize. Initialize creates
 * the shared SessionContext with default values and registers this class's close and data methods
 * as its callbacks. Execute calls StartSession, which refreshes the context from the step's
 * current settings, creates the first state from it, attaches scheduler and host handlers to the
 * forwarding methods, and issues a first connect. Each forwarding method replaces the current
 * state with the one its handler returns, and HandleClose ends the run under a lock and reports
 * the outcome.
 */
using System;
using System.Threading;

namespace App
{
	public sealed class ChannelClient : TestStep
	{
		/// <summary>
		/// Mutable context shared between this step and its protocol states; the step fills its
		/// fields and IdleState2 receives it in its constructor. The properties below expose the
		/// same fields under other names, so Device and Channel both return host, and Countdown
		/// reads and writes timeLimit.
		/// </summary>
		public sealed class SessionContext
		{
			public CloseHandler OnClose;

			public DataHandler OnData;

			public bool started;

			public Callback callback;

			public ControlHost host;

			public Label2 timeout;

			public Label2 timeLimit;

			public AppSettings settings;

			public EditorSnapshot snapshot;

			public TextValue textInfo;

			public Label2 referencePoint;

			public ChangeNotice demand;

			public ComparableValue primaryAxis;

			public ComparableValue secondaryAxis;

			public ChannelHolder holder;

			public TestStep.ErrorType ErrorType;

			public bool extraFlag;

			public bool loaded;

			/// <summary>
			/// The length comes from a looked-up count. StartSession writes two slots at looked-up
			/// indices, which must be below this length or the write throws
			/// IndexOutOfRangeException.
			/// </summary>
			public Label2[] points = new Label2[ResourceLookup.GetFlag(90136)];

			public string data = string.Empty;

			public ControlHost Device => host;
			public ControlHost Channel => host;
			public TestStep.ErrorType Error { get => ErrorType; set => ErrorType = value; }
			public AppSettings Configuration => settings;
			public EditorSnapshot Profile => snapshot;
			public Label2 Countdown { get => timeLimit; set => timeLimit = value; }
			public Label2 CountdownStart => timeout;
			public TextValue Mode => textInfo;
			public ChangeNotice Demand => demand;
			public Label2[] StartPoint => points;
			public Label2 ReferencePoint => referencePoint;
			public ChannelHolder Results => holder;

			public SessionContext()
			{
			}
		}

		private static string defaultName;

		private NamedValue<bool> optionSetting;

		private BindableList<ChangeNotice> limits;

		private ChannelHolder holder;

		private bool active;

		private SessionContext session;

		private ProtocolState state;

		/// <summary>
		/// Created in Initialize. HandleClose takes it so that checking and changing active happen
		/// as one step.
		/// </summary>
		private object syncRoot;

		public delegate void CloseHandler();

		public delegate void DataHandler(string Data);

		public struct ChannelHolder
		{
			public ValueHolder<ChangeNotice> entry;

			public ValueHolder<ChangeNotice> Current => entry;
		}

		public ChannelClient()
		{
			// Names and defaults come from the string and resource tables. Initialize must run
			// after this, because every session-backed property dereferences session.
			this.optionSetting = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(81600) != 0);
			this.limits = new BindableList<ChangeNotice>(StringTable.GetString(38616), new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetReal(81604), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(81612)), new ChangeNotice(ResourceLookup.GetReal(81616), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(81624))), new Anchor(ResourceLookup.GetReal(81628), (Anchor.AnnotationKind)ResourceLookup.GetFlag(81636)));
			this.Initialize();
		}

		public override string Label
		{
			get
			{
				return StringTable.GetString(56490);
			}
		}

		public override bool IsMandatory
		{
			get
			{
				return ResourceLookup.GetFlag(81396) != 0;
			}
		}

		public BindableList<ChangeNotice> Limits
		{
			get
			{
				return this.limits;
			}
			set
			{
				this.limits = value;
			}
		}

		public ChangeNotice Entry
		{
			get
			{
				return this.holder.entry.Value;
			}
			set
			{
				this.holder.entry.Value = value;
			}
		}

		public Callback EntryCallback
		{
			get
			{
				return this.holder.entry.Mode;
			}
			set
			{
				this.holder.entry.Mode = value;
			}
		}

		public ChannelHolder Holder
		{
			get
			{
				return this.holder;
			}
		}

		public string Data
		{
			get
			{
				return this.session.data;
			}
		}

		public bool IsLoaded
		{
			get
			{
				return this.session.loaded;
			}
		}

		public override bool Load(IRequestReader d, string e)
		{
			// The entry holder is loaded only when the base load succeeds. Otherwise the result is
			// a looked-up flag, not the base result; Save below follows the same pattern.
			if (base.Load(d, e))
			{
				return this.holder.entry.Load(d, e);
			}
			return ResourceLookup.GetFlag(81428) != 0;
		}

		public override bool Save(IRequestReader d, string e)
		{
			if (base.Save(d, e))
			{
				return this.holder.entry.Save(d, e);
			}
			return ResourceLookup.GetFlag(81432) != 0;
		}

		public override void Reset()
		{
			base.Reset();
			// Restores the entry's value and mode from looked-up defaults. StartSession calls this
			// method and then overwrites the value again.
			this.holder.entry.Value = new ChangeNotice(ResourceLookup.GetReal(81436), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(81444));
			this.holder.entry.Mode = (Callback)ResourceLookup.GetFlag(81448);
		}

		public override StateSnapshot Clone(StateSnapshot d)
		{
			// Builds a fresh instance through the registry under this step's label key and copies
			// the base state into it. It then gives the copy its own limit list over a cloned
			// cache while keeping the same Anchor.
			ChannelClient channelClient = PrimaryRegistry.Instance.Create(StringTable.GetString(56490)) as ChannelClient;
			StateSnapshot d2 = base.Clone(channelClient);
			channelClient.Limits = new BindableList<ChangeNotice>(StringTable.GetString(38616), this.Limits.Cache.Clone(), this.Limits.Anchor);
			return channelClient;
		}

		public override void ApplyPassState()
		{
			// Each state hook runs the base hook first and then sets IsLocked from its own lookup.
			base.ApplyPassState();
			this.IsLocked = ResourceLookup.GetFlag(81452) != 0;
		}

		public override void ApplyRunState()
		{
			base.ApplyRunState();
			this.IsLocked = ResourceLookup.GetFlag(81456) != 0;
		}

		public override void ApplyIdleState()
		{
			base.ApplyIdleState();
			this.IsLocked = ResourceLookup.GetFlag(81460) != 0;
			this.IsAborted = ResourceLookup.GetFlag(81464) != 0;
			this.IsStarted = ResourceLookup.GetFlag(81468) != 0;
			this.IsFinished = ResourceLookup.GetFlag(81472) != 0;
			this.IsPassed = ResourceLookup.GetFlag(81476) != 0;
		}

		public bool IsActive
		{
			get
			{
				return this.active;
			}
		}

		public override bool Execute(Context d)
		{
			// The session starts after the base step runs. The value returned is a looked-up flag.
			Holder141.Invoke(this, d);
			bool result = base.Execute(d);
			this.StartSession();
			this.active = ResourceLookup.GetFlag(81480) != 0;
			return ResourceLookup.GetFlag(81484) != 0;
		}

		public override string Tag
		{
			get
			{
				// Reads session.timeLimit, which StartSession replaces with StepTime.
				return this.session.timeLimit.ToString();
			}
		}

		public override bool IsRepeatable
		{
			get
			{
				return ResourceLookup.GetFlag(81488) != 0;
			}
		}

		public Label2 TimeLimit
		{
			get
			{
				return this.session.timeLimit;
			}
		}

		public override bool Evaluate()
		{
			// Forwards to the current state's HandleError through Disconnect.
			Disconnect();
			return ResourceLookup.GetFlag(81492) != 0;
		}

		public string StatusText
		{
			get
			{
				// state stays null until StartSession creates it, so this returns an empty string
				// before the first Execute.
				if (this.state != null)
				{
					return this.state.Title;
				}
				return "";
			}
		}

		public bool SessionStarted
		{
			get
			{
				return this.session.started;
			}
		}

		/// <summary>
		/// Each of these methods forwards one event to the current state and keeps the state it
		/// returns, which lets a state hand over to its successor. Note the pairing: Disconnect
		/// calls HandleError, OnClosed calls HandleTick, OnMessage calls HandleRetry, and OnError
		/// calls HandleTimeout. state is assigned only in StartSession.
		/// </summary>
		public void Connect()
		{
			this.state = this.state.HandleConnect();
		}

		public void Disconnect()
		{
			this.state = this.state.HandleError();
		}

		public void OnClosed()
		{
			this.state = this.state.HandleTick();
		}

		public void OnMessage()
		{
			this.state = this.state.HandleRetry();
		}

		public void Reset3()
		{
			this.state = this.state.HandleReset();
		}

		public void OnError()
		{
			this.state = this.state.HandleTimeout();
		}

		private void Initialize()
		{
			this.syncRoot = new object();
			this.holder = default(ChannelHolder);
			this.holder.entry = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
			this.holder.entry.Value = new ChangeNotice(ResourceLookup.GetReal(81496), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(81504));
			this.session = new SessionContext();
			this.session.OnClose = new CloseHandler(this.HandleClose);
			this.session.OnData = new DataHandler(this.Log);
			this.session.host = ControlHost.GetInstance();
			this.session.holder = this.holder;
			// primaryAxis is set from Unit here and again in StartSession, so the states see the
			// value current at execution.
			this.session.primaryAxis = this.Unit;
			this.session.timeout = new Label2(ResourceLookup.GetReal(81508), (Label2.TokenKind)ResourceLookup.GetFlag(81516));
			this.session.timeLimit = new Label2(ResourceLookup.GetReal(81520), (Label2.TokenKind)ResourceLookup.GetFlag(81528));
			this.session.textInfo = new TextValue(ResourceLookup.GetReal(81532), (TextValue.ModeKind)ResourceLookup.GetFlag(81540));
			this.session.loaded = ResourceLookup.GetFlag(81544) != 0;
		}

		/// <summary>
		/// Order matters here. Reset runs before the entry value is set again, so the entry ends
		/// with the value looked up here while keeping the Mode that Reset set. The state is
		/// created only after the context is filled, and HandleConnect runs last, after the
		/// scheduler task and host handlers are attached.
		/// </summary>
		private void StartSession()
		{
			this.session.settings = this.Settings;
			this.session.snapshot = this.Editor;
			this.session.started = ResourceLookup.GetFlag(81548) != 0;
			this.session.primaryAxis = this.Unit;
			this.session.timeout = this.StepTime;
			this.session.timeLimit = this.StepTime;
			this.session.textInfo = this.Tolerance;
			this.session.points[ResourceLookup.GetFlag(81552)] = this.StartPoint2;
			this.session.points[ResourceLookup.GetFlag(81556)] = this.EndPoint2;
			this.session.referencePoint = this.ReferencePoint;
			this.session.demand = this.Demand;
			this.session.settings = this.Settings;
			this.session.snapshot = this.Editor;
			this.Reset();
			this.holder.entry.Value = new ChangeNotice(ResourceLookup.GetReal(81560), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(81568));
			this.session.data = HostInfo2.DataFolder;
			this.session.loaded = ResourceLookup.GetFlag(81572) != 0;
			this.state = new IdleState2(this.session);
			Scheduler.Add(new Scheduler.ScheduleTask(this.OnMessage));
			this.Host.ResetRequested += new ControlHost.ResetHandler(this.OnClosed);
			this.Host.StateChanged += new ControlHost.StateChangedHandler(this.OnError);
			this.state = this.state.HandleConnect();
		}

		/// <summary>
		/// Removes the handlers that StartSession attached. New delegates over the same method and
		/// target compare equal, so removing them from an event detaches the earlier ones.
		/// </summary>
		private void Unsubscribe()
		{
			this.Host.ResetRequested -= new ControlHost.ResetHandler(this.OnClosed);
			Scheduler.Remove(new Scheduler.ScheduleTask(this.OnMessage));
			this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.OnError);
		}

		/// <summary>
		/// Until the session has started, this method only reports a looked-up progress value.
		/// Afterwards it does its work only while active is set: under the lock it stores a
		/// looked-up flag in active, fails the step with the context's error type, and detaches the
		/// events.
		/// </summary>
		private void HandleClose()
		{
			if (this.session.started)
			{
				object o = this.syncRoot;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(o, ref lockTaken);
					if (this.active)
					{
						this.active = ResourceLookup.GetFlag(81580) != 0;
						this.Fail(this.session.ErrorType);
						this.Unsubscribe();
						// With no error, the run is completed without a report. Otherwise the
						// result text is reported first; two looked-up error codes lead to Abort,
						// and all other codes lead to Complete.
						if (this.session.ErrorType != TestStep.ErrorType.None)
						{
							bool last_connection = ResourceLookup.GetFlag(81584) != 0;
							if ((int)this.session.ErrorType == ResourceLookup.GetFlag(81588) || (int)this.session.ErrorType == ResourceLookup.GetFlag(81592))
							{
								InstanceHolder1402.Invoke(this).Report(ref last_connection, this.ResultText);
								InstanceHolder1402.Invoke(this).Abort();
								// Returning inside try still runs finally, so the lock is released
								// on every path.
								return;
							}
							InstanceHolder1402.Invoke(this).Report(ref last_connection, this.ResultText);
							InstanceHolder1402.Invoke(this).Complete();
							return;
						}
						InstanceHolder1402.Invoke(this).Complete();
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(o);
					}
				}
				return;
			}
			// Reached only when the session never started. No lock is taken on this path.
			float c = ResourceLookup.GetSingle(81596);
			InstanceHolder1402.Invoke(this).SetProgress(c, Converter.Invoke(ref c));
		}
	}
}
