/*
 * PageGrid is a test step that keeps an array of rows, several settings values and one shared
 * PageGridState object, and runs through a navigator object whose results replace it at each move.
 * The constructor calls Initialize, which builds the state and the rows. Execute calls Prepare,
 * which copies the step's current settings into the state, resets the rows, creates the navigator
 * over the state, schedules MoveLast and subscribes MovePrevious and Refresh to host events.
 * OnRefresh is reached through the state's RefreshHandler. When the step is ready and running, it
 * ends the run under a lock, detaches those subscriptions and reports the outcome through the
 * step's handler.
 */
namespace App {

  using System;

  public sealed class PageGrid : TestStep {

    /// <summary>
    /// Parameterless callback type; the state's source field holds one bound to OnRefresh, and
    /// Handle exposes it.
    /// </summary>
    public delegate void RefreshHandler ();

    public delegate void DataHandler (string Data);

    /// <summary>
    /// Mutable bag of values shared with the navigator, which Prepare constructs with this object.
    /// The properties at the end are aliases over the fields, and several share one field.
    /// </summary>
    public sealed class PageGridState {

      public PageGrid.RefreshHandler source;

      /// <summary>
      /// Points at the same array as PageGrid.rows. ResizeRows allocates a new array, so it and
      /// Prepare reassign this to keep the two aligned.
      /// </summary>
      public PageGrid.PageRow[] Rows;

      /// <summary>
      /// Demand indexes Rows with this value minus an offset taken from ResourceLookup, so that
      /// difference must stay within Rows' bounds.
      /// </summary>
      public int CurrentPageIndex;

      /// <summary>
      /// Selects which branch OnRefresh takes; Prepare sets it from a ResourceLookup flag.
      /// </summary>
      public bool IsReady;

      public Callback callback;

      public ControlHost Timer;

      public Label2 start;

      public Label2 position;

      public AppSettings items2;

      public EditorSnapshot editor;

      public TextValue text;

      public Label2 onResume;

      public ChangeNotice current;

      public ComparableValue end;

      public ComparableValue failure;

      /// <summary>
      /// OnRefresh passes this to Fail and uses it to choose between Stop and Finish.
      /// </summary>
      public TestStep.ErrorType LastError;

      public TextValue onStart;

      public ChangeNotice onStop;

      public Label2 initialPosition;

      public Label2 maximum;

      public Label2 buffer;

      /// <summary>
      /// Both arrays are sized from ResourceLookup flags when the state is created; Prepare writes
      /// fixed slots in each, so the sizes must cover those slot indices.
      /// </summary>
      public Label2[] startPoints = new Label2[ResourceLookup.GetFlag(90076)];

      public Label2[] onPause = new Label2[ResourceLookup.GetFlag(90080)];

      public Label2 Elapsed;
      /// <summary>
      /// Writing one alias changes its partners. LeftIndicator and RemainingTime share position,
      /// RightIndicator and Position share failure, and ReferencePoint and StopDelay both read
      /// initialPosition.
      /// </summary>
      public Label2 LeftIndicator { get => position; set => position = value; }
      public Label2 LeftIdleIndicator => start;
      public ComparableValue RightIndicator { get => failure; set => failure = value; }
      public ComparableValue RightIdleIndicator => end;
      public Label2 RemainingTime { get => position; set => position = value; }
      public Label2 StepTime => start;
      public ComparableValue Position { get => failure; set => failure = value; }
      public ComparableValue StartPosition => end;
      public ChangeNotice Demand { get => current; set => current = value; }
      public AppSettings Settings => items2;
      public TextValue Channel => onStart;
      public ChangeNotice SelectedRow => onStop;
      public Label2[] SelectedKey => onPause;
      public Label2 ReferencePoint => initialPosition;
      public Label2 SettleTime => buffer;
      public Label2 StartDelay => onResume;
      public Label2 StopDelay => initialPosition;
      public Label2 ElapsedLimit => maximum;
      public PageGrid.RefreshHandler Handle => source;
    }

    /// <summary>
    /// Struct held in an array, so the code changes rows in place through rows[index].Field.
    /// Copying a PageRow out copies the struct, but its Children, Link and Parent references still
    /// point at the same objects.
    /// </summary>
    public struct PageRow {

