using System;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Configures the device, waits for a valid reading and judges it after a settling time
    /// (RetryingState, ActiveState2, then LazySelector on an error or ConnectedState). Items are
    /// the page's charges, edited in PhotoGalleryView and read by CalcBridge.
    /// </summary>
    public sealed class PageSource : TestStep
    {
        private SessionContext session;

        private StateBase state;

        public override string Label => StringTable.GetString(56462);

        public List<Charge> Items { get; private set; } = new List<Charge>();

        public ChangeNotice Extent { get => Demand; set => Demand = value; }

        public TextValue PrimaryText => PrimaryTolerance;

        public TextValue AlternateText => SecondaryTolerance;

        public TextValue CurrentText { get => Tolerance; set => Tolerance = value; }

        public override bool Execute(Context context)
        {
            bool result = base.Execute(context);
            session = new SessionContext
            {
                Device = Host,
                Checker = Bounds.GetInstance(),
                Result = new ValueHolder<CacheKey>(Label),
                Log = Log,
                Display = () => InstanceHolder1402.Invoke(this).Refresh(),
                Close = HandleClose,
                Port = Tolerance,
                Rate = AutoTolerance,
                Format = Alignment,
                Length = Demand,
                Limit = StartPoint2,
                Options = ReferencePoint,
                InitialSetting = Target,
                WaitTime = EndPoint2,
            };
            Scheduler.Add(new Scheduler.ScheduleTask(OnTick));
            Host.ResetRequested += new ControlHost.ResetHandler(OnResolve);
            Host.StateChanged += new ControlHost.StateChangedHandler(OnReset);
            state = new RetryingState(session);
            return result;
        }

        private void OnTick() => state = state.Tick();

        private void OnResolve() => state = state.Resolve();

        private void OnReset() => state = state.Reset();

        /// <summary>
        /// Called by the final states: the result becomes the step's status, an error is reported,
        /// and the step completes.
        /// </summary>
        private void HandleClose()
        {
            Scheduler.Remove(new Scheduler.ScheduleTask(OnTick));
            Host.ResetRequested -= new ControlHost.ResetHandler(OnResolve);
            Host.StateChanged -= new ControlHost.StateChangedHandler(OnReset);
            Status = session.Result.Status;
            Fail(session.Error);
            if (session.Error != ErrorType.NoError)
            {
                bool notify = true;
                InstanceHolder1402.Invoke(this).Report(ref notify, ResultText);
            }
            InstanceHolder1402.Invoke(this).Complete();
        }

        public override bool Load(IRequestReader reader, string name)
        {
            bool loaded = base.Load(reader, name);
            Items = new List<Charge>();
            for (int i = 0; i < reader.Read<int>(PathUtil.Combine(name, "Charges")); i++)
            {
                Items.Add(new Charge());
                Items[i].Load(reader, PathUtil.CombineIndexed(name, "Charge", i));
            }
            return loaded;
        }

        public override bool Save(IRequestReader reader, string name)
        {
            bool saved = base.Save(reader, name);
            reader.Write(PathUtil.Combine(name, "Charges"), Items.Count);
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Save(reader, PathUtil.CombineIndexed(name, "Charge", i));
            }
            return saved;
        }

        /// <summary>
        /// The run's data, shared with the states.
        /// </summary>
        public sealed class SessionContext
        {
            public ControlHost Device;
            public ItemCache<CacheKey> Checker;
            public ValueHolder<CacheKey> Result;
            public ErrorType Error;
            public Action<string> Log;
            public Action Display;
            public Action Close;
            public TextValue Port;
            public bool Rate;
            public ContentAlign Format;
            public ChangeNotice Length;
            public Label2 Limit;
            public Label2 Options;
            public ChoiceItem InitialSetting;
            public ChoiceItem CurrentSetting;
            public Label2 WaitTime;
            public Label2 RemainingTime;
        }

        /// <summary>
        /// One charge of the page: its settings and its measured and reference values.
        /// </summary>
        public sealed class Charge
        {
            public readonly ValueBox<Label2> TimeA = new ValueBox<Label2>("TimeA");
            public readonly ValueBox<Anchor> Mark = new ValueBox<Anchor>("Mark");
            public readonly BindableList<Label2> Range = new BindableList<Label2>("Range", new ItemCache<Label2>(default(Label2), default(Label2)));
            public readonly ValueBox<Dimension> LimitA = new ValueBox<Dimension>("LimitA");
            public readonly ValueBox<ComparableValue> AxisValue = new ValueBox<ComparableValue>("AxisValue");
            public readonly ValueBox<Dimension> LimitB = new ValueBox<Dimension>("LimitB");
            public readonly ValueBox<Dimension> LimitC = new ValueBox<Dimension>("LimitC");
            public readonly ValueBox<Label2> TimeB = new ValueBox<Label2>("TimeB");
            public readonly ValueBox<Label2> TimeC = new ValueBox<Label2>("TimeC");
            public readonly ValueBox<Label2> TimeD = new ValueBox<Label2>("TimeD");
            public readonly ValueBox<bool> Active = new ValueBox<bool>("Active");
            public readonly ValueBox<Callback> State = new ValueBox<Callback>("State");
            public readonly ValueBox<Label2> Measured = new ValueBox<Label2>("Measured");
            public readonly ValueBox<Label2> Reference = new ValueBox<Label2>("Reference");
            public readonly ValueBox<Label2> Weight = new ValueBox<Label2>("Weight");
            public readonly ValueBox<ChangeNotice> Demand = new ValueBox<ChangeNotice>("Demand");
            public ValueBox<bool> Valid => Active;
            public ValueBox<Label2> Amount => Measured;
            public ValueBox<Label2> Offset => Reference;

            public void Load(IRequestReader r, string p)
            {
                TimeA.Load(r, p); Mark.Load(r, p); LimitA.Load(r, p); AxisValue.Load(r, p); LimitB.Load(r, p); LimitC.Load(r, p); TimeB.Load(r, p);
                TimeC.Load(r, p); TimeD.Load(r, p); Active.Load(r, p); State.Load(r, p); Measured.Load(r, p); Reference.Load(r, p); Weight.Load(r, p); Demand.Load(r, p);
                Range.Bounds = new ItemCache<Label2>(r.Read<Label2>(PathUtil.Combine(p, "RangeLow")), r.Read<Label2>(PathUtil.Combine(p, "RangeHigh")));
            }

            public void Save(IRequestReader r, string p)
            {
                TimeA.Save(r, p); Mark.Save(r, p); LimitA.Save(r, p); AxisValue.Save(r, p); LimitB.Save(r, p); LimitC.Save(r, p); TimeB.Save(r, p);
                TimeC.Save(r, p); TimeD.Save(r, p); Active.Save(r, p); State.Save(r, p); Measured.Save(r, p); Reference.Save(r, p); Weight.Save(r, p); Demand.Save(r, p);
                r.Write(PathUtil.Combine(p, "RangeLow"), Range.Bounds.Low);
                r.Write(PathUtil.Combine(p, "RangeHigh"), Range.Bounds.High);
            }
        }
    }
}
