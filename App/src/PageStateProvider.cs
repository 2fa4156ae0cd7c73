/*
 * Runs one test step that walks a page through a chain of parser states, all sharing one
 * PageStateData. Execute copies the step's settings and measurements into that data and starts an
 * OpeningState. It also hooks the scheduler and host events, so refreshes, host resets and host
 * state changes each move the parser to its next state. HandleCallback is reached through the
 * data's callback delegate. It shows progress until the data is ready, then fails the step with
 * the recorded error and either repeats or proceeds. Load, Save, Clone and CopyFrom carry the
 * value cell and the entry list between instances.
 */
using BoschCode;
using ContiCode;
using DensoCode;
using FormOp;
using HAppPgCCL;
using HBrdACB3;
using HClsGenFn;
using HCmpChkF;
using HCrdPck;
using HDevIoLib;
using HDiagnostics;
using HEnviron;
using HFDevAK;
using HFnSpKeys;
using HGDspCtrl;
using HIOCtrlFn;
using HInjCode;
using HLOptLib;
using HLVRegLib;
using HLocalise;
using HOptAPI;
using HPartsCrdPck;
using HPrjDatRw;
using HProgInfo;
using HQirApAf;
using HQrCrypt;
using HSIdata;
using HStateAlgn;
using HStatistics;
using HTestCrdCtrl;
using HTestCtrl;
using HThunderUI;
using HTskCtrl;
using HTxtCryptRw;
using HTxtDatRw;
using HXmlCryptRw;
using HXmlDatRw;
using HXqChars;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
namespace App
{
    public sealed class PageStateProvider : TestStep
    {
        /// <summary>
        /// Builds the two options and a default entry list from resource values, then runs
        /// Initialize, which creates the state cell, the shared data and the lock before any member
        /// below can use them.
        /// </summary>
        public PageStateProvider()
        {
            this.primaryOption = new NamedValue<bool>(StringTable.GetString(70933), ResourceLookup.GetFlag(87980) != 0);
            this.secondaryOption = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(87984) != 0);
            this.entries = new BindableList<NameValue>(StringTable.GetString(64441), new ItemCache<NameValue>(new NameValue(ResourceLookup.GetName(87988), (NameValue.ValueKind)ResourceLookup.GetFlag(87996)), new NameValue(ResourceLookup.GetName(88000), (NameValue.ValueKind)ResourceLookup.GetFlag(88008))), new Anchor(ResourceLookup.GetName(88012), (Anchor.AnnotationKind)ResourceLookup.GetFlag(88020)));
            this.Initialize();
        }

        public override string Label
        {
            get
            {
                return StringTable.GetString(25155);
            }
        }

        public override bool IsMandatory
        {
            get
            {
                return ResourceLookup.GetFlag(87760) != 0;
            }
        }

        public override bool IsAutoStart
        {
            get
            {
                return ResourceLookup.GetFlag(87764) != 0;
            }
        }

        public override bool IsLoggable
        {
            get
            {
                return ResourceLookup.GetFlag(87768) != 0;
            }
        }

        public BindableList<NameValue> Entries
        {
            get
            {
                return this.entries;
            }
            set
            {
                this.entries = value;
            }
        }

        /// <summary>
        /// Reads and writes go through state.Cell, so this property and ValueHandler stay in step
        /// with Load, Save and Reset, which use the same cell.
        /// </summary>
        public NameValue CurrentValue
        {
            get
            {
                return this.state.Cell.Value;
            }
            set
            {
                this.state.Cell.Value = value;
            }
        }

        public Callback ValueHandler
        {
            get
            {
                return this.state.Cell.Handler;
            }
            set
            {
                this.state.Cell.Handler = value;
            }
        }

        public PageStateProvider.StateHolder State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// The cell is loaded only when the base load succeeds; otherwise the result comes from a
        /// resource flag and the cell keeps its value. Save follows the same rule.
        /// </summary>
        public override bool Load(IRequestReader reader, string name)
        {
            bool result;
            if (base.Load(reader, name))
            {
                result = this.state.Cell.Load(reader, name);
            }
            else
            {
                result = ResourceLookup.GetFlag(87796) != 0;
            }
            return result;
        }

        public override bool Save(IRequestReader reader, string name)
        {
            bool result;
            if (base.Save(reader, name))
            {
                result = this.state.Cell.Save(reader, name);
            }
            else
            {
                result = ResourceLookup.GetFlag(87800) != 0;
            }
            return result;
        }

