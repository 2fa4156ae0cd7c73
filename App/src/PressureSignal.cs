/*
 * Drives a pressure signal through a chain of StateBase2 objects. Start, Shutdown, Hold, Release
 * and Ramp each forward to the current state and keep whatever state it returns. One SignalState
 * is shared by every state and carries the bus, the evaluator callback, the PressureState and the
 * demand, baseline and maximum notices. Start calls Prepare, which rebuilds that context,
 * re-attaches the scheduler and host handlers that call Release, Hold and Ramp, and restarts from
 * IdleState3. OnEvaluate is the evaluator: it updates the status text and raises Changed or
 * Faulted.
 */
namespace App
{
	public sealed class PressureSignal
	{
		private ControlHost host;
		/// <summary>
		/// StateText picks an entry from this array by the index InstanceHolder128 returns for the
		/// current state.
		/// </summary>
		public string[] pages;
		private string statusText;
		/// <summary>
		/// IsBusy and IsRunning both return this flag, which Start and OnEvaluate set.
		/// </summary>
		private bool busy;
		private SignalState signalState;
		/// <summary>
		/// Every transition call replaces this with the state the call returns.
		/// </summary>
		private StateBase2 current;

		public PressureSignal()
		{
			host = ControlHost.GetInstance();
			// The array length and every slot index come from ResourceLookup, so an index at or
			// beyond the length throws IndexOutOfRangeException.
			string[] names = new string[ResourceLookup.GetFlag(10504)];
			names[ResourceLookup.GetFlag(10508)] = StringTable.GetString(8474);
			names[ResourceLookup.GetFlag(10512)] = StringTable.GetString(8491);
			names[ResourceLookup.GetFlag(10516)] = StringTable.GetString(8522);
			names[ResourceLookup.GetFlag(10520)] = StringTable.GetString(8563);
			names[ResourceLookup.GetFlag(10524)] = StringTable.GetString(8582);
			names[ResourceLookup.GetFlag(10528)] = StringTable.GetString(8603);
			names[ResourceLookup.GetFlag(10532)] = StringTable.GetString(8648);
			pages = names;
			// Initialize runs last, so current is already set when the constructor returns.
			Initialize();
		}

		public event FaultedHandler Faulted;
		public event ChangedHandler Changed;

		public ChangeNotice RailPressureDemand { get; set; }

		public ContentAlign Switch => signalState.Switch;

		public PressureState State => signalState.State;

		public string StatusText => statusText;

		public int ErrorNumber { set; get; }

		public string StateText => Converter2.Translate(pages[(int)InstanceHolder128.Invoke(signalState.State)]);

		public bool IsBusy => busy;

		public string StateName => current.Name;

		public bool IsEnabled => signalState.IsEnabled;

		public string ReportText => statusText;

		public bool IsRunning => busy;

		public PressureState Status => signalState.State;

		public ControlHost.LabelsPart Messages => host.Texts;

		public void Start()
		{
			// Prepare already installs a new IdleState3 and calls Start on it, so the call below
			// starts whichever state that first call returned, for example a StartingState.
			Prepare();
			busy = ResourceLookup.GetFlag(10428) != 0;
			current = current.Start();
		}

		public void Shutdown()
		{
			current = current.Shutdown();
		}

		public void Hold()
		{
			current = current.Hold();
		}

		public void Release()
		{
			current = current.Release();
		}

		public void Ramp()
		{
			current = current.Ramp();
		}

		private void Initialize()
		{
			signalState = new SignalState();
			// Binding Evaluator to OnEvaluate lets states call back into this object through the
			// shared context.
			signalState.Evaluator = new EvaluateCallback(OnEvaluate);
			signalState.Bus = ControlHost.GetInstance();
			signalState.Demand = new ChangeNotice(ResourceLookup.GetValue(10432), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(10440));
			signalState.Baseline = new ChangeNotice(ResourceLookup.GetValue(10444), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(10452));
			signalState.Switch = new ContentAlign(ResourceLookup.GetValue(10456), (ContentAlign.AlignKind)ResourceLookup.GetFlag(10464));
			current = new IdleState3(signalState);
		}