      public bool IsSelected;

      public ChangeNotice Key;

      public ChangeNotice Value;

      public BindableList<ChangeNotice> Children;

      public ValueHolder<ChangeNotice> Link;

      public ValueHolder<RangeItem> Parent;

      /// <summary>
      /// Start and Demand both map to Key, Span and Definition to Children, and Primary and Result
      /// to Link.
      /// </summary>
      public ChangeNotice Start { get => Key; set => Key = value; }
      public ChangeNotice End { get => Value; set => Value = value; }
      public ChangeNotice Demand => Key;
      public BindableList<ChangeNotice> Span => Children;
      public BindableList<ChangeNotice> Definition => Children;
      public ValueHolder<ChangeNotice> Primary => Link;
      public ValueHolder<ChangeNotice> Result => Link;
      public ValueHolder<RangeItem> Secondary => Parent;
    }

    /// <summary>
    /// Replaced as a whole by ResizeRows; after each resize its length equals rowCount.
    /// </summary>
    private PageGrid.PageRow[] rows;

    private int rowCount;

    private bool running;

    private PageGrid.PageGridState state;

    private BoundSymbol navigator;

    /// <summary>
    /// Created in Initialize and locked by OnRefresh around the end-of-run sequence.
    /// </summary>
    private object syncRoot;

    /// <summary>
    /// Each Item wraps a default value built from ResourceLookup numbers and flags; Initialize then
    /// overwrites the Value through the public properties.
    /// </summary>
    private Item<TextValue> startValueItem = new Item<TextValue>(StringTable.GetString(64367), new TextValue(ResourceLookup.GetNumber(78460), (TextValue.ModeKind)ResourceLookup.GetFlag(78468)));

    private Item<Label2> selectedKeyItem = new Item<Label2>(StringTable.GetString(64378), new Label2(ResourceLookup.GetNumber(78472), (Label2.TokenKind)ResourceLookup.GetFlag(78480)));

    private Item<ChangeNotice> selectedRowItem = new Item<ChangeNotice>(StringTable.GetString(38616), new ChangeNotice(ResourceLookup.GetNumber(78484), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78492)));

    private Item<Label2> initialPositionItem = new Item<Label2>(StringTable.GetString(41262), new Label2(ResourceLookup.GetNumber(78496), (Label2.TokenKind)ResourceLookup.GetFlag(78504)));

    /// <summary>
    /// Initialize replaces Range, and Prepare copies Range.Maximum into the state.
    /// </summary>
    private BindableList<Label2> limits = new BindableList<Label2>(StringTable.GetString(38616), new ItemCache<Label2>(new Label2(ResourceLookup.GetNumber(78508), (Label2.TokenKind)ResourceLookup.GetFlag(78516)), new Label2(ResourceLookup.GetNumber(78520), (Label2.TokenKind)ResourceLookup.GetFlag(78528))), new Anchor(ResourceLookup.GetNumber(78532), (Anchor.AnnotationKind)ResourceLookup.GetFlag(78540)));

    /// <summary>
    /// Field initializers run before the constructor body, so this is already set when Initialize
    /// copies it into the state.
    /// </summary>
    private Label2 defaultBuffer = new Label2(ResourceLookup.GetNumber(78544), (Label2.TokenKind)ResourceLookup.GetFlag(78552));

    public PageGrid() {
      Initialize();
    }

    public override string Label {
      get {
        return StringTable.GetString(54544);
      }
    }

    /// <summary>
    /// These capability properties each return whether a fixed ResourceLookup flag is nonzero.
    /// </summary>
    public override bool IsSkippable {
      get {
        return ResourceLookup.GetFlag(78000) != 0;
      }
    }

    public override bool IsMandatory {
      get {
        return ResourceLookup.GetFlag(78004) != 0;
      }
    }

    public override bool IsAutoStart {
      get {
        return ResourceLookup.GetFlag(78008) != 0;
      }
    }

    public override bool IsLoggable {
      get {
        return ResourceLookup.GetFlag(78012) != 0;
      }
    }

