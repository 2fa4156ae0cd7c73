/*
 * Defines a test step that copies its configured labels, dimensions and flags into a shared
 * NodeState and drives a chain of state objects over that state. Execute runs the base step and
 * then Prepare, which fills NodeState, calls Reset, starts a StartState2 on that state and wires
 * scheduler ticks and host events to transition methods. Each transition method replaces
 * currentState with whatever the current state object returns. When NodeState's action handler
 * calls OnAction on an active, pending step, it records the error, unhooks the events, copies the
 * results out and completes through InstanceHolder1402 with a fault, warning or plain outcome.
 * Most constants are read by key from ResourceLookup and StringTable.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Test step whose editable parameters live in ValueBox and NamedValue wrappers, and whose
    /// runtime data lives in a NodeState object shared with the state chain.
    /// </summary>
    public sealed class ProcessingNode : TestStep
    {
        private static string reservedText0;
        private static string reservedText1;
        private static string reservedText2;
        private static string reservedText3;
        private static string reservedText4;
        private static string reservedText5;
        private static string reservedText6;
        private static string reservedText7;
        private static string reservedText8;
        private static string reservedText9;
        private static string reservedText10;
        private static string reservedText11;
        private static string reservedText12;
        /// <summary>
        /// Created in Initialize and handed to NodeState, so the node and its states work on the
        /// same list; Reset rewrites the head and body of each entry.
        /// </summary>
        private List<Segment> segments;
        /// <summary>
        /// Each parameter wrapper pairs a table string with a default built from looked-up values;
        /// the public properties below read and write only its Value.
        /// </summary>
        private ValueBox<Label2> valueParameter1 = new ValueBox<Label2>(StringTable.GetString(78778), new Label2(ResourceLookup.GetValue(87388), (Label2.TokenKind)ResourceLookup.GetFlag(87396)));
        private ValueBox<Label2> valueParameter2 = new ValueBox<Label2>(StringTable.GetString(78803), new Label2(ResourceLookup.GetValue(87400), (Label2.TokenKind)ResourceLookup.GetFlag(87408)));
        private ValueBox<Label2> valueParameter3 = new ValueBox<Label2>(StringTable.GetString(70568), new Label2(ResourceLookup.GetValue(87412), (Label2.TokenKind)ResourceLookup.GetFlag(87420)));
        private ValueBox<ComparableValue> comparisonParameter = new ValueBox<ComparableValue>(StringTable.GetString(70483), new ComparableValue(ResourceLookup.GetValue(87424), (ComparableValue.DateStyle)ResourceLookup.GetFlag(87432)));
        private ValueBox<Dimension> dimensionParameter = new ValueBox<Dimension>(StringTable.GetString(70510), new Dimension(ResourceLookup.GetValue(87436), ResourceLookup.GetValue(87444), (Dimension.ElementKind)ResourceLookup.GetFlag(87452)));
        private NamedValue<Dimension> dimensionSetting1 = new NamedValue<Dimension>(StringTable.GetString(70638), new Dimension(ResourceLookup.GetValue(87456), ResourceLookup.GetValue(87464), (Dimension.ElementKind)ResourceLookup.GetFlag(87472)));
        private ValueBox<ChangeNotice> changeParameter = new ValueBox<ChangeNotice>(StringTable.GetString(41599), new ChangeNotice(ResourceLookup.GetValue(87476), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(87484)));
        private ValueBox<Anchor> anchorParameter = new ValueBox<Anchor>(StringTable.GetString(70533), new Anchor(ResourceLookup.GetValue(87488), (Anchor.AnnotationKind)ResourceLookup.GetFlag(87496)));
        private NamedValue<Dimension> dimensionSetting2 = new NamedValue<Dimension>(StringTable.GetString(70603), new Dimension(ResourceLookup.GetValue(87500), ResourceLookup.GetValue(87508), (Dimension.ElementKind)ResourceLookup.GetFlag(87516)));
        private NamedValue<bool> flagSetting1 = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(87520) != 0);
        private NamedValue<bool> flagSetting2 = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(87524) != 0);
        /// <summary>
        /// Built in the constructor rather than at declaration; Clone gives the copy a new
        /// BindableList over a cloned item cache and the same anchor point.
        /// </summary>
        private BindableList<Label2> labelList;
        private BindableList<Dimension> dimensionList;
        /// <summary>
        /// Output holders; OnAction fills their values from NodeState, and Reset and Prepare set
        /// their values and modes.
        /// </summary>
        private ValueHolder<Label2> labelResult = new ValueHolder<Label2>(StringTable.GetString(64378));
        private ValueHolder<Dimension> dimensionResult = new ValueHolder<Dimension>(StringTable.GetString(64514));
        /// <summary>
        /// Set at the end of Execute and read and cleared inside the lock in OnAction, which acts
        /// only while it holds.
        /// </summary>
        private bool isPending;
        /// <summary>
        /// Shared with the state objects: Prepare copies parameters into it, and the state chain
        /// and OnAction read results and the error from it.
        /// </summary>
        private NodeState state;
        /// <summary>
        /// Assigned only in Prepare, so StateName reports an empty string and the transition
        /// methods have no state to call until Execute has run.
        /// </summary>
        private ParseState currentState;
        /// <summary>
        /// Lock object from LockFactory that OnAction holds while it checks and clears isPending.
        /// </summary>
        private object syncRoot;

        public ProcessingNode()
        {
            // Both lists start with an ItemCache of two looked-up defaults and an anchor;
            // Initialize must run after this because it builds NodeState and the segment list.
            this.labelList = new BindableList<Label2>(StringTable.GetString(64378), new ItemCache<Label2>(new Label2(ResourceLookup.GetValue(87528), (Label2.TokenKind)ResourceLookup.GetFlag(87536)), new Label2(ResourceLookup.GetValue(87540), (Label2.TokenKind)ResourceLookup.GetFlag(87548))), new Anchor(ResourceLookup.GetValue(87552), (Anchor.AnnotationKind)ResourceLookup.GetFlag(87560)));
            this.dimensionList = new BindableList<Dimension>(StringTable.GetString(64514), new ItemCache<Dimension>(new Dimension(ResourceLookup.GetValue(87564), ResourceLookup.GetValue(87572), (Dimension.ElementKind)ResourceLookup.GetFlag(87580)), new Dimension(ResourceLookup.GetValue(87584), ResourceLookup.GetValue(87592), (Dimension.ElementKind)ResourceLookup.GetFlag(87600))), new Anchor(ResourceLookup.GetValue(87604), (Anchor.AnnotationKind)ResourceLookup.GetFlag(87612)));
            this.Initialize();
        }

        /// <summary>
        /// Uses the same table entry that Clone passes to PrimaryRegistry to create a new instance,
        /// so the two stay tied together.
        /// </summary>
        public override string Label
        {
            get
            {
                return StringTable.GetString(56425);
            }
        }

        /// <summary>
        /// Whether the step is mandatory is not fixed in code; it is the nonzero test of a
        /// looked-up flag.
        /// </summary>
        public override bool IsMandatory
        {
            get
            {
                return ResourceLookup.GetFlag(86996) != 0;
            }
        }

        public List<Segment> Segments
        {
            get
            {
                return this.segments;
            }
        }

        /// <summary>
        /// Reads from a NodeState slot rather than the base; the setter writes both so that the
        /// base and the state chain see the same start point.
        /// </summary>
        public override Label2 StartPoint2
        {
            get
            {
                return this.state.slots[ResourceLookup.GetFlag(87000)];
            }
            set
            {
                base.StartPoint2 = value;
                this.state.slots[ResourceLookup.GetFlag(87004)] = value;
            }
        }

        /// <summary>
        /// Plain pass-throughs to the parameter wrappers; Prepare copies these values into
        /// NodeState, so changes made after Execute do not reach the running states.
        /// </summary>
        public Label2 FirstValue
        {
            get
            {
                return this.valueParameter1.Value;
            }
            set
            {
                this.valueParameter1.Value = value;
            }
        }

        public Label2 SecondValue
        {
            get
            {
                return this.valueParameter2.Value;
            }
            set
            {
                this.valueParameter2.Value = value;
            }
        }

        public Label2 ThirdValue
        {
            get
            {
                return this.valueParameter3.Value;
            }
            set
            {
                this.valueParameter3.Value = value;
            }
        }

        public ComparableValue ComparisonValue
        {
            get
            {
                return this.comparisonParameter.Value;
            }
            set
            {
                this.comparisonParameter.Value = value;
            }
        }

        public Dimension FirstDimension
        {
            get
            {
                return this.dimensionParameter.Value;
            }
            set
            {
                this.dimensionParameter.Value = value;
            }
        }

        public Dimension SecondDimension
        {
            get
            {
                return this.dimensionSetting1.Value;
            }
            set
            {
                this.dimensionSetting1.Value = value;
            }
        }

        public ChangeNotice Change
        {
            get
            {
                return this.changeParameter.Value;
            }
            set
            {
                this.changeParameter.Value = value;
            }
        }

        public Anchor AnchorValue
        {
            get
            {
                return this.anchorParameter.Value;
            }
            set
            {
                this.anchorParameter.Value = value;
            }
        }

        public Dimension ThirdDimension
        {
            get
            {
                return this.dimensionSetting2.Value;
            }
            set
            {
                this.dimensionSetting2.Value = value;
            }
        }

        public BindableList<Label2> LabelList
        {
            get
            {
                return this.labelList;
            }
            set
            {
                this.labelList = value;
            }
        }

        public BindableList<Dimension> DimensionList
        {
            get
            {
                return this.dimensionList;
            }
            set
            {
                this.dimensionList = value;
            }
        }

        /// <summary>
        /// Read-only here; the value is set only through Reset and OnAction.
        /// </summary>
        public Label2 LabelResult
        {
            get
            {
                return this.labelResult.Value;
            }
        }

        /// <summary>
        /// Writable mode of the label result holder; Prepare and Reset both assign it through this
        /// property.
        /// </summary>
        public Callback LabelResultMode
        {
            get
            {
                return this.labelResult.Mode;
            }
            set
            {
                this.labelResult.Mode = value;
            }
        }

        public Dimension DimensionResult
        {
            get
            {
                return this.dimensionResult.Value;
            }
        }

        public Callback DimensionResultMode
        {
            get
            {
                return this.dimensionResult.Mode;
            }
            set
            {
                this.dimensionResult.Mode = value;
            }
        }

        /// <summary>
        /// Restores each segment's head and body and both result holders to looked-up defaults;
        /// tail and footer are left as they are.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // The start, limit and step of the loop all come from lookups, and the limit is
            // whatever Holder121.Call returns for the segment list.
            for (int i = ResourceLookup.GetFlag(87236); i < Holder121.Call(this.segments); i += ResourceLookup.GetFlag(87272))
            {
                ItemAccessor.Call(this.segments, i).head = new Label2(ResourceLookup.GetValue(87240), (Label2.TokenKind)ResourceLookup.GetFlag(87248));
                ItemAccessor.Call(this.segments, i).body = new Dimension(ResourceLookup.GetValue(87252), ResourceLookup.GetValue(87260), (Dimension.ElementKind)ResourceLookup.GetFlag(87268));
            }
            this.labelResult.Value = new Label2(ResourceLookup.GetValue(87276), (Label2.TokenKind)ResourceLookup.GetFlag(87284));
            this.labelResult.Mode = (Callback)ResourceLookup.GetFlag(87288);
            this.dimensionResult.Value = new Dimension(ResourceLookup.GetValue(87292), ResourceLookup.GetValue(87300), (Dimension.ElementKind)ResourceLookup.GetFlag(87308));
            this.dimensionResult.Mode = (Callback)ResourceLookup.GetFlag(87312);
            // Sets the label result mode a second time, through the property, after the direct
            // assignment above.
            this.LabelResultMode = (Callback)ResourceLookup.GetFlag(87316);
        }

        public override void ApplyPassState()
        {
            base.ApplyPassState();
        }

        public override void ApplyRunState()
        {
            base.ApplyRunState();
        }

        /// <summary>
        /// Runs base idle handling and then sets IsFinished from a looked-up flag.
        /// </summary>
        public override void ApplyIdleState()
        {
            base.ApplyIdleState();
            this.IsFinished = ResourceLookup.GetFlag(87320) != 0;
        }

        /// <summary>
        /// Builds a new node from the registry instead of using the argument, copies the parameter
        /// values onto it and returns that node.
        /// </summary>
        public override StateSnapshot Clone(StateSnapshot d)
        {
            // The as-cast yields null if the registry returns a different type, and the
            // assignments below would then throw.
            ProcessingNode e = PrimaryRegistry.Instance.Create(StringTable.GetString(56425)) as ProcessingNode;
            StateSnapshot h = base.Clone(e);
            e.FirstValue = this.FirstValue;
            e.SecondValue = this.SecondValue;
            e.ThirdValue = this.ThirdValue;
            e.Change = this.Change;
            e.ComparisonValue = this.ComparisonValue;
            e.FirstDimension = this.FirstDimension;
            e.AnchorValue = this.AnchorValue;
            e.ThirdValue = this.ThirdValue;
            // A new BindableList is built for the copy so that it does not share the list object
            // with this node.
            e.LabelList = new BindableList<Label2>(StringTable.GetString(64378), this.labelList.Items.Clone(), this.labelList.AnchorPoint);
            e.DimensionList = new BindableList<Dimension>(StringTable.GetString(64514), this.dimensionList.Items.Clone(), this.dimensionList.AnchorPoint);
            e.ThirdDimension = this.ThirdDimension;
            e.SecondDimension = this.SecondDimension;
            return e;
        }

        public bool IsPending
        {
            get
            {
                return this.isPending;
            }
        }

        /// <summary>
        /// The order matters: the Holder141 call and base execution come first, then Prepare wires
        /// up NodeState and the state chain, and only then is isPending set from a flag, so
        /// OnAction cannot complete the step before it is prepared.
        /// </summary>
        public override bool Execute(Context d)
        {
            Holder141.Invoke(this, d);
            base.Execute(d);
            this.Prepare();
            this.isPending = ResourceLookup.GetFlag(87324) != 0;
            return ResourceLookup.GetFlag(87328) != 0;
        }

        /// <summary>
        /// Moves the state chain by calling Abort on the current state and returns a looked-up
        /// flag.
        /// </summary>
        public override bool Evaluate()
        {
            this.currentState = this.currentState.Abort();
            return ResourceLookup.GetFlag(87332) != 0;
        }

        /// <summary>
        /// Tag and Summary format NodeState's current and result values, so they reflect whatever
        /// the state chain last stored.
        /// </summary>
        public override string Tag
        {
            get
            {
                return this.state.current.ToString();
            }
        }

        public override string Summary
        {
            get
            {
                return this.state.result.ToDisplayString();
            }
        }

        /// <summary>
        /// Returns an empty string before Prepare has created the first state.
        /// </summary>
        public string StateName
        {
            get
            {
                return ((this.currentState == null) ? "" : this.currentState.Description);
            }
        }

        public bool IsStepActive
        {
            get
            {
                return this.state.isActive;
            }
        }

        public Label2 CurrentValue
        {
            get
            {
                return this.state.current;
            }
        }

        public ComparableValue ResultValue
        {
            get
            {
                return this.state.result;
            }
        }

        /// <summary>
        /// Each transition method swaps currentState for the state returned by one call: Promote
        /// uses Begin and Demote uses Abort.
        /// </summary>
        public void Promote()
        {
            this.currentState = this.currentState.Begin();
        }

        public void Demote()
        {
            this.currentState = this.currentState.Abort();
        }

        /// <summary>
        /// Host ResetRequested calls this (Step), Completed calls Expand (Close), the scheduler
        /// calls Collapse (Tick) and StateChanged calls Rebalance (Verify).
        /// </summary>
        public void Compact()
        {
            this.currentState = this.currentState.Step();
        }

        public void Expand()
        {
            this.currentState = this.currentState.Close();
        }

        public void Collapse()
        {
            this.currentState = this.currentState.Tick();
        }

        public void Rebalance()
        {
            this.currentState = this.currentState.Verify();
        }

        /// <summary>
        /// Called once from the constructor; it creates the lock, NodeState and the segment list
        /// and points NodeState's action handler at OnAction.
        /// </summary>
        private void Initialize()
        {
            this.syncRoot = LockFactory.Invoke();
            this.state = new NodeState();
            this.segments = InstanceHolder1222.Invoke();
            this.state.segments = this.segments;
            this.state.actionHandler = new ProcessingNode.ActionHandler(this.OnAction);
            // Seeds a start-point slot from the base so that StartPoint2 reads a value before the
            // first Execute.
            this.state.slots[ResourceLookup.GetFlag(87336)] = base.StartPoint2;
            this.state.events = ControlHost.GetInstance();
        }

        /// <summary>
        /// Snapshot of all configuration into NodeState, followed by Reset, a new StartState2 and
        /// event wiring; the state is filled first because StartState2 is built from it.
        /// </summary>
        private void Prepare()
        {
            StaticHolder04.Call(this.segments);
            this.DimensionResultMode = (Callback)ResourceLookup.GetFlag(87340);
            this.LabelResultMode = (Callback)ResourceLookup.GetFlag(87344);
            // Log messages from the state chain go to this step's Log through the data handler.
            this.state.dataHandler = new ProcessingNode.DataHandler(this.Log);
            this.state.settings = this.Settings;
            this.state.snapshot = this.Editor;
            this.state.segments = this.segments;
            this.state.isActive = ResourceLookup.GetFlag(87348) != 0;
            this.state.mode = this.Tolerance;
            this.state.slots[ResourceLookup.GetFlag(87352)] = base.StartPoint2;
            this.state.slots[ResourceLookup.GetFlag(87356)] = base.EndPoint2;
            this.state.title = base.ReferencePoint;
            this.state.changeNotice = this.Demand;
            this.state.isEnabled = this.IsEnabled;
            this.state.alignment = this.Alignment;
            // The secondary alignment replaces the normal one when the licence-name check against
            // a table string passes or the licence is privileged.
            if (InstanceHolder0712.Invoke(SingletonHolder027.Call(Licensing.Name), StringTable.GetString(70866)) || Licensing.IsPrivileged)
            {
                this.state.alignment = this.SecondaryAlignment;
            }
            this.state.caption = this.Unit;
            this.state.suffix = this.StepTime;
            this.state.firstValue = this.valueParameter1.Value;
            this.state.secondValue = this.valueParameter2.Value;
            this.state.thirdValue = this.valueParameter3.Value;
            this.state.firstDimension = this.dimensionParameter.Value;
            this.state.secondDimension = this.dimensionSetting1.Value;
            this.state.thirdDimension = this.dimensionSetting2.Value;
            this.state.change = this.changeParameter.Value;
            this.state.comparison = this.comparisonParameter.Value;
            this.state.anchor = this.anchorParameter.Value;
            // The error is reset to a looked-up start value before each run; OnAction later reads
            // it to choose the outcome.
            this.state.error = (ErrorType)ResourceLookup.GetFlag(87360);
            // Reset runs after the parameter copy and clears segments and results, so values from
            // an earlier run do not carry over.
            this.Reset();
            this.currentState = new StartState2(this.state);
            // Subscriptions made here are undone in Detach; without that, the host and scheduler
            // would keep calling this node's transition methods after it completes.
            Scheduler.Register(new Scheduler.ScheduleTask(this.Collapse));
            this.Host.ResetRequested += new ControlHost.ResetHandler(this.Compact);
            this.Host.Completed += new ControlHost.CompleteHandler(this.Expand);
            this.Host.StateChanged += new ControlHost.StateChangedHandler(this.Rebalance);
            // The first transition runs at once, with all handlers already attached.
            this.currentState = this.currentState.Begin();
        }

        /// <summary>
        /// Writes the base start point back into its slot, then removes the three host handlers and
        /// the scheduler task added in Prepare; new delegate instances match the originals because
        /// they wrap the same method on the same target.
        /// </summary>
        private void Detach()
        {
            this.state.slots[ResourceLookup.GetFlag(87364)] = base.StartPoint2;
            this.Host.Completed -= new ControlHost.CompleteHandler(this.Expand);
            this.Host.ResetRequested -= new ControlHost.ResetHandler(this.Compact);
            Scheduler.Unregister(new Scheduler.ScheduleTask(this.Collapse));
            this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.Rebalance);
        }

        /// <summary>
        /// Invoked through NodeState's action handler; it completes the step at most once per
        /// Execute, because isPending is cleared under the lock before any other work.
        /// </summary>
        private void OnAction()
        {
            if (this.state.isActive)
            {
                // The lock is taken through Holder092 with a flag passed by reference, and the
                // finally block releases it only if that flag says it was taken.
                object thisLock = this.syncRoot;
                bool lockTaken = ResourceLookup.GetFlag(87368) != 0;
                try
                {
                    Holder092.Invoke(thisLock, ref lockTaken);
                    if (this.isPending)
                    {
                        this.isPending = ResourceLookup.GetFlag(87372) != 0;
                        this.Fail(this.state.error);
                        // Unhooks events before the results are copied, so no further ticks or
                        // host events move the state chain during completion.
                        this.Detach();
                        this.labelResult.Value = this.state.labelResult;
                        this.dimensionResult.Value = this.state.dimensionResult;
                        // An error equal to Normal skips the result display and goes straight to a
                        // plain Complete.
                        if (this.state.error != ErrorType.Normal)
                        {
                            bool showNow = ResourceLookup.GetFlag(87376) != 0;
                            ErrorType errorType = this.state.error;
                            // The error is offset by a looked-up base: offsets 0 and 15 finish
                            // with a fault, offsets 1 to 6 and 8 with a warning, and any other
                            // offset, including 7, with a plain Complete, each after the result
                            // text is shown.
                            switch ((int)errorType - ResourceLookup.GetFlag(87380))
                            {
                                case 0:
                                case 15:
                                    InstanceHolder1402.Invoke(this).ShowResult(ref showNow, this.ResultText);
                                    InstanceHolder1402.Invoke(this).CompleteWithFault();
                                    return;

                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 8:
                                    InstanceHolder1402.Invoke(this).ShowResult(ref showNow, this.ResultText);
                                    InstanceHolder1402.Invoke(this).CompleteWithWarning();
                                    return;

                                default:
                                    InstanceHolder1402.Invoke(this).ShowResult(ref showNow, this.ResultText);
                                    InstanceHolder1402.Invoke(this).Complete();
                                    return;
                            }
                        }
                        InstanceHolder1402.Invoke(this).Complete();
                    }
                }
                finally
                {
                    // Because lockTaken starts from a looked-up flag, release depends on the
                    // acquiring call having set it.
                    if (lockTaken)
                    {
                        InstanceHolder0552.Invoke(thisLock);
                    }
                }
            }
            else
            {
                // While NodeState is not active, each call only reports progress using a looked-up
                // number and its converted form.
                float num3 = ResourceLookup.GetSingle(87384);
                InstanceHolder1402.Invoke(this).UpdateProgress(num3, Converter.Invoke(ref num3));
            }
        }

        /// <summary>
        /// One entry of the shared segment list, with four values that each start at looked-up
        /// defaults.
        /// </summary>
        public sealed class Segment
        {
            public Label2 head = new Label2(ResourceLookup.GetValue(90236), (Label2.TokenKind)ResourceLookup.GetFlag(90244));
            public Dimension body = new Dimension(ResourceLookup.GetValue(90248), ResourceLookup.GetValue(90256), (Dimension.ElementKind)ResourceLookup.GetFlag(90264));
            public Dimension tail = new Dimension(ResourceLookup.GetValue(90268), ResourceLookup.GetValue(90276), (Dimension.ElementKind)ResourceLookup.GetFlag(90284));
            public Dimension footer = new Dimension(ResourceLookup.GetValue(90288), ResourceLookup.GetValue(90296), (Dimension.ElementKind)ResourceLookup.GetFlag(90304));
        }

        /// <summary>
        /// Mutable bag shared by the node and the state objects; Prepare writes most fields, the
        /// state chain is expected to fill the results and error, and OnAction reads them back.
        /// </summary>
        public sealed class NodeState
        {
            /// <summary>
            /// Bound to OnAction in Initialize; dataHandler is bound to Log in Prepare.
            /// </summary>
            public ProcessingNode.ActionHandler actionHandler;
            public ProcessingNode.DataHandler dataHandler;
            public bool isActive;
            public Callback callback;
            public ControlHost events;
            public List<ProcessingNode.Segment> segments;
            public AppSettings settings;
            public EditorSnapshot snapshot;
            public ChangeNotice changeNotice;
            public bool isEnabled;
            public ContentAlign alignment;
            public Label2 firstValue;
            public Label2 secondValue;
            public Label2 thirdValue;
            public TextValue mode;
            public Label2 title;
            public Label2 suffix;
            public Label2 current;
            public ComparableValue comparison;
            public Dimension firstDimension;
            public Dimension secondDimension;
            public Dimension thirdDimension;
            public Dimension dimensionResult;
            public Label2 labelResult;
            public ChangeNotice change;
            public Anchor anchor;
            public ComparableValue caption;
            public ComparableValue result;
            public ErrorType error;
            public bool isValid;
            public bool hasErrors;
            /// <summary>
            /// Slot array sized by a lookup; the start and end points are stored at indexes that
            /// are also looked up.
            /// </summary>
            public Label2[] slots = new Label2[ResourceLookup.GetFlag(90308)];
            /// <summary>
            /// Alternate read-only names for fields above; each returns the field it names and adds
            /// no logic.
            /// </summary>
            public AppSettings setpoint => settings;
            public EditorSnapshot profile => snapshot;
            public ChangeNotice target => changeNotice;
            public ChangeNotice tolerance => change;
            public bool rate => isEnabled;
            public ContentAlign duration => alignment;
        }

        /// <summary>
        /// No-argument callback used by NodeState to trigger OnAction.
        /// </summary>
        public delegate void ActionHandler();

        /// <summary>
        /// Callback that takes one string; Prepare binds it to Log.
        /// </summary>
        public delegate void DataHandler(string Data);
    }
}
