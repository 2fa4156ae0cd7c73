/*
 * Runs one test step as a state machine whose states react to host events and a scheduler tick,
 * with limits, starting values and flags read from ResourceLookup and StringTable. Initialize
 * builds the BindingSet slots and a SessionState that the states share. Execute calls Prepare,
 * which copies the step's current settings into that SessionState, resets the slot values, creates
 * a StartState3 and attaches the handlers. Each handler then replaces currentState with the state
 * returned by one transition call. When the completion callback stored in SessionState fires,
 * OnCompleted takes a lock, detaches the handlers and calls Report, Restart or MoveNext on the
 * object InstanceHolder1402 returns, depending on the recorded error.
 */
using System;

namespace App{
	///<summary>
	///<para>TestCls Step</para>
	///</summary>
	public sealed class ConnectionSession:TestStep{
		#region //Step-dependent variable
		#region //Step class
		/// <summary>
		/// Eight value slots, each paired with a status. BindingSet is a struct, so Initialize
		/// hands SessionState a copy made after all eight slots are assigned; reassigning a slot
		/// field here later would not reach that copy.
		/// </summary>
		private BindingSet bindings;
		#region //Variables
		/// <summary>
		/// Assigned in Execute only after Prepare has run, and read and overwritten under syncRoot
		/// in OnCompleted, which does its completion work only when it finds this set.
		/// </summary>
		private bool running;
		/// <summary>
		/// Holder passed to every parser state. It is created once in Initialize and refilled from
		/// the step's properties on each Prepare.
		/// </summary>
		private SessionState state;
		/// <summary>
		/// Current state of the machine. It stays null until the first Prepare, which is why
		/// CurrentStatus tests for null and why the transition handlers need Execute to have run
		/// first.
		/// </summary>
		private ParserState4 currentState;
		#endregion

		#region //Class 宣告
		/// <summary>
		/// Lock object from LockFactory, held by OnCompleted around its check and update of
		/// running.
		/// </summary>
		private object syncRoot;
		#endregion
		#endregion