    public override bool IsVisible {
      get {
        return ResourceLookup.GetFlag(78016) != 0;
      }
    }

    public override bool IsReadOnly {
      get {
        return ResourceLookup.GetFlag(78020) != 0;
      }
    }

    public PageGrid.PageRow[] Rows {
      get {
        return this.rows;
      }
    }

    public int RowCount {
      get {
        return this.rowCount;
      }
      // Setting the count reallocates the rows through ResizeRows instead of only storing the
      // number.
      set {
        this.ResizeRows(value);
      }
    }

    public int CurrentPageIndex {
      get {
        return this.state.CurrentPageIndex;
      }
    }

    public TextValue StartValue {
      get {
        return this.startValueItem.Value;
      }
      set {
        this.startValueItem.Value = value;
      }
    }

    public Label2 SelectedKey {
      get {
        return this.selectedKeyItem.Value;
      }
      set {
        this.selectedKeyItem.Value = value;
      }
    }

    public ChangeNotice SelectedRow {
      get {
        return this.selectedRowItem.Value;
      }
      set {
        this.selectedRowItem.Value = value;
      }
    }

    public Label2 InitialPosition {
      get {
        return this.initialPositionItem.Value;
      }
      set {
        this.initialPositionItem.Value = value;
      }
    }

    public BindableList<Label2> Limits {
      get {
        return this.limits;
      }
      set {
        this.limits = value;
      }
    }

    public PageGrid.PageRow[] Steps => this.rows;

    public int CurrentStep => this.state.CurrentPageIndex;

    /// <summary>
    /// Alias over the base step's Status.
    /// </summary>
    public Callback Result { get => this.Status; set => this.Status = value; }

    public Label2 Elapsed => this.state.Elapsed;

    public string StepType => this.PageText;

    public string ErrorKind => this.ErrorText;

    public ChangeNotice GaugeValue { get => this.SelectedRow; set => this.SelectedRow = value; }

    public TextValue ContextValue { get => this.StartValue; set => this.StartValue = value; }

    public Label2 FirstTime { get => this.SelectedKey; set => this.SelectedKey = value; }

    public Label2 SecondTime { get => this.InitialPosition; set => this.InitialPosition = value; }

    public BindableList<Label2> TimeWindow => this.limits;

    public Label2 Buffer {
      get {
        return this.state.buffer;
      }
    }