		private void Prepare()
		{
			signalState.IsEnabled = ResourceLookup.GetFlag(10468) != 0;
			signalState.StatusText = string.Empty;
			// The Demand and Baseline that Initialize set are replaced on every Prepare.
			signalState.Demand = InstanceHolder072.Invoke(this);
			signalState.Baseline = SingletonHolder093.Invoke();
			signalState.Maximum = new ChangeNotice(ResourceLookup.GetValue(10472), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(10480));
			signalState.Switch = new ContentAlign(ResourceLookup.GetValue(10484), (ContentAlign.AlignKind)ResourceLookup.GetFlag(10492));
			// Any handlers left from an earlier call are removed before these are added again;
			// OnEvaluate also calls Detach when enabled.
			Detach();
			Scheduler.Register(new Scheduler.ScheduleTask(Release));
			host.ResetRequested += new ControlHost.ResetHandler(Hold);
			host.StateChanged += new ControlHost.StateChangedHandler(Ramp);
			current = new IdleState3(signalState);
			current = current.Start();
		}

		/// <summary>
		/// A new delegate for the same method and target compares equal to the one Prepare added,
		/// which is how these lines name the handlers to remove.
		/// </summary>
		private void Detach()
		{
			host.ResetRequested -= new ControlHost.ResetHandler(Hold);
			Scheduler.Unregister(new Scheduler.ScheduleTask(Release));
			host.StateChanged -= new ControlHost.StateChangedHandler(Ramp);
		}

		private void OnEvaluate()
		{
			// Once this branch runs, no scheduler or host callback reaches the states until
			// Prepare attaches them again.
			if (signalState.IsEnabled)
			{
				Detach();
				if (signalState.State != PressureState.Inactive)
				{
					Holder079.Invoke(this, InstanceHolder128.Invoke(signalState.State));
					// StateText uses the same InstanceHolder128 index that was just passed to
					// Holder079.
					statusText = StateText;
				}
				else
				{
					Holder079.Invoke(this, ResourceLookup.GetFlag(10496));
					statusText = Converter2.Translate(StringTable.GetString(8449));
					// Events are raised only when at least one handler is attached.
					if (Changed != null)
					{
						SingletonHolder1362.Raise(Changed);
					}
				}
				busy = ResourceLookup.GetFlag(10500) != 0;
				if (Faulted != null)
				{
					InstanceHolder130.Raise(Faulted);
				}
			}
			else
			{
				// The context text is copied only when InstanceHolder1192 returns true for the two
				// strings.
				if (InstanceHolder1192.Invoke(statusText, signalState.StatusText))
				{
					statusText = signalState.StatusText;
				}
				if (Changed != null)
				{
					SingletonHolder1362.Raise(Changed);
				}
			}
		}

		/// <summary>
		/// Passed by reference to every state: states write State and StatusText here and read Bus
		/// and Evaluator.
		/// </summary>
		public sealed class SignalState
		{
			public EvaluateCallback Evaluator;
			public bool IsEnabled;
			public ControlHost Bus;
			public PressureState State;
			public ChangeNotice Demand;
			public ChangeNotice Baseline;
			public ChangeNotice Maximum;
			public ContentAlign Switch;
			public string StatusText;
		}

		public delegate void EvaluateCallback();

		public delegate void ChangedHandler();

		/// <summary>
		/// Inactive is the first member, so it is the value State holds in a new SignalState.
		/// </summary>
		public enum PressureState
		{
			Inactive,
			Starting,
			Ramping,
			Holding,
			Settling,
			Faults,
			Stopped,
		}

		public delegate void FaultedHandler();
	}
}