        /// <summary>
        /// After the base reset, the cell value and handler go back to their resource defaults.
        /// Prepare calls this and then replaces the value again.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.state.Cell.Value = new NameValue(ResourceLookup.GetName(87804), (NameValue.ValueKind)ResourceLookup.GetFlag(87812));
            this.state.Cell.Handler = (Callback)ResourceLookup.GetFlag(87816);
        }

        /// <summary>
        /// The source must be a SessionState2, since the as cast gives null for any other type and
        /// the next line reads from it. The new value takes its kind from the first cached entry,
        /// and all of this runs before the base copy.
        /// </summary>
        public override bool CopyFrom(StateSnapshot source)
        {
            SessionState2 session = source as SessionState2;
            this.Entries = session.Entries;
            this.CurrentValue = new NameValue(ResourceLookup.GetName(87820), this.Entries.Cache.First.Kind);
            this.ValueHandler = (Callback)ResourceLookup.GetFlag(87828);
            return base.CopyFrom(source);
        }

        /// <summary>
        /// Makes a fresh instance through the registry under the step's label, lets the base copy
        /// into it, and gives it its own clone of the entry cache while sharing the anchor. The
        /// clone is returned, not the snapshot argument.
        /// </summary>
        public override StateSnapshot Clone(StateSnapshot snapshot)
        {
            PageStateProvider clone = PrimaryRegistry.Instance.Create(StringTable.GetString(25155)) as PageStateProvider;
            StateSnapshot baseCopy = base.Clone(clone);
            clone.Entries = new BindableList<NameValue>(StringTable.GetString(64441), this.Entries.Cache.Clone(), this.Entries.Anchor);
            clone.ResetState();
            return clone;
        }

        public override void ApplyPassState()
        {
            base.ApplyPassState();
        }

        /// <summary>
        /// The three status flags are set after the base call, so these resource values take
        /// precedence over whatever the base set.
        /// </summary>
        public override void ApplyRunState()
        {
            base.ApplyRunState();
            IsStarted = (ResourceLookup.GetFlag(87832) != 0);
            IsFinished = (ResourceLookup.GetFlag(87836) != 0);
            IsPassed = (ResourceLookup.GetFlag(87840) != 0);
        }

        public override void ApplyIdleState()
        {
            base.ApplyIdleState();
        }

        public bool IsPending
        {
            get
            {
                return this.pending;
            }
        }

        /// <summary>
        /// Order matters: the base runs before Prepare wires the parser and events, and pending is
        /// assigned only after Prepare. Any callback raised while Prepare runs therefore still sees
        /// the earlier pending value.
        /// </summary>
        public override bool Execute(Context context)
        {
            Holder141.Invoke(this, context);
            base.Execute(context);
            this.Prepare();
            this.pending = (ResourceLookup.GetFlag(87844) != 0);
            return ResourceLookup.GetFlag(87848) != 0;
        }

        public override string Tag
        {
            get
            {
                return this.data.Previous.ToString();
            }
        }

        public override string Summary
        {
            get
            {
                return this.data.Names.Format();
            }
        }

        /// <summary>
        /// Aborts the current parser state, which needs Prepare to have created it, and then
        /// returns a resource flag.
        /// </summary>
        public override bool Evaluate()
        {
            this.PreviousNode();
            return ResourceLookup.GetFlag(87852) != 0;
        }

        public string StateText
        {
            get
            {
                // The parser stays null until Prepare runs, so the text is empty before the first
                // Execute.
                return (this.parser == null) ? "" : this.parser.Message;
            }
        }

        public bool IsReady
        {
            get
            {
                return this.data.IsReady;
            }
        }

        /// <summary>
        /// Each transition below replaces the parser with the state it returns. They all need a
        /// parser that Prepare has already set.
        /// </summary>
        public void NextNode()
        {
            this.parser = this.parser.Open();
        }

        public void PreviousNode()
        {
            this.parser = this.parser.Abort();
        }

        public void OnNodeChanged()
        {
            this.parser = this.parser.Accept();
        }

        public void OnRefreshRequested()
        {
            this.parser = this.parser.Skip();
        }

        public void OnPageChanged()
        {
            this.parser = this.parser.Reject();
        }

        /// <summary>
        /// The cell is created before its value is set and before data.Holder copies the struct.
        /// data.Callback is bound to HandleCallback so the shared data can reach back into this
        /// step.
        /// </summary>
        private void Initialize()
        {
            this.syncRoot = LockFactory.Create();
            this.state = default(PageStateProvider.StateHolder);
            this.state.Cell = new ValueHolder<NameValue>(StringTable.GetString(64441));
            this.state.Cell.Value = new NameValue(ResourceLookup.GetName(87856), (NameValue.ValueKind)ResourceLookup.GetFlag(87864));
            this.data = new PageStateProvider.PageStateData();
            this.data.Callback = new PageStateProvider.StateCallback(this.HandleCallback);
            this.data.Events = ControlHost.Create();
            // StateHolder is a struct, so data.Holder gets a copy made at this point. Assigning a
            // new Cell to this.state later would not show through data.Holder.
            this.data.Holder = this.state;
            this.ResetState();
        }

        /// <summary>
        /// Sets the status flags, points, demand and tolerance from resource defaults, then
        /// finishes in the idle state. Clone also calls this on its copy.
        /// </summary>
        private void ResetState()
        {
            this.IsFinished = (ResourceLookup.GetFlag(87868) != 0);
            this.IsStarted = (ResourceLookup.GetFlag(87872) != 0);
            this.IsPassed = (ResourceLookup.GetFlag(87876) != 0);
            this.StartPoint2 = new Label2(ResourceLookup.GetName(87880), (Label2.TokenKind)ResourceLookup.GetFlag(87888));
            this.Demand = new ChangeNotice(ResourceLookup.GetName(87892), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(87900));
            Label2 limit = new Label2(ResourceLookup.GetName(87904), (Label2.TokenKind)ResourceLookup.GetFlag(87912));
            // LastMeasurement is assigned only when it differs, so an equal value does not pass
            // through the setter again.
            if (Label2.Differs(this.LastMeasurement, limit))
            {
                this.LastMeasurement = limit;
            }
            this.Tolerance = new TextValue(ResourceLookup.GetName(87916), (TextValue.ModeKind)ResourceLookup.GetFlag(87924));
            this.ApplyIdleState();
        }

        /// <summary>
        /// Fills the shared data from the step's current properties before any parser state is
        /// created, because OpeningState takes this data. The Fields array size comes from a
        /// resource value, so both resource indices must fall inside it.
        /// </summary>
        private void Prepare()
        {
            this.data.Request = this.Settings;
            this.data.Response = this.Editor;
            this.data.IsReady = (ResourceLookup.GetFlag(87928) != 0);
            this.data.Collection = this.Unit;
            this.data.Current = this.LastMeasurement;
            this.data.Slot = this.Tolerance;
            this.data.Fields[ResourceLookup.GetFlag(87932)] = this.StartPoint2;
            this.data.Fields[ResourceLookup.GetFlag(87936)] = this.EndPoint2;
            this.data.Tag = this.ReferencePoint;
            this.data.Reference = this.Demand;
            this.data.Request = this.Settings;
            this.data.Response = this.Editor;
            // Reset puts back the default cell value, which the next line then replaces with the
            // value used for this run.
            this.Reset();
            this.state.Cell.Value = new NameValue(ResourceLookup.GetName(87940), (NameValue.ValueKind)ResourceLookup.GetFlag(87948));
            this.parser = new OpeningState(this.data);
            // Detach runs before the new subscriptions, so a repeated Execute leaves one handler
            // per event rather than adding more. The first Open happens only once all handlers are
            // attached.
            this.Detach();
            Scheduler.Register(new Scheduler.ScheduleTask(this.OnRefreshRequested));
            this.Host.ResetRequested += new ControlHost.ResetHandler(this.OnNodeChanged);
            this.Host.StateChanged += new ControlHost.StateChangedHandler(this.OnPageChanged);
            this.parser = this.parser.Open();
        }

        /// <summary>
        /// C# delegate removal matches on target and method, so these new delegate objects remove
        /// the ones Prepare added.
        /// </summary>
        private void Detach()
        {
            this.Host.ResetRequested -= new ControlHost.ResetHandler(this.OnNodeChanged);
            Scheduler.Unregister(new Scheduler.ScheduleTask(this.OnRefreshRequested));
            this.Host.StateChanged -= new ControlHost.StateChangedHandler(this.OnPageChanged);
        }

        /// <summary>
        /// Before the data is ready, this only reports progress. After that, it works while holding
        /// the object passed with a flag by reference. The finally block releases only if that flag
        /// was set.
        /// </summary>
        private void HandleCallback()
        {
            if (this.data.IsReady)
            {
                object obj = this.syncRoot;
                bool flag = ResourceLookup.GetFlag(87952) != 0;
                try
                {
                    Holder092.Invoke(obj, ref flag);
                    // Only a pending step is finished here. Pending is overwritten first, and the
                    // step is failed and detached before the error decides what follows.
                    if (this.pending)
                    {
                        this.pending = (ResourceLookup.GetFlag(87956) != 0);
                        this.Fail(this.data.Error);
                        this.Detach();
                        // Two error values are confirmed with the result text; of those, one leads
                        // to Repeat and the other to Proceed. Any other error goes straight to
                        // Proceed without a confirmation.
                        if ((int)this.data.Error == ResourceLookup.GetFlag(87960) || (int)this.data.Error == ResourceLookup.GetFlag(87964))
                        {
                            bool flag2 = ResourceLookup.GetFlag(87968) != 0;
                            if ((int)this.data.Error == ResourceLookup.GetFlag(87972))
                            {
                                InstanceHolder1402.Invoke(this).Confirm(ref flag2, this.ResultText);
                                InstanceHolder1402.Invoke(this).Repeat();
                            }
                            else
                            {
                                InstanceHolder1402.Invoke(this).Confirm(ref flag2, this.ResultText);
                                InstanceHolder1402.Invoke(this).Proceed();
                            }
                        }
                        else
                        {
                            InstanceHolder1402.Invoke(this).Proceed();
                        }
                    }
                }
                finally
                {
                    if (flag)
                    {
                        InstanceHolder0552.Invoke(obj);
                    }
                }
            }
            else
            {
                float num = ResourceLookup.GetFloat(87976);
                // Converter.Convert takes the number by reference, so the value passed first is
                // read before the conversion runs.
                InstanceHolder1402.Invoke(this).ShowProgress(num, Converter.Convert(ref num));
            }
        }

        private NamedValue<bool> primaryOption;

        private NamedValue<bool> secondaryOption;

        private BindableList<NameValue> entries;

        /// <summary>
        /// Held by value, so code that changes this.state.Cell works on this field and not on a
        /// copy.
        /// </summary>
        private PageStateProvider.StateHolder state;

        /// <summary>
        /// Set in Execute and read and overwritten in HandleCallback, which uses it to decide
        /// whether a callback finishes the step.
        /// </summary>
        private bool pending;

        private PageStateProvider.PageStateData data;

        /// <summary>
        /// Current parser state. It is null until Prepare and is replaced on every transition.
        /// </summary>
        private ParserState parser;

        /// <summary>
        /// Created once in Initialize and passed in by HandleCallback around the finishing steps.
        /// </summary>
        private object syncRoot;

        public delegate void StateMessageHandler(string Data);

        public struct StateHolder
        {
            public ValueHolder<NameValue> Cell;

            /// <summary>
            /// Returns the same Cell, so both names refer to one holder.
            /// </summary>
            public ValueHolder<NameValue> Summary => Cell;
        }

        /// <summary>
        /// State shared between this step and the parser states. Prepare fills it, OpeningState
        /// receives it, and HandleCallback reads IsReady and Error from it.
        /// </summary>
        public sealed class PageStateData
        {
            public PageStateProvider.StateCallback Callback;

            public bool IsReady;

            public Callback Token;

            public AppSettings Request;

            public EditorSnapshot Response;

            public ComparableValue Collection;

            public ComparableValue Names;

            public ControlHost Events;

            public Label2 Current;

            /// <summary>
            /// The length comes from a resource value, and Prepare writes two slots whose indices
            /// are also resource values.
            /// </summary>
            public Label2[] Fields = new Label2[ResourceLookup.GetFlag(90312)];

            public Label2 Tag;

            public TextValue Slot;

            public Label2 Previous;

            public ChangeNotice Reference;

            /// <summary>
            /// A copy of the step's StateHolder taken in Initialize.
            /// </summary>
            public PageStateProvider.StateHolder Holder;

            public TestStep.ErrorType Error;
        }

        /// <summary>
        /// A parameterless callback that matches HandleCallback, stored in PageStateData.Callback.
        /// </summary>
        public delegate void StateCallback();
    }
}