    /// <summary>
    /// Returns the Link holder of row d; a d outside the rows array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public ValueHolder<ChangeNotice> GetRowCell(int d) {
      return this.rows[d].Link;
    }

    /// <summary>
    /// After the base reset, this walks the rows by a flag-sized step. It gives each visited row a
    /// fresh Link value and resets the callback modes on Link and Parent, leaving Key, Value and
    /// Children as they were.
    /// </summary>
    public override void Reset() {
      base.Reset();
      for (int index = ResourceLookup.GetFlag(78192); index < this.rows.Length; index += ResourceLookup.GetFlag(78216)) {
        this.rows[index].Link.Value = new ChangeNotice(ResourceLookup.GetNumber(78196), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78204));
        this.rows[index].Link.CallbackMode = (Callback)ResourceLookup.GetFlag(78208);
        this.rows[index].Parent.CallbackMode = (Callback)ResourceLookup.GetFlag(78212);
      }
    }

    /// <summary>
    /// Builds the copy with the current row count.
    /// </summary>
    public override StateSnapshot Clone(StateSnapshot d) {
      return this.CloneWithPage(d, this.rowCount);
    }

    /// <summary>
    /// Gets a new step from the registry by the same string id that Label returns. It copies base
    /// state, allocates e fresh rows through the RowCount setter and copies the four settings and
    /// Limits. Row contents are not carried over.
    /// </summary>
    public StateSnapshot CloneWithPage(StateSnapshot d, int e) {
      PageGrid clone = PrimaryRegistry.Instance.CreateStep(StringTable.GetString(54544)) as PageGrid;
      base.Clone(clone);
      clone.RowCount = e;
      clone.SelectedRow = this.SelectedRow;
      clone.SelectedKey = this.SelectedKey;
      clone.StartValue = this.StartValue;
      clone.InitialPosition = this.InitialPosition;
      clone.Limits = this.Limits;
      return clone;
    }

    /// <summary>
    /// Builds a new array of length d and fills every slot with new default members. Slots below
    /// the old rowCount then take the old row's Key, Value, selection and its Children and Link
    /// objects, so the new objects made for those slots are dropped.
    /// </summary>
    private void ResizeRows(int d) {
      // A negative d throws OverflowException here, before any state changes.
      PageGrid.PageRow[] resized = new PageGrid.PageRow[d];
      int index = ResourceLookup.GetFlag(78220);
      int sourceIndex = ResourceLookup.GetFlag(78224);
      while (index < d) {
        resized[index].Key = new ChangeNotice(ResourceLookup.GetNumber(78228), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78236));
        resized[index].Value = new ChangeNotice(ResourceLookup.GetNumber(78240), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78248));
        resized[index].IsSelected = (ResourceLookup.GetFlag(78252) != 0);
        resized[index].Children = new BindableList<ChangeNotice>(StringTable.GetString(38616));
        resized[index].Link = new ValueHolder<ChangeNotice>(StringTable.GetString(38616));
        resized[index].Link.Value = new ChangeNotice(ResourceLookup.GetNumber(78256), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78264));
        resized[index].Parent = new ValueHolder<RangeItem>(StringTable.GetString(54544));
        resized[index].Parent.Value = new RangeItem(ResourceLookup.GetNumber(78268), ResourceLookup.GetNumber(78276), (RangeItem.ItemKind)ResourceLookup.GetFlag(78284));
        resized[index].Parent.CallbackMode = (Callback)ResourceLookup.GetFlag(78288);
        // Key, Value, selection, Children and Link come from sourceIndex, while Parent comes from
        // index.
        if (index < this.rowCount) {
          resized[index].Key = this.rows[sourceIndex].Key;
          resized[index].Value = this.rows[sourceIndex].Value;
          resized[index].IsSelected = this.rows[sourceIndex].IsSelected;
          resized[index].Children = this.Rows[sourceIndex].Children;
          resized[index].Link = this.rows[sourceIndex].Link;
          resized[index].Link.Value = this.rows[sourceIndex].Link.Value;
          resized[index].Parent = this.rows[index].Parent;
          resized[index].Parent.Value = this.rows[index].Parent.Value;
          resized[index].Parent.CallbackMode = this.rows[index].Parent.CallbackMode;
        }
        index += ResourceLookup.GetFlag(78292);
        sourceIndex += ResourceLookup.GetFlag(78296);
      }
      // The clamp uses >, so an index equal to d is kept. For example, a CurrentPageIndex of 7
      // with d = 5 becomes 5, and 5 with d = 5 stays 5.
      this.rowCount = d;
      if (this.CurrentPageIndex > d) {
        this.state.CurrentPageIndex = d;
      }
      // The state must receive the new array; otherwise it would keep reading the replaced one.
      this.rows = resized;
      this.state.Rows = this.rows;
    }

    public override void ApplyPassState() {
      base.ApplyPassState();
    }

    public override void ApplyRunState() {
      base.ApplyRunState();
      // Entering the run state sets IsLocked from a flag, and entering the idle state below sets
      // IsAborted the same way.
      this.IsLocked = (ResourceLookup.GetFlag(78300) != 0);
    }

    public override void ApplyIdleState() {
      base.ApplyIdleState();
      this.IsAborted = (ResourceLookup.GetFlag(78304) != 0);
    }

    public bool IsRunning {
      get {
        return this.running;
      }
    }

    /// <summary>
    /// Order: the hook runs first, then the base execution, then Prepare, which wires the navigator
    /// and events, and only after that is running set. The returned value comes from a flag.
    /// </summary>
    public override bool Execute(Context d) {
      Holder141.Invoke(this, d);
      bool result = base.Execute(d);
      this.Prepare();
      this.running = (ResourceLookup.GetFlag(78308) != 0);
      return ResourceLookup.GetFlag(78312) != 0;
    }

    /// <summary>
    /// Tag and Position read state.position, which the shown code sets only through the state's
    /// LeftIndicator and RemainingTime setters.
    /// </summary>
    public override string Tag {
      get {
        return this.state.position.ToString();
      }
    }

    public Label2 Position {
      get {
        return this.state.position;
      }
    }

    /// <summary>
    /// Formats state.failure, which is set only through the state's RightIndicator and Position
    /// setters.
    /// </summary>
    public override string Summary {
      get {
        return this.state.failure.Format();
      }
    }

    /// <summary>
    /// Rows is an array of structs, so the setter writes Key straight into the stored element.
    /// </summary>
    public override ChangeNotice Demand {
      get {
        return this.state.Rows[this.state.CurrentPageIndex - ResourceLookup.GetFlag(78316)].Key;
      }
      set {
        this.state.Rows[this.state.CurrentPageIndex - ResourceLookup.GetFlag(78320)].Key = value;
      }
    }

    public override int Sequence {
      get {
        return this.state.CurrentPageIndex;
      }
      set {
        this.state.CurrentPageIndex = value;
      }
    }

    /// <summary>
    /// Advances the navigator once and returns a flag-derived result.
    /// </summary>
    public override bool Evaluate() {
      this.MoveNext();
      return ResourceLookup.GetFlag(78324) != 0;
    }

    /// <summary>
    /// Returns an empty string while navigator is null, which is the case until Prepare assigns it.
    /// </summary>
    public string PageText {
      get {
        if (this.navigator == null) {
          return "";
        }
        return this.navigator.DisplayName;
      }
    }

    public bool IsReady {
      get {
        return this.state.IsReady;
      }
    }

    /// <summary>
    /// Each move replaces navigator with what a call on it returns. Calling any of them before
    /// Prepare throws NullReferenceException, because navigator starts null.
    /// </summary>
    public void MoveFirst() {
      this.navigator = this.navigator.Resolve();
    }

    public void MoveNext() {
      this.navigator = this.navigator.ReportError();
    }

    public void MovePrevious() {
      this.navigator = this.navigator.Simplify();
    }

    public void MoveLast() {
      this.navigator = this.navigator.Bind();
    }

    public void ReloadPage() {
      this.navigator = this.navigator.Lower();
    }

    public void Refresh() {
      this.navigator = this.navigator.Validate();
    }

    /// <summary>
    /// The state must exist before RowCount is set, because ResizeRows reads CurrentPageIndex and
    /// writes state.Rows. Here rows is still null and rowCount is 0 when the first resize runs.
    /// </summary>
    private void Initialize() {
      this.syncRoot = LockFactory.Create();
      this.state = new PageGrid.PageGridState();
      this.state.CurrentPageIndex = ResourceLookup.GetFlag(78328);
      this.state.Rows = this.rows;
      this.state.source = new PageGrid.RefreshHandler(this.OnRefresh);
      this.state.Timer = ControlHost.Create();
      this.state.buffer = defaultBuffer;
      this.RowCount = ResourceLookup.GetFlag(78332);
      this.SelectedRow = new ChangeNotice(ResourceLookup.GetNumber(78336), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(78344));
      this.SelectedKey = new Label2(ResourceLookup.GetNumber(78348), (Label2.TokenKind)ResourceLookup.GetFlag(78356));
      this.StartValue = new TextValue(ResourceLookup.GetNumber(78360), (TextValue.ModeKind)ResourceLookup.GetFlag(78368));
      this.InitialPosition = new Label2(ResourceLookup.GetNumber(78372), (Label2.TokenKind)ResourceLookup.GetFlag(78380));
      this.Limits.Range = new ItemCache<Label2>(new Label2(ResourceLookup.GetNumber(78384), (Label2.TokenKind)ResourceLookup.GetFlag(78392)), new Label2(ResourceLookup.GetNumber(78396), (Label2.TokenKind)ResourceLookup.GetFlag(78404)));
    }

    /// <summary>
    /// Copies the step's current settings into the shared state, then resets the rows, builds the
    /// navigator, schedules MoveLast and subscribes to host events. Each call adds new
    /// subscriptions, so a second Execute without Detach subscribes the handlers twice.
    /// </summary>
    private void Prepare() {
      this.state.items2 = this.Settings;
      this.state.editor = this.Editor;
      this.state.IsReady = (ResourceLookup.GetFlag(78408) != 0);
      this.state.CurrentPageIndex = ResourceLookup.GetFlag(78412);
      this.state.end = this.Unit;
      this.state.start = this.StepTime;
      this.state.text = this.Tolerance;
      this.state.startPoints[ResourceLookup.GetFlag(78416)] = this.StartPoint2;
      this.state.startPoints[ResourceLookup.GetFlag(78420)] = this.EndPoint2;
      this.state.onResume = this.ReferencePoint;
      this.state.current = base.Demand;
      this.state.items2 = this.Settings;
      this.state.editor = this.Editor;
      this.state.Rows = this.rows;
      this.state.onStop = this.selectedRowItem.Value;
      this.state.onStart = this.startValueItem.Value;
      this.state.onPause[ResourceLookup.GetFlag(78424)] = this.selectedKeyItem.Value;
      // Reads a startPoints slot written a few lines above, so it must come after those
      // assignments.
      this.state.onPause[ResourceLookup.GetFlag(78428)] = this.state.startPoints[ResourceLookup.GetFlag(78432)];
      this.state.initialPosition = this.initialPositionItem.Value;
      this.state.maximum = this.limits.Range.Maximum;
      this.state.buffer = this.defaultBuffer;
      // Reset runs before the navigator is created, so the navigator sees fresh Link values.
      this.Reset();
      this.navigator = new ResolvedSymbol(this.state);
      Scheduler.Add(new Scheduler.ScheduleTask(this.MoveLast));
      this.Host.ResetRequested += new ControlHost.ResetHandler(this.MovePrevious);
      this.Host.StateChanged += new ControlHost.StateChangedHandler(this.Refresh);
      this.navigator = this.navigator.Resolve();
    }

    /// <summary>
    /// Removing a newly created delegate works because delegate equality compares target and
    /// method. OnRefresh calls this when a run ends.
    /// </summary>
    private void Detach() {
      this.Host.ResetRequested -= new ControlHost.ResetHandler(this.MovePrevious);
      Scheduler.Remove(new Scheduler.ScheduleTask(this.MoveLast));
      this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.Refresh);
    }

    /// <summary>
    /// When ready, this takes the lock and acts only if running. It clears running, fails the step
    /// with LastError, detaches and reports: the two error kinds picked by flags get ReportError
    /// then Stop, other errors get ReportError then Finish, and no error gets Finish alone.
    /// </summary>
    private void OnRefresh() {
      if (this.state.IsReady) {
        object key = this.syncRoot;
        bool flag = ResourceLookup.GetFlag(78436) != 0;
        try {
          // The flag is passed by ref so the finally block releases only a lock that was taken.
          Holder092.Enter(key, ref flag);
          if (this.running) {
            // Running is cleared first, so a later refresh that takes the lock finds it false and
            // skips the ending sequence.
            this.running = (ResourceLookup.GetFlag(78440) != 0);
            this.Fail(this.state.LastError);
            this.Detach();
            if (this.state.LastError != TestStep.ErrorType.None) {
              bool flag2 = ResourceLookup.GetFlag(78444) != 0;
              if (this.state.LastError == (TestStep.ErrorType)ResourceLookup.GetFlag(78448) || this.state.LastError == (TestStep.ErrorType)ResourceLookup.GetFlag(78452)) {
                InstanceHolder1402.Get(this).ReportError(ref flag2, this.ResultText);
                InstanceHolder1402.Get(this).Stop();
              }
              else {
                InstanceHolder1402.Get(this).ReportError(ref flag2, this.ResultText);
                InstanceHolder1402.Get(this).Finish();
              }
            }
            else {
              InstanceHolder1402.Get(this).Finish();
            }
          }
        }
        finally {
          if (flag) {
            InstanceHolder0552.Exit(key);
          }
        }
      }
      else {
        // While the state is not ready, this only shows progress using a value from ResourceLookup
        // and its text form.
        float num = ResourceLookup.GetSingle(78456);
        InstanceHolder1402.Get(this).ShowProgress(num, Converter.ToText(ref num));
      }
    }
  }
}