		#region //Edit properties
		/// <summary>
		/// Each edit-limit list has a name from StringTable and an ItemCache of two entries built
		/// from looked-up numbers and kinds. Clone copies every list through Limits.Clone and Mode,
		/// and CopyFrom takes the first four from the source.
		/// </summary>
		private BindableList<ChangeNotice> noticeLimits=new BindableList<ChangeNotice>(StringTable.GetString(38616),new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetNumber(80744),(ChangeNotice.ChangeKind)ResourceLookup.GetFlag(80752)),new ChangeNotice(ResourceLookup.GetNumber(80756),(ChangeNotice.ChangeKind)ResourceLookup.GetFlag(80764))));
		private BindableList<Label2> labelLimits=new BindableList<Label2>(StringTable.GetString(64464),new ItemCache<Label2>(new Label2(ResourceLookup.GetNumber(80768),(Label2.TokenKind)ResourceLookup.GetFlag(80776)),new Label2(ResourceLookup.GetNumber(80780),(Label2.TokenKind)ResourceLookup.GetFlag(80788))));
		private BindableList<RangeItem> rangeLimits=new BindableList<RangeItem>(StringTable.GetString(64489),new ItemCache<RangeItem>(new RangeItem(ResourceLookup.GetNumber(80792),ResourceLookup.GetNumber(80800),(RangeItem.RangeKind)ResourceLookup.GetFlag(80808)),new RangeItem(ResourceLookup.GetNumber(80812),ResourceLookup.GetNumber(80820),(RangeItem.RangeKind)ResourceLookup.GetFlag(80828))));
		private BindableList<Dimension> dimensionLimits=new BindableList<Dimension>(StringTable.GetString(64514),new ItemCache<Dimension>(new Dimension(ResourceLookup.GetNumber(80832),ResourceLookup.GetNumber(80840),(Dimension.ElementKind)ResourceLookup.GetFlag(80848)),new Dimension(ResourceLookup.GetNumber(80852),ResourceLookup.GetNumber(80860),(Dimension.ElementKind)ResourceLookup.GetFlag(80868))));
		private BindableList<Accumulator> accumulatorLimits=new BindableList<Accumulator>(StringTable.GetString(73590),new ItemCache<Accumulator>(new Accumulator(ResourceLookup.GetNumber(80872),(Accumulator.LengthUnit)ResourceLookup.GetFlag(80880)),new Accumulator(ResourceLookup.GetNumber(80884),(Accumulator.LengthUnit)ResourceLookup.GetFlag(80892))));
		private BindableList<ScaledValue> scaleLimits=new BindableList<ScaledValue>(StringTable.GetString(73637),new ItemCache<ScaledValue>(new ScaledValue(ResourceLookup.GetNumber(80896),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80904)),new ScaledValue(ResourceLookup.GetNumber(80908),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80916))));
		/// <summary>
		/// The three labels wrap a Label2 in Item. Initialize replaces their values and copies each
		/// into SessionState, and Prepare copies them again before every run.
		/// </summary>
		private Item<Label2> firstLabel=new Item<Label2>(StringTable.GetString(73685),new Label2(ResourceLookup.GetNumber(80920),(Label2.TokenKind)ResourceLookup.GetFlag(80928)));
		private Item<Label2> secondLabel=new Item<Label2>(StringTable.GetString(73722),new Label2(ResourceLookup.GetNumber(80932),(Label2.TokenKind)ResourceLookup.GetFlag(80940)));
		private Item<Label2> thirdLabel=new Item<Label2>(StringTable.GetString(73763),new Label2(ResourceLookup.GetNumber(80944),(Label2.TokenKind)ResourceLookup.GetFlag(80952)));
		private BindableList<ScaledValue> offsetLimits=new BindableList<ScaledValue>(StringTable.GetString(73666),new ItemCache<ScaledValue>(new ScaledValue(ResourceLookup.GetNumber(80956),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80964)),new ScaledValue(ResourceLookup.GetNumber(80968),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80976))));
		#endregion
		#endregion

		#region //Initialization
		/// <summary>
		/// Builds the slots and SessionState at once, so properties that go through bindings or
		/// state can be read straight after construction.
		/// </summary>
		public ConnectionSession(){
			Initialize();
		}
		#endregion

		#region //Redefined Step Functions
		#region //Label
		///<remarks>Redefined from <see cref="TestStep.Label"/></remarks>
		public override string Label{
			// Returns the same StringTable string that Clone passes to PrimaryRegistry.CreateStep
			// to make a new instance.
			get{ return StringTable.GetString(56501); }
		}
		#endregion

		#region //IsMandatory
		///<remarks>Redefined from <see cref="TestStep.IsMandatory"/></remarks>
		public override bool IsMandatory{
			// Each of these flags is true when its looked-up value is nonzero.
			get{ return ResourceLookup.GetFlag(80004)!=0; }
		}
		#endregion

		#region //IsLoggable
		///<remarks>Redefined from <see cref="TestStep.IsLoggable"/></remarks>
		public override bool IsLoggable{
			get{ return ResourceLookup.GetFlag(80008)!=0; }
		}
		#endregion

		#region //IsVisible
		///<remarks>Redefined from <see cref="TestStep.IsVisible"/></remarks>
		public override bool IsVisible{
			get{ return ResourceLookup.GetFlag(80012)!=0; }
		}
		#endregion

		#region //Edit properties
		public BindableList<ChangeNotice> NoticeLimits{
			get{ return noticeLimits; }
			set{ noticeLimits=value; }
		}
		public BindableList<Label2> LabelLimits{
			get{ return labelLimits; }
			set{ labelLimits=value; }
		}
		public BindableList<RangeItem> RangeLimits{
			get{ return rangeLimits; }
			set{ rangeLimits=value; }
		}
		public BindableList<Dimension> DimensionLimits{
			get{ return dimensionLimits; }
			set{ dimensionLimits=value; }
		}
		/// <summary>
		/// Replacing this list does not reach SessionState, which keeps the previous object until
		/// Prepare reassigns state.AccumulatorLimits.
		/// </summary>
		public BindableList<Accumulator> AccumulatorLimits{
			get{ return accumulatorLimits; }
			set{ accumulatorLimits=value; }
		}
		public BindableList<ScaledValue> ScaleLimits{
			get{ return scaleLimits; }
			set{ scaleLimits=value; }
		}
		/// <summary>
		/// These read and write the wrapped Item value, so a new label set here reaches
		/// SessionState only on the next Prepare.
		/// </summary>
		public Label2 FirstLabel{
			get{ return firstLabel.Value; }
			set{ firstLabel.Value=value; }
		}
		public Label2 SecondLabel{
			get{ return secondLabel.Value; }
			set{ secondLabel.Value=value; }
		}
		public Label2 ThirdLabel{
			get{ return thirdLabel.Value; }
			set{ thirdLabel.Value=value; }
		}
		public BindableList<ScaledValue> OffsetLimits{
			get{ return offsetLimits; }
			set{ offsetLimits=value; }
		}
		#endregion

		#region //Class
		/// <summary>
		/// Reads the Accumulator held in SessionState, which Initialize gives a looked-up starting
		/// value.
		/// </summary>
		public Accumulator Total{
			get{ return state.Total; }
		}
		public BindingSet Bindings{
			get{ return bindings; }
		}
		/// <summary>
		/// Each value and status pair goes through the matching slot of the bindings field. The
		/// status type is the namespace-level App.Callback, not the nested Callback delegate.
		/// </summary>
		public ChangeNotice Notice{
			get{ return bindings.NoticeSlot.Value; }
			set{ bindings.NoticeSlot.Value=value; }
		}
		public App.Callback NoticeStatus{
			get{ return bindings.NoticeSlot.Status; }
			set{ bindings.NoticeSlot.Status=value; }
		}
		public Label2 LabelValue{
			get{ return bindings.LabelSlot.Value; }
			set{ bindings.LabelSlot.Value=value; }
		}
		public App.Callback LabelStatus{
			get{ return bindings.LabelSlot.Status; }
			set{ bindings.LabelSlot.Status=value; }
		}
		public RangeItem RangeValue{
			get{ return bindings.RangeSlot.Value; }
			set{ bindings.RangeSlot.Value=value; }
		}
		public App.Callback RangeStatus{
			get{ return bindings.RangeSlot.Status; }
			set{ bindings.RangeSlot.Status=value; }
		}
		public Dimension DimensionValue{
			get{ return bindings.DimensionSlot.Value; }
			set{ bindings.DimensionSlot.Value=value; }
		}
		public App.Callback DimensionStatus{
			get{ return bindings.DimensionSlot.Status; }
			set{ bindings.DimensionSlot.Status=value; }
		}
		public ChoiceItem PrimaryChoice{
			get{ return bindings.PrimaryChoiceSlot.Value; }
			set{ bindings.PrimaryChoiceSlot.Value=value; }
		}
		public App.Callback PrimaryChoiceStatus{
			get{ return bindings.PrimaryChoiceSlot.Status; }
			set{ bindings.PrimaryChoiceSlot.Status=value; }
		}
		public ChoiceItem SecondaryChoice{
			get{ return bindings.SecondaryChoiceSlot.Value; }
			set{ bindings.SecondaryChoiceSlot.Value=value; }
		}
		public App.Callback SecondaryChoiceStatus{
			get{ return bindings.SecondaryChoiceSlot.Status; }
			set{ bindings.SecondaryChoiceSlot.Status=value; }
		}
		public ScaledValue ScaleValue{
			get{ return bindings.ScaleSlot.Value; }
			set{ bindings.ScaleSlot.Value=value; }
		}
		public App.Callback ScaleStatus{
			get{ return bindings.ScaleSlot.Status; }
			set{ bindings.ScaleSlot.Status=value; }
		}
		public ScaledValue OffsetValue{
			get{ return bindings.OffsetSlot.Value; }
			set{ bindings.OffsetSlot.Value=value; }
		}
		public App.Callback OffsetStatus{
			get{ return bindings.OffsetSlot.Status; }
			set{ bindings.OffsetSlot.Status=value; }
		}
		#endregion

		#region //Reset
		///<remarks>Redefined from <see cref="TestStep.Reset"/></remarks>
		public override void Reset(){
			// The base reset runs first. Then every slot gets a fresh value built from looked-up
			// numbers and kinds, and every slot except the two choice slots also gets a looked-up
			// status. Because Prepare calls this, each Execute starts the slots from these values.
			base.Reset();

			bindings.NoticeSlot.Value=
				new ChangeNotice(ResourceLookup.GetNumber(80264),(ChangeNotice.ChangeKind)ResourceLookup.GetFlag(80272));
			bindings.NoticeSlot.Status=(App.Callback)ResourceLookup.GetFlag(80276);

			bindings.LabelSlot.Value=
				new Label2(ResourceLookup.GetNumber(80280),(Label2.TokenKind)ResourceLookup.GetFlag(80288));
			bindings.LabelSlot.Status=(App.Callback)ResourceLookup.GetFlag(80292);

			bindings.RangeSlot.Value=
				new RangeItem(ResourceLookup.GetNumber(80296),ResourceLookup.GetNumber(80304),(RangeItem.RangeKind)ResourceLookup.GetFlag(80312));
			bindings.RangeSlot.Status=(App.Callback)ResourceLookup.GetFlag(80316);

			bindings.DimensionSlot.Value=
				new Dimension(ResourceLookup.GetNumber(80320),ResourceLookup.GetNumber(80328),(Dimension.ElementKind)ResourceLookup.GetFlag(80336));
			bindings.DimensionSlot.Status=(App.Callback)ResourceLookup.GetFlag(80340);

			bindings.SecondaryChoiceSlot.Value=
				new ChoiceItem(ResourceLookup.GetNumber(80344),(ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(80352));
			bindings.PrimaryChoiceSlot.Value=
				new ChoiceItem(ResourceLookup.GetNumber(80356),(ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(80364));

			bindings.ScaleSlot.Value=
				new ScaledValue(ResourceLookup.GetNumber(80368),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80376));
			bindings.ScaleSlot.Status=(App.Callback)ResourceLookup.GetFlag(80380);

			bindings.OffsetSlot.Value=
				new ScaledValue(ResourceLookup.GetNumber(80384),(ScaledValue.ScaleKind)ResourceLookup.GetFlag(80392));
			bindings.OffsetSlot.Status=(App.Callback)ResourceLookup.GetFlag(80396);
		}
		#endregion

		#region //CopyFrom
		///<remarks>Redefined from <see cref="TestStep.CopyFrom"/></remarks>
		public override bool CopyFrom(StateSnapshot source){ SessionState2 other=source as SessionState2; NoticeLimits=other.NoticeLimits; LabelLimits=other.LabelLimits; RangeLimits=other.RangeLimits; DimensionLimits=other.DimensionLimits; Notice=new ChangeNotice(ResourceLookup.GetNumber(80400),NoticeLimits.Limits.Lower.Kind); LabelValue=new Label2(ResourceLookup.GetNumber(80408),LabelLimits.Limits.Lower.Kind); RangeValue=new RangeItem(ResourceLookup.GetNumber(80416),ResourceLookup.GetNumber(80424),RangeLimits.Limits.Lower.Kind); DimensionValue=new Dimension(ResourceLookup.GetNumber(80432),ResourceLookup.GetNumber(80440),DimensionLimits.Limits.Lower.Kind); PrimaryChoice=new ChoiceItem(ResourceLookup.GetNumber(80448),(ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(80456)); SecondaryChoice=new ChoiceItem(ResourceLookup.GetNumber(80460),(ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(80468)); NoticeStatus=(App.Callback)ResourceLookup.GetFlag(80472); LabelStatus=(App.Callback)ResourceLookup.GetFlag(80476); RangeStatus=(App.Callback)ResourceLookup.GetFlag(80480); DimensionStatus=(App.Callback)ResourceLookup.GetFlag(80484); PrimaryChoiceStatus=(App.Callback)ResourceLookup.GetFlag(80488); SecondaryChoiceStatus=(App.Callback)ResourceLookup.GetFlag(80492); return base.CopyFrom(source); }
		#endregion

		#region //Clone
		///<remarks>Redefined from <see cref="TestStep.Clone"/></remarks>
		public override StateSnapshot Clone(StateSnapshot source){
			// Asks the registry for a new step by the same string as Label and casts it.
			// base.Clone then copies the base-class state into it before the lists are set.
			ConnectionSession clone=PrimaryRegistry.Instance.CreateStep(StringTable.GetString(56501)) as ConnectionSession;

			base.Clone(clone);

			// Each limit list is rebuilt as a new BindableList with the same name, Limits.Clone()
			// and the same Mode, so the clone gets its own list objects. The three labels are
			// assigned as they are.
			clone.NoticeLimits=new BindableList<ChangeNotice>(StringTable.GetString(38616),NoticeLimits.Limits.Clone(),NoticeLimits.Mode); clone.LabelLimits=new BindableList<Label2>(StringTable.GetString(64464),LabelLimits.Limits.Clone(),LabelLimits.Mode); clone.RangeLimits=new BindableList<RangeItem>(StringTable.GetString(64489),RangeLimits.Limits.Clone(),RangeLimits.Mode); clone.DimensionLimits=new BindableList<Dimension>(StringTable.GetString(64514),DimensionLimits.Limits.Clone(),DimensionLimits.Mode); clone.AccumulatorLimits=new BindableList<Accumulator>(StringTable.GetString(73590),accumulatorLimits.Limits.Clone(),accumulatorLimits.Mode); clone.ScaleLimits=new BindableList<ScaledValue>(StringTable.GetString(73637),ScaleLimits.Limits.Clone(),ScaleLimits.Mode); clone.OffsetLimits=new BindableList<ScaledValue>(StringTable.GetString(73666),OffsetLimits.Limits.Clone(),OffsetLimits.Mode); clone.FirstLabel=FirstLabel; clone.SecondLabel=SecondLabel; clone.ThirdLabel=ThirdLabel; return clone; }
		#endregion

		#region //ApplyPassState
		///<remarks>Redefined from <see cref="TestStep.ApplyPassState"/></remarks>
		public override void ApplyPassState(){ base.ApplyPassState(); }
		#endregion

		#region //ApplyRunState
		///<remarks>Redefined from <see cref="TestStep.ApplyRunState"/></remarks>
		public override void ApplyRunState(){ base.ApplyRunState(); }
		#endregion

		#region //ApplyIdleState
		///<remarks>Redefined from <see cref="TestStep.ApplyIdleState"/></remarks>
		public override void ApplyIdleState(){ base.ApplyIdleState(); IsLocked= ResourceLookup.GetFlag(80496)!=0; IsAborted= ResourceLookup.GetFlag(80500)!=0; IsStarted= ResourceLookup.GetFlag(80504)!=0; IsFinished= ResourceLookup.GetFlag(80508)!=0; IsPassed=(AutoTolerance?1:0)==ResourceLookup.GetFlag(80512); }
		#endregion

		#region //IsRunning
		/// <summary>
		/// Reports the running field that Execute sets and OnCompleted overwrites.
		/// </summary>
		public bool IsRunning{ get{ return running; } }
		#endregion

		#region //Execute
		///<remarks>Redefined from <see cref="TestStep.Execute"/></remarks>
		public override bool Execute(Context context){ Holder141.Invoke(this,context); base.Execute(context); Prepare(); running= ResourceLookup.GetFlag(80516)!=0; return ResourceLookup.GetFlag(80520)!=0; }
		#endregion

		#region //Tag
		///<remarks>Redefined from <see cref="TestStep.Tag"/></remarks>
		public override string Tag { get {  return state.Current.ToString(); } }
		#endregion

		#region //Summary
		///<remarks>Redefined from <see cref="TestStep.Summary"/></remarks>
		public override string Summary { get {  return state.Summary; } }
		#endregion

		#region //Evaluate
		///<remarks>Redefined from <see cref="TestStep.Evaluate"/></remarks>
		public override bool Evaluate(){ Advance(); return ResourceLookup.GetFlag(80524)!=0; }
		#endregion
		#endregion
		#region //Redefined my functions
		#region //CurrentStatus
		/// <summary>
		/// Empty before the first Execute, when no state object exists yet. Afterwards it returns
		/// the current state's Name.
		/// </summary>
		public string CurrentStatus{ get{ if(currentState==null) return ""; return currentState.Name; } }
		#endregion

		#region //IsMonitoring
		/// <summary>
		/// Monitoring is assigned from a looked-up flag in Prepare and can also be written through
		/// SessionState.IsFinished. OnCompleted branches on it.
		/// </summary>
		public bool IsMonitoring{ get{ return state.Monitoring; } }
		#endregion
		#endregion

		#region //Event Handlers
		/// <summary>
		/// Each handler replaces currentState with the state its transition returns, so the state
		/// object decides what comes next. Prepare wires Retreat, SeekEnd, StepUp and StepLeft to
		/// Host events and StepDown to the scheduler, and Evaluate calls Advance. Each one needs
		/// currentState, which only Prepare sets.
		/// </summary>
		public void Rewind() { currentState=currentState.Advance(); }
		public void Advance() { currentState=currentState.Fail(); }
		public void Retreat() { currentState=currentState.Reset(); }
		public void SeekEnd() { currentState=currentState.Flush(); }
		public void StepUp() { currentState=currentState.Finish(); }
		public void StepDown() { currentState=currentState.Tick(); }
		public void StepLeft() { currentState=currentState.Abort(); }
		#endregion

		#region //Private Functions
		private void Initialize(){
			// Creates the lock object, then one ValueHolder per slot, each named from StringTable.
			// All eight slots must exist before the struct is copied into state below.
			syncRoot=LockFactory.Invoke(); bindings=new BindingSet(); bindings.NoticeSlot=new ValueHolder<ChangeNotice>(StringTable.GetString(38616)); bindings.LabelSlot=new ValueHolder<Label2>(StringTable.GetString(70372)); bindings.RangeSlot=new ValueHolder<RangeItem>(StringTable.GetString(64489)); bindings.DimensionSlot=new ValueHolder<Dimension>(StringTable.GetString(64514)); bindings.SecondaryChoiceSlot=new ValueHolder<ChoiceItem>(StringTable.GetString(71349)); bindings.PrimaryChoiceSlot=new ValueHolder<ChoiceItem>(StringTable.GetString(71384)); bindings.ScaleSlot=new ValueHolder<ScaledValue>(StringTable.GetString(73637)); bindings.OffsetSlot=new ValueHolder<ScaledValue>(StringTable.GetString(73666));
			state=new SessionState();
			// CompletedCallback is the nested Callback bound to OnCompleted, and it is the only
			// link from the states back to the step's completion logic shown here.
			state.CompletedCallback=new Callback(OnCompleted);
			state.Host=ControlHost.Create();
			state.Bindings=bindings;
			state.Period=new Label2(ResourceLookup.GetNumber(80528),(Label2.TokenKind)ResourceLookup.GetFlag(80536));
			state.Current=new Label2(ResourceLookup.GetNumber(80540),(Label2.TokenKind)ResourceLookup.GetFlag(80548));
			state.Limit=new ComparableValue(ResourceLookup.GetNumber(80552),(ComparableValue.DateStyle)ResourceLookup.GetFlag(80560));
			state.Summary=Unit.Format();
			state.Threshold=new ComparableValue(ResourceLookup.GetNumber(80564),(ComparableValue.DateStyle)ResourceLookup.GetFlag(80572));
			state.AccumulatorLimits=accumulatorLimits;
			state.Start=new Accumulator(ResourceLookup.GetNumber(80576),(Accumulator.LengthUnit)ResourceLookup.GetFlag(80584));
			state.Total=new Accumulator(ResourceLookup.GetNumber(80588),(Accumulator.LengthUnit)ResourceLookup.GetFlag(80596));
			// Each Item label gets a looked-up value and SessionState receives the same Label2, so
			// the state and the edit property start equal.
			thirdLabel.Value=new Label2(ResourceLookup.GetNumber(80600),(Label2.TokenKind)ResourceLookup.GetFlag(80608));
			state.ThirdLabel=thirdLabel.Value;
			firstLabel.Value=new Label2(ResourceLookup.GetNumber(80612),(Label2.TokenKind)ResourceLookup.GetFlag(80620));
			state.FirstLabel=firstLabel.Value;
			secondLabel.Value=new Label2(ResourceLookup.GetNumber(80624),(Label2.TokenKind)ResourceLookup.GetFlag(80632));
			state.SecondLabel=secondLabel.Value;
			state.BaselineMeasurement=new Label2(ResourceLookup.GetNumber(80636),(Label2.TokenKind)ResourceLookup.GetFlag(80644));
			// Sets the base-class Demand, Tolerance, StartPoint2, LastMeasurement and Unit that
			// Prepare later copies into SessionState.
			base.Demand=new ChangeNotice(ResourceLookup.GetNumber(80648),(ChangeNotice.ChangeKind)ResourceLookup.GetFlag(80656)); Tolerance=new TextValue(ResourceLookup.GetNumber(80660),(TextValue.ModeKind)ResourceLookup.GetFlag(80668)); base.StartPoint2=new Label2(ResourceLookup.GetNumber(80672),(Label2.TokenKind)ResourceLookup.GetFlag(80680)); LastMeasurement=new Label2(ResourceLookup.GetNumber(80684),(Label2.TokenKind)ResourceLookup.GetFlag(80692)); Unit=new ComparableValue(ResourceLookup.GetNumber(80696),(ComparableValue.DateStyle)ResourceLookup.GetFlag(80704));
		}

		private void Prepare(){
			// Copies the step's current settings into SessionState before the machine starts, so
			// the states see values edited since Initialize. Monitoring comes from a looked-up
			// flag.
			state.Settings=Settings; state.Editor=Editor; state.LogHandler=new ConnectionSession.DataHandler(Log); state.Monitoring= ResourceLookup.GetFlag(80708)!=0;
			// Period, Current, Threshold, Limit and Summary restart from LastMeasurement and Unit,
			// so a repeated Execute begins from the same base values rather than from the last
			// run's.
			state.Threshold=Unit; state.Period=LastMeasurement; state.Current=LastMeasurement; state.Threshold=Unit; state.Limit=Unit; state.Summary=Unit.Format();
			state.Caption=Tolerance;
			// Points receives StartPoint2 and EndPoint2 at two looked-up indices. These must lie
			// below the array length, which was also taken from ResourceLookup when SessionState
			// was built.
			state.Points[ResourceLookup.GetFlag(80712)]=StartPoint2; state.Points[ResourceLookup.GetFlag(80716)]=EndPoint2; state.ReferencePoint=ReferencePoint; state.Demand=Demand; state.FirstLabel=FirstLabel; state.SecondLabel=SecondLabel; state.AccumulatorLimits=accumulatorLimits; state.ThirdLabel=ThirdLabel; state.Settings=Settings; state.Editor=Editor;

			// Resets the base class and all slots, so every run starts with the looked-up slot
			// values.
			Reset();

			// A new StartState3 is built on the shared state each time, and the previous state
			// object is dropped.
			currentState=new StartState3(state);
			// Removes any handlers left from an earlier Execute before adding them again. Without
			// this, each Execute would add one more call per event.
			DetachHandlers();
			Scheduler.Register(new Scheduler.ScheduleTask(StepDown));
			Host.ResetRequested+=new ControlHost.ResetHandler(Retreat);
			Host.Completed+=new ControlHost.CompleteHandler(SeekEnd);
			Host.Validated+=new ControlHost.ValidateHandler(StepUp);
			Host.StateChanged+=new ControlHost.StateChangedHandler(StepLeft);
			// Takes the first transition from StartState3 only after all handlers are attached.
			currentState=currentState.Advance();
		}

		/// <summary>
		/// Removal uses newly created delegates. This matches the ones added in Prepare because
		/// delegates compare equal when their target and method are the same.
		/// </summary>
		private void DetachHandlers(){
			Host.ResetRequested-=new ControlHost.ResetHandler(Retreat);
			Host.Completed-=new ControlHost.CompleteHandler(SeekEnd);
			Host.Validated-=new ControlHost.ValidateHandler(StepUp);
			Scheduler.Unregister(new Scheduler.ScheduleTask(StepDown));
			Host.StateChanged-=new ControlHost.StateChangedHandler(StepLeft);
		}

		/// <summary>
		/// Called through SessionState's completion callback. When not monitoring, it only shows a
		/// looked-up float and its converted form through InstanceHolder1402. When monitoring, it
		/// takes syncRoot and, only if running is still set, overwrites running, records failure
		/// with state.Error, detaches the handlers and picks the next step action.
		/// </summary>
		private void OnCompleted(){
			if(state.Monitoring){
				// lockTaken starts from a looked-up flag and is passed by reference to Holder092,
				// so the finally block releases through InstanceHolder0552 only when the acquire
				// reported it.
				object lockObject=syncRoot; bool lockTaken= ResourceLookup.GetFlag(80720)!=0;
				try{
					Holder092.Invoke(lockObject,ref lockTaken);
					// Testing and overwriting running inside the lock keeps the check and the
					// update together when completions arrive concurrently.
					if(running){
						running=ResourceLookup.GetFlag(80724)!=0; Fail(state.Error); DetachHandlers();
						// With an error, both branches call Report with a retry flag passed by
						// reference and ResultText. Errors equal to either of two looked-up codes
						// then Restart, and any other error moves on with MoveNext. With no error,
						// MoveNext is called without a report.
						if(state.Error!=TestStep.ErrorType.None){
							bool retry= ResourceLookup.GetFlag(80728)!=0; if((int)state.Error==ResourceLookup.GetFlag(80732) || (int)state.Error==ResourceLookup.GetFlag(80736)){
								InstanceHolder1402.Invoke(this).Report(ref retry,ResultText); InstanceHolder1402.Invoke(this).Restart(); return;
							}else{ InstanceHolder1402.Invoke(this).Report(ref retry,ResultText); InstanceHolder1402.Invoke(this).MoveNext(); return; }
						}else{ InstanceHolder1402.Invoke(this).MoveNext(); }
					}
				}finally{ if(lockTaken) InstanceHolder0552.Invoke(lockObject); }
			}else{ float value= ResourceLookup.GetSingle(80740); InstanceHolder1402.Invoke(this).ShowValue(value,Converter.Invoke(ref value)); }
		}
		#endregion

		#region //Nested Classes
		/// <summary>
		/// Mutable holder shared by the step and its parser states. The arrow properties are
		/// aliases over the same fields; for example, Elapsed reads and writes Current, and
		/// Position reads and writes Step.
		/// </summary>
		public sealed class SessionState{
			public Callback CompletedCallback;
			public DataHandler LogHandler;
			public bool Monitoring;
			public App.Callback Status;
			public ControlHost Host;
			public Label2 Period, Current;
			public AppSettings Settings;
			public EditorSnapshot Editor;
			public TextValue Caption;
			public Label2 ReferencePoint;
			public ChangeNotice Demand;
			public ComparableValue Threshold, Limit;
			public string Summary;
			public BindableList<Accumulator> UpperList, LowerList, AccumulatorLimits;
			public Label2 FirstLabel, SecondLabel, ThirdLabel;
			public Accumulator Start, Step, Total;
			public Label2 BaselineMeasurement;
			public BindingSet Bindings;
			public TestStep.ErrorType Error;
			/// <summary>
			/// The array length comes from ResourceLookup when the holder is created, and Prepare
			/// writes two entries at looked-up indices.
			/// </summary>
			public Label2[] Points=new Label2[ResourceLookup.GetFlag(90132)];
			public Label2 Delay, MeasureTime;
			/// <summary>
			/// Read-only aliases return their field's value. Display and Results return Bindings,
			/// which is a copy because BindingSet is a struct.
			/// </summary>
			public ControlHost Device => Host;
			public BindingSet Display => Bindings;
			public BindingSet Results => Bindings;
			/// <summary>
			/// Aliases with setters write the underlying field, so a write through Elapsed,
			/// ActiveRecord, SnapshotRecord, IsFinished, StartTime, Position, LastTime or Setpoint
			/// is seen through the original field name.
			/// </summary>
			public Label2 Elapsed { get => Current; set => Current = value; }
			public Label2 ZeroTime => Period;
			public Label2 DelayTime => FirstLabel;
			public Label2 MeasureTimeLimit => SecondLabel;
			public Label2 Timeout => ThirdLabel;
			public BindableList<Accumulator> SourceRecord => AccumulatorLimits;
			public BindableList<Accumulator> Schedule => AccumulatorLimits;
			public BindableList<Accumulator> ActiveRecord { get => UpperList; set => UpperList = value; }
			public BindableList<Accumulator> SnapshotRecord { get => LowerList; set => LowerList = value; }
			public AppSettings CurrentStep => Settings;
			public EditorSnapshot Parameters => Editor;
			public TextValue Channel => Caption;
			public Label2[] StartPoint2 => Points;
			public Callback Handle => CompletedCallback;
			/// <summary>
			/// IsFinished is Monitoring under another name, so setting it changes which branch
			/// OnCompleted takes.
			/// </summary>
			public bool IsFinished { get => Monitoring; set => Monitoring = value; }
			public DataHandler Log => LogHandler;
			public DataHandler Logger => LogHandler;
			public Accumulator StartTime { get => Start; set => Start = value; }
			public Accumulator Position { get => Step; set => Step = value; }
			public Accumulator LastTime { get => Total; set => Total = value; }
			public ComparableValue Setpoint { get => Limit; set => Limit = value; }
		}
		#endregion

		#region //Delegates
		/// <summary>
		/// Signature of the Log handler that Prepare stores in SessionState.LogHandler.
		/// </summary>
		public delegate void DataHandler(string Data);
		/// <summary>
		/// Struct of eight value holders. As a value type, each assignment or property read of a
		/// BindingSet copies its fields, and the Reading, Rate and Measurement members are
		/// read-only aliases of the slots.
		/// </summary>
		public struct BindingSet{
			public ValueHolder<ChangeNotice> NoticeSlot;
			public ValueHolder<Label2> LabelSlot;
			public ValueHolder<RangeItem> RangeSlot;
			public ValueHolder<Dimension> DimensionSlot;
			public ValueHolder<ChoiceItem> PrimaryChoiceSlot, SecondaryChoiceSlot;
			public ValueHolder<ScaledValue> ScaleSlot, OffsetSlot;
			public ValueHolder<ChangeNotice> FirstReading => NoticeSlot;
			public ValueHolder<Label2> SecondReading => LabelSlot;
			public ValueHolder<RangeItem> ThirdReading => RangeSlot;
			public ValueHolder<Dimension> FourthReading => DimensionSlot;
			public ValueHolder<ChoiceItem> FifthReading => PrimaryChoiceSlot;
			public ValueHolder<ChoiceItem> SixthReading => SecondaryChoiceSlot;
			public ValueHolder<ScaledValue> Rate => ScaleSlot;
			public ValueHolder<ScaledValue> Measurement => OffsetSlot;
		}
		/// <summary>
		/// Nested parameterless delegate used for CompletedCallback. Inside this class the plain
		/// name Callback means this type, while status values use App.Callback.
		/// </summary>
		public delegate void Callback();
		#endregion
	}
}
