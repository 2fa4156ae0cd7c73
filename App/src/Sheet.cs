/*
 * Implements a test step that keeps per-entry cells and linked value pairs in arrays sized by
 * count, and drives a run through a ControlHost and a chain of state objects. Resize or Clone
 * build the arrays, Load and Save move the link values to and from indexed paths, and Reset
 * refills them. Execute calls Start, which copies the arrays and factors into a shared SheetState,
 * wires the host and scheduler callbacks to the navigation methods, and enters a StartState7. When
 * the shared state signals a change, OnChanged reports the error under a lock and unsubscribes
 * those callbacks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace App
{
	#pragma warning disable 108, 114
	
	public sealed class Sheet : TestStep
	{
		/// <summary>
		/// cells, links and count are kept the same length by Resize and Clone; Load, Save and
		/// Reset index links up to count and rely on that.
		/// </summary>
		private Sheet.Cell[] cells;
		private int count;
		private double primaryFactor;
		private double secondaryFactor;
		private Sheet.Link[] links;
		private NamedValue<bool> flagSetting;
		private ValueHolder<ChangeNotice> firstHolder;
		private ValueHolder<ChangeNotice> secondHolder;
		/// <summary>
		/// One SheetState object is shared with the state objects created in Start and holds the
		/// run data they read and write.
		/// </summary>
		private Sheet.SheetState state;
		/// <summary>
		/// Stays null until Start creates a StartState7, so the Go methods and Evaluate must not
		/// run before Execute.
		/// </summary>
		private ParserState3 currentState;
		private object syncRoot;

		public Sheet()
		{
			count = ResourceLookup.GetFlag(83076);
			flagSetting = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(83080) != 0);
			firstHolder = new ValueHolder<ChangeNotice>(StringTable.GetString(46563));
			secondHolder = new ValueHolder<ChangeNotice>(StringTable.GetString(46563));
			// Resize must run before InitializeState, because InitializeState stores the cells
			// array that Resize just created into state.Cells.
			Resize(ResourceLookup.GetFlag(83084));
			InitializeState();
		}
        
        public override string Label
        {
             get
             {
            
                return StringTable.GetString(56481);
            }
        }
        
        public override bool IsMandatory
        {
             get
             {
            
                return ResourceLookup.GetFlag(82716) != 0;
            }
        }
        
        public override bool IsLoggable
        {
             get
             {
            
                return ResourceLookup.GetFlag(82720) != 0;
            }
        }
        
        public override bool IsVisible
        {
             get
             {
            
                return ResourceLookup.GetFlag(82724) != 0;
            }
        }
        
        public Sheet.Cell[] Cells
        {
            get
            {
			    return cells;
            }
		}
        public int Count
        {
            get
            {
			    return count;
            }
		}
        public double PrimaryFactor
        {
            get
            {
			    return primaryFactor;
            }
            set
            {
			    primaryFactor = value;
            }
		}
        public double SecondaryFactor
        {
            get
            {
			    return secondaryFactor;
            }
            set
            {
			    secondaryFactor = value;
            }
		}
        public Sheet.Link[] Links
        {
            get
            {
			    return links;
            }
		}
        public ChangeNotice FirstValue
        {
            get
            {
			    return firstHolder.Value;
            }
            set
            {
			    firstHolder.Value = value;
            }
		}
        public Callback FirstHandler
        {
            get
            {
			    return firstHolder.Handler;
            }
            set
            {
			    firstHolder.Handler = value;
            }
		}
        public ChangeNotice SecondValue
        {
            get
            {
			    return secondHolder.Value;
            }
            set
            {
			    secondHolder.Value = value;
            }
		}
        public Callback SecondHandler
        {
            get
            {
			    return secondHolder.Handler;
            }
            set
            {
			    secondHolder.Handler = value;
            }
		}
		/// <summary>
		/// Replaces both holders of each link with new named holders and fills them from the same
		/// indexed path under basePath. The result is a looked-up flag, not the outcome of the
		/// reads.
		/// </summary>
		public override bool Load(IRequestReader reader, string path)
        {
            
			base.Load(reader, path);
			string basePath = PathUtil.Combine(path, StringTable.GetString(76165));
			{
				string itemPath;
                int index = ResourceLookup.GetFlag(82836);
				// The loop start, step and offset all come from ResourceLookup; only the bound,
				// count, is fixed by the code.
				for (; index < count; index += ResourceLookup.GetFlag(82844))
				{
					itemPath = PathUtil.CombineIndexed(basePath, StringTable.GetString(70336), index + ResourceLookup.GetFlag(82840));
					// Link is a struct, so a ref local is needed to set First on the array element
					// itself rather than on a copy.
					ref Sheet.Link link = ref links[index];
					link.First = new ValueHolder<ChangeNotice>(StringTable.GetString(76230));
					bool firstRead = links[index].First.Read(reader, itemPath);
					links[index].Second = new ValueHolder<ChangeNotice>(StringTable.GetString(76261));
					bool secondRead = links[index].Second.Read(reader, itemPath);
				}
			}
			return ResourceLookup.GetFlag(82848) != 0;
		}
		 
		/// <summary>
		/// Writes First then Second of every link to the same indexed path. It needs holders
		/// already created by Resize, Load or Clone.
		/// </summary>
		public override bool Save(IRequestReader reader, string path)
        {
            
			bool baseResult = base.Save(reader, path);
			string basePath = PathUtil.Combine(path, StringTable.GetString(76165));
			{
				string itemPath;
				int index = ResourceLookup.GetFlag(82852);
				for (; index < count; index += ResourceLookup.GetFlag(82860))
				{
					itemPath = PathUtil.CombineIndexed(basePath, StringTable.GetString(70336), index + ResourceLookup.GetFlag(82856));
					bool firstWritten = links[index].First.Write(reader, itemPath);
					bool secondWritten = links[index].Second.Write(reader, itemPath);
				}
			}
			return ResourceLookup.GetFlag(82864) != 0;
		}
		
		/// <summary>
		/// Overwrites each link's values and handlers with looked-up defaults; Start calls this
		/// after filling the shared state.
		/// </summary>
		public override void Reset()
        {
            
			base.Reset();
			
            for (int index = ResourceLookup.GetFlag(82868); index < count; index += ResourceLookup.GetFlag(82904))
			{
				links[index].First.Value = new ChangeNotice(ResourceLookup.GetDouble(82872), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82880));
				links[index].First.Handler = (Callback)ResourceLookup.GetFlag(82884);
				links[index].Second.Value = new ChangeNotice(ResourceLookup.GetDouble(82888), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82896));
				links[index].Second.Handler = (Callback)ResourceLookup.GetFlag(82900);
			}
		}
		public override StateSnapshot Clone(StateSnapshot item)
        {
            
			return Clone(item, count);
		}
		
        /// <summary>
        /// Builds a new Sheet of the given size through the registry and creates new lists, notices
        /// and holders from this sheet's entries. Handlers are shared, and the state and scalar
        /// settings are copied across at the end.
        /// </summary>
        public StateSnapshot Clone(StateSnapshot item, int size)
        {
            
			Sheet copy = PrimaryRegistry.Instance.Create(StringTable.GetString(56481)) as Sheet;
			StateSnapshot firstCopy = base.Clone(copy);
			copy.count = size;
			copy.cells = new Sheet.Cell[size];
			copy.links = new Sheet.Link[size];
			{
				int index = ResourceLookup.GetFlag(82908);
				// source walks this sheet's entries while index walks the copy's, so the two can
				// diverge when size differs from count.
				int source = ResourceLookup.GetFlag(82912);
				for (; index < size; index += ResourceLookup.GetFlag(82948))
				{
					copy.cells[index] = default(Sheet.Cell);
					ref Sheet.Cell firstCell = ref copy.cells[index];
					// Items.Clone() gives the copy its own item collection; the options object is
					// passed as is.
					firstCell.FirstList = new BindableList<ChangeNotice>(StringTable.GetString(46563), cells[source].FirstList.Items.Clone(), cells[source].FirstList.Options);
					ref Sheet.Cell secondCell = ref copy.cells[index];
					secondCell.SecondList = new BindableList<ChangeNotice>(StringTable.GetString(76205), cells[source].SecondList.Items.Clone(), cells[source].SecondList.Options);
					ref Sheet.Cell valueCell = ref copy.cells[index];
					valueCell.Value = new ChangeNotice(cells[source].Value.ValueIn((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82916)), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82920));
					copy.links[index] = default(Sheet.Link);
					ref Sheet.Link link = ref copy.links[index];
					link.First = new ValueHolder<ChangeNotice>(StringTable.GetString(76230));
					copy.links[index].First.Value = new ChangeNotice(links[source].First.Value.ValueIn((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82924)), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82928));
					// The same handler delegate is assigned, so both sheets invoke the same
					// callbacks.
					copy.links[index].First.Handler = links[source].First.Handler;
					copy.links[index].Second = new ValueHolder<ChangeNotice>(StringTable.GetString(76261));
					copy.links[index].Second.Value = new ChangeNotice(links[source].Second.Value.ValueIn((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82932)), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82936));
					copy.links[index].Second.Handler = links[source].Second.Handler;
					// source only advances while source plus a looked-up offset stays below count.
					// Once that test fails it stops, and every later entry of a larger copy
					// repeats the same source entry.
					if (source + ResourceLookup.GetFlag(82940) < count)
					{
						source += ResourceLookup.GetFlag(82944);
					}
				}
			}
			// The copy gets its own lock object and SheetState pointing at its new cells, and then
			// its sequence is overwritten with a looked-up value.
			copy.InitializeState();
			copy.state.Sequence = ResourceLookup.GetFlag(82952);
			StateSnapshot secondCopy = base.Clone(copy);
			copy.StartPoint2 = StartPoint2;
			copy.Tolerance = Tolerance;
			copy.primaryFactor = primaryFactor;
			copy.secondaryFactor = secondaryFactor;
			copy.IndexLocked = IndexLocked;
			return copy;
		}
		
		public override void ApplyPassState()
        {
            
			base.ApplyPassState();
			IsFinished = ResourceLookup.GetFlag(82956) != 0;
			IsPassed = ResourceLookup.GetFlag(82960) != 0;
		}
		
		public override void ApplyRunState()
        {
            
			base.ApplyRunState();
			IsFinished = ResourceLookup.GetFlag(82964) != 0;
			IsPassed = ResourceLookup.GetFlag(82968) != 0;
		}
		
		public override void ApplyIdleState()
        {
            
			base.ApplyIdleState();
			IsStarted = ResourceLookup.GetFlag(82972) != 0;
		}
		
		/// <summary>
		/// Discards any existing arrays and rebuilds both at the new size with fresh lists, a
		/// rounded default value and empty holders. state.Cells still refers to the old array until
		/// Start reassigns it.
		/// </summary>
		public void Resize(int size)
		{
			count = size;
			cells = new Sheet.Cell[count];
			links = new Sheet.Link[count];
			{
				int index = ResourceLookup.GetFlag(82976);
				for (; index < count; index += ResourceLookup.GetFlag(82996))
				{
					cells[index] = default(Sheet.Cell);
					cells[index].FirstList = new BindableList<ChangeNotice>(StringTable.GetString(46563));
					cells[index].SecondList = new BindableList<ChangeNotice>(StringTable.GetString(76205));
					// Cell is a struct; writing Value through a ref local updates the array
					// element in place.
					ref Sheet.Cell cell = ref cells[index];
					cell.Value = new ChangeNotice(ResourceLookup.GetDouble(82980), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(82988)).Round(ResourceLookup.GetFlag(82992));
					links[index] = default(Sheet.Link);
					ref Sheet.Link link = ref links[index];
					link.First = new ValueHolder<ChangeNotice>(StringTable.GetString(76230));
					links[index].Second = new ValueHolder<ChangeNotice>(StringTable.GetString(76261));
				}
			}
		}
		private bool awaitingResult = false;
        public bool IsAwaitingResult
        {
            get
            {
			    return awaitingResult;
            }
		}
		/// <summary>
		/// Runs Holder141 on this step, then the base execution, then Start. awaitingResult is set
		/// only after Start returns, so an OnChanged during Start sees the earlier value.
		/// </summary>
		public override bool Execute(Context context)
        {
            
			Holder141.Invoke(this, context);
			bool baseResult = base.Execute(context);
			Start();
			awaitingResult = ResourceLookup.GetFlag(83000) != 0;
			return ResourceLookup.GetFlag(83004) != 0;
		}
		/// <summary>
		/// Moves the current state through its Fail transition and returns a looked-up flag.
		/// </summary>
		public override bool Evaluate()
        {
            
			currentState = currentState.Fail();
			return ResourceLookup.GetFlag(83008) != 0;
		}
        public override string Tag
        {
             get
             {
            
                return state.StepTimer.ToString();
            }
        }
        
        public override string Summary
        {
             get
             {
            
                return state.BaselineMeasurement.Format();
            }
        }
        /// <summary>
        /// Reads and writes the cell at state.Sequence in state.Cells, so Sequence must be a valid
        /// index into that array.
        /// </summary>
        public override ChangeNotice Demand
        {
            set
            {
                state.Cells[state.Sequence].Value = value;
            }
            get
            {
                return state.Cells[state.Sequence].Value;
            }
	    }
        public string StateName
        {
            get
            {
			    // Returns an empty string before Start has created the first state.
			    if (currentState == null)
			    {
				    return "";
			    }
			    return currentState.Name;
            }
		}
        public bool IsActive
        {
            get
            {
			    return state.Active;
            }
		}
        public override int Sequence
        { 
            set
            {
                state.Sequence = value;
            }
            get
            {
                return state.Sequence;
            }
		}
        public bool IndexLocked
        {
            set
            {
			    state.IndexLocked = value;
            }
            get
            {
			    return state.IndexLocked;
            }
		}
		/// <summary>
		/// These members only forward to the properties and fields above.
		/// </summary>
		public int StepIndex { get => Sequence; set => Sequence = value; }
		public int SelectedIndex => Sequence;
		public int StepCount => count;
		public Sheet.Cell[] Steps => cells;
		public Sheet.Link[] Results => links;
		public Callback PrimaryStatus { set => FirstHandler = value; }
		public Callback SecondaryStatus { set => SecondHandler = value; }
		public Callback TertiaryStatus { set => Status = value; }
		/// <summary>
		/// Setting this true makes Start keep the current Sequence instead of resetting it.
		/// </summary>
		public bool AutoAdjust { set => IndexLocked = value; }
		public string ErrorDetail => ErrorText;
		/// <summary>
		/// Each Go method replaces currentState with the state its transition returns. GoLast,
		/// GoBack and GoPrevious are the callbacks that Start registers.
		/// </summary>
		public void GoFirst()
        {
            
			currentState = currentState.Enter();
		}
		public void GoNext()
        {
            
			currentState = currentState.Fail();
		}
		public void GoPrevious()
        {
            
			currentState = currentState.Advance();
		}
		public void GoLast()
        {
            
			currentState = currentState.Leave();
		}
		public void GoBack()
        {
            
			currentState = currentState.Abort();
		}
		
		/// <summary>
		/// Creates the lock object and a new SheetState whose Changed handler is OnChanged. Both
		/// the limit and baseline labels are set to the same Label2 built from Unit.
		/// </summary>
		private void InitializeState()
        {
            
			syncRoot = LockFactory.Invoke();
			state = new Sheet.SheetState();
			state.Cells = cells;
			state.Changed = new Sheet.ChangeHandler(OnChanged);
			state.Host = ControlHost.GetInstance();
			state.Sequence = ResourceLookup.GetFlag(83012);
			state.IndexLocked = ResourceLookup.GetFlag(83016) != 0;
			state.LimitLabel = new Label2((double)StaticHolder50.Invoke(Unit.ValueIn((ComparableValue.DateStyle)ResourceLookup.GetFlag(83020))), (Label2.TokenKind)ResourceLookup.GetFlag(83024));
			state.BaselineMeasurement = state.LimitLabel;
		}
		/// <summary>
		/// Deserializes host settings when a source exists, and resets Sequence unless it is
		/// locked. It then lets the host process the start and end points, fills the shared state
		/// and resets the links. It subscribes the navigation callbacks before entering the first
		/// state.
		/// </summary>
		private void Start()
        {
            
			if (HasSource)
			{
				Host.TryDeserialize(Settings);
			}
			if (!state.IndexLocked)
			{
				state.Sequence = ResourceLookup.GetFlag(83028);
			}
			Label2[] labels = new Label2[ResourceLookup.GetFlag(83032)];
			labels[ResourceLookup.GetFlag(83036)] = StartPoint2;
			labels[ResourceLookup.GetFlag(83040)] = EndPoint2;
			// The labels array takes StartPoint2 and EndPoint2 at looked-up positions, so its
			// looked-up length must cover both.
			bool processed = Host.Process(Tolerance, base.Demand, labels, ReferencePoint);
			// Reassigns the arrays so a Resize made after construction is seen by the state
			// objects.
			state.Cells = cells;
			state.Links = links;
			state.Active = ResourceLookup.GetFlag(83044) != 0;
			state.LimitLabel = new Label2((double)StaticHolder50.Invoke(Unit.ValueIn((ComparableValue.DateStyle)ResourceLookup.GetFlag(83048))), (Label2.TokenKind)ResourceLookup.GetFlag(83052));
			state.BaselineMeasurement = state.LimitLabel;
			state.ElapsedLabel = LastMeasurement;
			state.PrimaryFactor = primaryFactor;
			state.SecondaryFactor = secondaryFactor;
			// Reset runs after the shared state is filled and before the first state is created,
			// so that state starts from the default link values.
			Reset();
			currentState = new StartState7(state);
            Scheduler.Add(new Scheduler.ScheduleTask(GoLast));
			Host.StateChanged += new ControlHost.StateChangedHandler(GoBack);
			Host.ResetRequested += new ControlHost.ResetHandler(GoPrevious);
			currentState = currentState.Enter();
		}
		/// <summary>
		/// Event removal with a new delegate works because delegates with the same target and
		/// method compare equal.
		/// </summary>
		private void Unsubscribe()
        {
            
			Host.ResetRequested -= new ControlHost.ResetHandler(GoPrevious);
            Scheduler.Remove(new Scheduler.ScheduleTask(GoLast));
			Host.StateChanged -= new ControlHost.StateChangedHandler(GoBack);
		}
		
		/// <summary>
		/// Raised through state.Changed. When the run is active, the lock is held while
		/// awaitingResult is checked and reassigned, and then the step is failed with state.Error,
		/// the callbacks are removed and the outcome is shown. When the run is not active, a
		/// looked-up value is shown instead.
		/// </summary>
		private void OnChanged()
        {
            
			if (state.Active)
			{
				object lockObject = syncRoot;
				bool lockTaken = ResourceLookup.GetFlag(83056) != 0;
				try
				{
					// lockTaken is passed by ref, and the finally block calls InstanceHolder0552
					// on the same object only when that flag is set.
					Holder092.Invoke(lockObject, ref lockTaken);
					if (awaitingResult)
					{
						awaitingResult = ResourceLookup.GetFlag(83060) != 0;
						Fail(state.Error);
						Unsubscribe();
						if ((int)state.Error != 0)
						{
							bool reported = ResourceLookup.GetFlag(83064) != 0;
							// Case labels are relative to a looked-up offset. For example, an
							// error 3 above that offset reports and shows a failure, 0 or 15 above
							// it shows a warning, and any other nonzero difference, such as 7,
							// shows the plain result.
							switch ((int)state.Error - ResourceLookup.GetFlag(83068))
							{
							case 0:
							case 15:
								InstanceHolder1402.Invoke(this).Report(ref reported, Caption);
								InstanceHolder1402.Invoke(this).ShowWarning();
								break;
							case 1:
							case 2:
							case 3:
							case 4:
							case 5:
							case 6:
							case 8:
								InstanceHolder1402.Invoke(this).Report(ref reported, Caption);
								InstanceHolder1402.Invoke(this).ShowFailure();
								break;
							default:
								InstanceHolder1402.Invoke(this).Report(ref reported, Caption);
								InstanceHolder1402.Invoke(this).ShowResult();
								break;
							}
						}
						else
						{
							// A zero error shows the result without calling Report.
							InstanceHolder1402.Invoke(this).ShowResult();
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
				// C# evaluates arguments left to right, so ShowValue receives value as read before
				// Converter may change it through ref.
				float value = ResourceLookup.GetFloat(83072);
				InstanceHolder1402.Invoke(this).ShowValue(value, Converter.Invoke(ref value));
			}
		}
		
		/// <summary>
		/// A mutable holder of run data, passed to the state objects. The properties at the end are
		/// aliases of the fields.
		/// </summary>
		public sealed class SheetState
        {
            
			public SheetState()
			{
			}
			public Sheet.ChangeHandler Changed;
			public bool Active;
			public Callback Handler;
			public ControlHost Host;
			public Sheet.Cell[] Cells;
			public Sheet.Link[] Links;
			public Label2 ElapsedLabel;
			public Label2 StepTimer;
			public int Sequence;
			public bool IndexLocked;
			public Label2 LimitLabel;
			public Label2 BaselineMeasurement;
			public double SecondaryFactor;
			public double PrimaryFactor;
			public TestStep.ErrorType Error;
			public ControlHost Device => Host;
			public Sheet.Cell[] Steps => Cells;
			public Sheet.Link[] Results => Links;
			public double Gain => PrimaryFactor;
			public double Offset => SecondaryFactor;
			public Label2 BaselineDuration => LimitLabel;
			public Label2 StepDuration => ElapsedLabel;
			public bool Finished { get => Active; set => Active = value; }
			public Sheet.ChangeHandler Report => Changed;
			public bool Stopped => IndexLocked;
		}
		/// <summary>
		/// A value type, so fields of cells in an array must be set through the array index or a
		/// ref local.
		/// </summary>
		public struct Cell
        {
           
			public bool Selected;
			public ChangeNotice Value;
			public BindableList<ChangeNotice> FirstList;
			public BindableList<ChangeNotice> SecondList;
			public bool IsEnabled => Selected;
			public ChangeNotice Label => Value;
			public BindableList<ChangeNotice> SourceView => FirstList;
			public BindableList<ChangeNotice> SurfaceView => SecondList;
		}
		/// <summary>
		/// Holds two value holders that Load, Save, Reset and Clone treat as a pair sharing one
		/// indexed path.
		/// </summary>
		public struct Link
        {
		
			public ValueHolder<ChangeNotice> First;
			public ValueHolder<ChangeNotice> Second;
			public ValueHolder<ChangeNotice> Primary => First;
			public ValueHolder<ChangeNotice> Secondary => Second;
		}
		public delegate void ChangeHandler();
		public delegate void DataHandler(string Data);
	}
	
	#pragma warning restore 108, 114
}
