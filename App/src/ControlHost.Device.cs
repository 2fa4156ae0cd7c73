using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using HBrdACB3;

namespace App
{
    /// <summary>
    /// The one way to the bench unit. Steps subscribe to its events, which each scheduler tick raises
    /// from what the unit reports.
    /// </summary>
    public sealed partial class ControlHost
    {
        public delegate void ResetHandler();

        public delegate void StateChangedHandler();

        public delegate void CompleteHandler();

        public delegate void ValidateHandler();

        public event ResetHandler ResetRequested;

        public event StateChangedHandler StateChanged;

        public event CompleteHandler Completed;

        public event ValidateHandler Validated;

        public event ValidateHandler Validating { add => Validated += value; remove => Validated -= value; }

        private static ControlHost instance;

        private Unit device;
        private bool autoSync;
        private string portAddress;
        private CacheKey inputValue;
        private ChoiceItem selection;
        private ChangeNotice sensorReading;
        private double timerInterval;
        private CacheKey primaryLimit;
        private CacheKey secondaryLimit;
        private double runTime;
        private Location[] primaryRange;
        private Waypoint[] secondaryRange;
        private bool linksEnabled;
        private ChoiceItem lowerChoice;
        private ChoiceItem upperChoice;
        private long cacheId;
        private Cache<ChangeNotice> noticeCache = new Cache<ChangeNotice>(0);
        private readonly RecordList<Dimension> entries = new RecordList<Dimension>();
        private readonly MovingAverageFilter primaryQueue = new MovingAverageFilter(ServiceConfig.RollingAvDeliveryPoints);
        private readonly MovingAverageFilter secondaryQueue = new MovingAverageFilter(ServiceConfig.RollingAvDeliveryPoints);
        private Timer refreshTask;
        private Timer secondaryTask;
        private Timer tertiaryTask;
        private Timer monitorTask;
        private bool wasAlarmed;

        private ControlHost()
        {
            device = new Unit();
            Scheduler.Register(new Scheduler.ScheduleTask(OnTick));
        }

        public static ControlHost GetInstance() => instance ?? (instance = new ControlHost());
        public static ControlHost Instance() => GetInstance();
        public static ControlHost GetCurrent() => GetInstance();
        public static ControlHost Create() => GetInstance();

        public Unit CurrentItem => device;

        public bool IsConnected => device.Port.IsOpen;

        public bool PagesPending { get; set; }

        /// <summary>Opens the unit at the configured address when open is set; true while it is open.</summary>
        public bool Connect(bool open)
        {
            if (open && !device.Port.IsOpen)
            {
                device.Port.Open(ServiceConfig.IPAddress, ServiceConfig.NetPort);
            }
            return device.Port.IsOpen;
        }
        public bool Check(bool open) => Connect(open);
        public bool Poll(bool open) => Connect(open);
        public bool IsReady(bool open) => Connect(open);

        /// <summary>Ends the unit's run (its timer); the unit stays open for the steps that follow.</summary>
        public bool Close()
        {
            device.Timer.Enabled = false;
            return !device.Timer.IsRunning;
        }

        private void OnTick()
        {
            if (IsConnected)
            {
                SyncFromSource();
            }
        }

        /// <summary>
        /// Raises the events from what the unit reports on this read: ResetRequested on every read;
        /// Completed when a period of the unit's run has passed, then Validated when the monitor
        /// found the reading steady over it; StateChanged when a fault or a stop request appears.
        /// </summary>
        private void UpdateDisplay()
        {
            ResetRequested?.Invoke();
            if (device.Timer.Elapse())
            {
                Completed?.Invoke();
                if (device.Monitor.Watch(device.Sensor.Reading, device.Options.MonitorOn))
                {
                    Validated?.Invoke();
                }
            }
            bool alarmed = device.Monitor.IsFaulted || device.Modes.Pending;
            if (alarmed && !wasAlarmed)
            {
                StateChanged?.Invoke();
            }
            wasAlarmed = alarmed;
        }

        private string DisplayText => Name;

        private bool ApplyPortSettings() => TryDeserialize(null);

        private void LoadChannels() => device.Channel.IsManual = linksEnabled;

        private void LoadLimits() => RefreshLinks(device.Channel.Target);

        private Location[] GetPrimaryRange() => device.Channel.PrimaryReadings;

        private Waypoint[] GetSecondaryRange() => device.Channel.SecondaryReadings;

        private bool CheckOption(bool value) => device.Options.MonitorOn == value;

        private bool ApplyNotice(ChangeNotice notice) => SetAnchor(notice);

        private bool SetParameter(uint group, uint index, double value)
        {
            device.Parameters[(group, index)] = value;
            return device.Parameters[(group, index)] == value;
        }

        public CacheKey Reading => inputValue;
        public CacheKey Readings => inputValue;
        public CacheKey Settings => inputValue;
        public Callback Status => (Callback)device.Channel.StatusCode;

        public ChangeNotice Pressure => sensorReading;
        public ChangeNotice Level => sensorReading;
        public ChangeNotice MeasuredValue => sensorReading;

        public ChoiceItem CurrentTarget => selection;
        public CacheKey Rate => primaryLimit;
        public ChangeNotice Measurement => sensorReading;
        public ChangeNotice CurrentPosition => device.Primary.State;
        public Dimension LabelPosition => device.Editor.Size;
        public NameValue Result => device.Channel.Result;
        public ContentAlign SwitchPosition => Alignment;
        public bool ReadSwitch() => IsReady2();
        public LabelsPart Texts => device.Labels;

        public Location[] PrimaryReadings => primaryRange;
        public Waypoint[] SecondaryReadings => secondaryRange;
        public Location[] GetReadings() => primaryRange;

        public bool IsFaulted => device.Monitor.IsFaulted;
        public bool HasPrimaryFault => !IsPrimaryReady();
        public bool HasSecondaryFault => !IsSecondaryReady();

        public bool ResetRequired { set => SetPending(value); }
        public bool HasPending() => device.Modes.Pending;
        public bool IsRequested() => HasPending();
        public bool IsCancelled() => HasPending();
        public bool IsStopRequested => HasPending();

        public bool IsActive { set { Monitoring = value; Connect(value); } }
        public bool OutputEnabled { set => Hold = value; }
        public bool ControlEnabled { set => device.Channel.IsManual = value; }
        public bool IsBusy { get => device.Channel.IsBusy; set => device.Channel.IsBusy = value; }
        public bool Busy => IsBusy;
        public bool Armed { set => SetReady(value); }
        public bool IsValid { set => device.Options.Valid = value; }

        public bool AutoReset { set => device.Timer.AutoReset = value; }
        public bool Enabled { set => device.Timer.Enabled = value; }
        public bool IsRunning => device.Timer.IsRunning;
        public Label2 Elapsed => new Label2(device.Timer.Elapsed.TotalSeconds, Label2.TokenKind.Seconds);
        public bool Restart() => device.Timer.Restart();

        public bool TryStart(Label2 delay)
        {
            device.Timer.Interval = delay.ToValue(Label2.TokenKind.Milliseconds);
            return device.Timer.Restart();
        }

        public bool TryStop(Label2 delay)
        {
            device.Timer.Interval = delay.ToValue(Label2.TokenKind.Milliseconds);
            device.Timer.Enabled = false;
            return !device.Timer.IsRunning;
        }

        public bool Apply(AppSettings settings) => TryDeserialize(settings);
        public bool Begin(AppSettings settings) => TryDeserialize(settings);
        public bool Prepare(AppSettings settings) => TryDeserialize(settings);
        public bool Prepare(DecimalBinding binding) => TryAttach(binding);
        public bool ApplySetpoint(AppSettings settings) => TryDeserialize(settings);
        public bool CheckEnvironment(AppSettings settings) => TryDeserialize(settings);

        public bool Register(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool Bind(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool ApplyProfile(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool CheckConfiguration(EditorSnapshot snapshot) => TryCopyAll(snapshot);

        public bool Configure(ChangeNotice target, double value) => ConfigurePrimary(target, value);
        public bool SetLimits(ChangeNotice target, double value) => ConfigurePrimary(target, value);
        public bool Initialise(ChangeNotice target, double value) => ConfigurePrimary(target, value);

        public bool Validate(DecimalBinding setpoint) => TryAttach(setpoint);
        public bool IsAvailable(DecimalBinding setpoint) => TryAttach(setpoint);
        public bool IsReady(DecimalBinding setpoint) => TryAttach(setpoint);

        public bool Record(TextValue text, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, notice, previous, current) && TryStart(current);
        public bool Subscribe(TextValue text, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, notice, previous, current) && TryStart(current);
        public bool Start(TextValue text, bool showDialog, ContentAlign align, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, showDialog, align, notice, previous, current) && TryStart(current);

        public bool Apply(ChangeNotice demand) => SetAnchor(demand);
        public bool SetDemand(ChangeNotice demand) => SetAnchor(demand);
        public bool SendCommand(ChangeNotice demand) => SetAnchor(demand);
        public bool SetTarget(ChangeNotice demand) => SetAnchor(demand);

        public bool SetLimit(CacheKey key) => SetMode(key);
        public bool SetTarget(CacheKey key) => SetMode(key);

        public bool Enable(bool ready) => SetReady(ready);
        public bool SetEnabled(bool ready) => SetReady(ready);
        public bool SetValve(bool flag) => CommitFlag(flag);

        public bool Reset() => DrainQueue();
        public bool Initialise() => DrainQueue();
        public bool Stop() => Close() & DrainQueue();
        public bool Poll() => IsOperational();
        public bool Refresh() => Poll();
        public bool Check() => Poll();
        public bool ReadInternalData() => Poll();
        public bool Open() => Connect(true);
        public bool Start() => Restart();
        public bool Prepare() => Reset();
        public void Begin() => Monitoring = true;
        public void End() => Monitoring = false;

        public bool ApplySetup(AppSettings settings) => TryDeserialize(settings);
        public bool Configure(AppSettings settings) => TryDeserialize(settings);
        public bool Initialize(AppSettings settings) => TryDeserialize(settings);
        public bool ApplyLimits(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool Configure(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool LoadProfile(EditorSnapshot snapshot) => TryCopyAll(snapshot);
        public bool ApplyTarget(DecimalBinding setpoint) => TryAttach(setpoint);
        public bool IsReached(DecimalBinding setpoint) => TryAttach(setpoint);
        public bool StartTest(TextValue text, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, notice, previous, current) && TryStart(current);
        public bool StartMeasurement(TextValue text, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, notice, previous, current) && TryStart(current);
        public bool Configure(TextValue text, bool showDialog, ContentAlign align, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, showDialog, align, notice, previous, current);
        public bool Configure(TextValue text, bool showDialog, ContentAlign align, ChangeNotice notice, Label2 previous, Label2 current) => Evaluate(text, showDialog, align, notice, previous, current);
        public bool StartRun(TextValue text, bool showDialog, ContentAlign align, ChangeNotice notice, Label2[] previous, Label2 current) => Process(text, showDialog, align, notice, previous, current) && TryStart(current);
        public bool Release(bool flag) => CommitFlag(flag);
        public bool SetOutput(bool flag) => CommitFlag(flag);
        public bool TrySend(bool flag) => CommitFlag(flag);
        public bool Request(CacheKey key) => SetMode(key);
        public bool TryUpdate(CacheKey key) => SetMode(key);

        /// <summary>The unit's ranges.</summary>
        public ItemCache<CacheKey> CurrentLimits { get; } = new ItemCache<CacheKey>(default, default);
        public ItemCache<ChangeNotice> PressureRange { get; } = new ItemCache<ChangeNotice>(default, default);
        public ItemCache<ChangeNotice> PressureLimits { get; } = new ItemCache<ChangeNotice>(default, default);
        public ItemCache<ChangeNotice> CalibrationPoints { get; } = new ItemCache<ChangeNotice>(default, default);
        public ItemCache<Label2> TimeRange { get; } = new ItemCache<Label2>(default, default);
        public ItemCache<TextValue> ToleranceRange { get; } = new ItemCache<TextValue>(default, default);
        public ItemCache<Dimension> VolumeRange { get; } = new ItemCache<Dimension>(default, default);
        public ItemCache<Frame> FrameRange { get; } = new ItemCache<Frame>(default, default);

        public bool SetRange(ChangeNotice target, double value) => ConfigurePrimary(target, value);
        public bool Contains(uint id) => cacheId == id;

        public ChangeNotice CurrentReading => sensorReading;
        public ChangeNotice CurrentValue => sensorReading;
        public ChangeNotice CurrentRange => sensorReading;
        public ChangeNotice RangeReading => sensorReading;
        public ChangeNotice FirstReading => sensorReading;
        public ChangeNotice Reading1 => sensorReading;
        public ChangeNotice Channel1 => sensorReading;
        public ChangeNotice FirstReference => device.Primary.Target;
        public ChangeNotice Channel1Target => FirstReference;

        public Label2 SecondReading => Elapsed;
        public Label2 Reading2 => Elapsed;
        public Label2 Channel2 => Elapsed;
        public Label2 DurationReading => Elapsed;
        public Label2 ElapsedTime => Elapsed;
        public Label2 SecondReference => new Label2(timerInterval, Label2.TokenKind.Milliseconds);
        public Label2 Channel2Target => SecondReference;

        public RangeItem ThirdReading => device.Range.Value;
        public RangeItem Reading4 => ThirdReading;
        public RangeItem Channel6 => ThirdReading;
        public RangeItem ReferenceValue => device.Range.Target;
        public RangeItem Channel6Target => ReferenceValue;

        public Dimension FourthReading => device.Volume.Value;
        public Dimension Reading3 => FourthReading;
        public Dimension Channel5 => FourthReading;
        public Dimension ValueReading => FourthReading;
        public Dimension CurrentDimension => FourthReading;
        public Dimension SerialNumber => FourthReading;
        public Dimension Current => FourthReading;
        public Dimension PartNumber => device.Volume.Target;
        public Dimension Channel5Target => PartNumber;

        public ChoiceItem FifthReading => selection;
        public ChoiceItem Reading5 => selection;
        public ChoiceItem Channel3 => selection;
        public ChoiceItem CurrentResult => selection;
        public ChoiceItem Category => selection;
        public ChoiceItem FifthReference => device.Channel.Target;
        public ChoiceItem SixthReading => device.Choice.Value;
        public ChoiceItem Reading6 => SixthReading;
        public ChoiceItem Channel4 => SixthReading;
        public ChoiceItem SixthReference => device.Choice.Target;

        public CacheKey Counters => inputValue;
        public CacheKey Measurements => inputValue;
        public ChangeNotice Measured => sensorReading;
        public CacheKey Value => inputValue;
        public CacheKey ControlValue => device.Modes.Key;
        public DecimalBinding RawSignal => device.Sensor.Raw;
        public Accumulator Position => device.Sensor.Position;
        public Accumulator Time => Position;

        public bool AlarmActive => HasPrimaryFault;
        public bool FaultDetected => HasPrimaryFault;
        public bool InterlockActive => HasSecondaryFault;
        public bool LimitExceeded => HasSecondaryFault;
        public bool IsAllOk => CheckAllReady();
        public bool IsOutsideNg => IsFaulted;
        public ILogSink Logger { get; } = new StatusDisplay(null);
        public string DisplayValue => DisplayText;

        /// <summary>What the host keeps of the connected unit: the board itself and the values last written to each part.</summary>
        public sealed class Unit
        {
            public readonly Board Port = new Board();
            public readonly CalibrationRecord.LicenseData License = new CalibrationRecord.LicenseData();
            public readonly PairingPart Pairing = new PairingPart();
            public readonly SlotList Slots = new SlotList();
            public readonly SettingsPart Settings = new SettingsPart();
            public readonly EditorPart Editor = new EditorPart();
            public readonly ColumnsPart Columns = new ColumnsPart();
            public readonly ChannelPart Channel = new ChannelPart();
            public readonly InfoPart Info = new InfoPart();
            public readonly OptionsPart Options = new OptionsPart();
            public readonly ValuePart<CacheKey> Input = new ValuePart<CacheKey>();
            public readonly ValuePart<CacheKey> PrimaryLimit = new ValuePart<CacheKey>();
            public readonly ValuePart<CacheKey> SecondaryLimit = new ValuePart<CacheKey>();
            public readonly ValuePart<RangeItem> Range = new ValuePart<RangeItem>();
            public readonly ValuePart<Dimension> Volume = new ValuePart<Dimension>();
            public readonly ValuePart<ChoiceItem> Choice = new ValuePart<ChoiceItem>();
            public readonly SensorPart Sensor = new SensorPart();
            public readonly TimerPart Timer = new TimerPart();
            public readonly OutputPart<ChangeNotice> Primary = new OutputPart<ChangeNotice>();
            public readonly OutputPart<Frame> Secondary = new OutputPart<Frame>();
            public readonly OutputPart<ChangeNotice> Aux = new OutputPart<ChangeNotice>();
            public readonly ScalingPart Scaling = new ScalingPart();
            public readonly LinkPart Link = new LinkPart();
            public readonly MonitorPart Monitor = new MonitorPart();
            public readonly LabelsPart Labels = new LabelsPart();
            public readonly ModesPart Modes = new ModesPart();
            public readonly Dictionary<(uint, uint), double> Parameters = new Dictionary<(uint, uint), double>();
        }

        public sealed class PairingPart
        {
            public uint[] Codes;
        }

        public sealed class SlotList
        {
            private readonly List<Slot> slots = new List<Slot>();

            public Slot this[int index]
            {
                get
                {
                    while (slots.Count <= index)
                    {
                        slots.Add(new Slot());
                    }
                    return slots[index];
                }
            }
        }

        public sealed class Slot
        {
            public uint Value;
            public bool Flag;
            public bool Enabled;
            public DecimalBinding Mode;
            public DecimalBinding Pull;
            public CacheKey Level;
            public CacheKey Threshold;
            public CacheKey Debounce;
            public CacheKey Timing;
            public Label2 Kind;
            public Label2 Polarity;
            public Label2 Source;
            public Label2 Offset;
            public Label2 FirstValue;
            public Label2 SecondValue;
            public Label2 ThirdValue;
            public readonly List<Label2> SecondOptions = new List<Label2>();
            public readonly List<Label2> ThirdOptions = new List<Label2>();
            public TextValue Text;
        }

        public sealed class SettingsPart
        {
            public ContentAlign Alignment;
            public uint Mode;
            public bool Flag;
            public uint Limit;
            public uint Marker;
            public uint Capacity;

            public bool Contains(uint id) => id < Capacity;
        }

        public sealed class EditorPart
        {
            private ComparableValue current;
            public ComparableValue Minimum;
            public ComparableValue Maximum;
            public Accumulator Start;
            public Accumulator Offset;
            public Accumulator Scale;
            public bool Kind;
            public Dimension Size;
            public Coordinate Position;
            public bool IsDirty;

            public ComparableValue Current { get => current; set { current = value; IsDirty = true; } }

            public bool CanUndo() => IsDirty;
            public bool CanRedo() => false;
        }

        public sealed class ColumnsPart
        {
            public readonly List<CacheKey> Available = new List<CacheKey>();
            public CacheKey Selected;
        }

        public sealed class ChannelPart
        {
            public ItemCache<DecimalBinding> History;
            public ChoiceItem Selection;
            public ChoiceItem Target;
            public bool IsManual;
            public bool IsBusy;
            public DecimalBinding Setpoint;
            public DecimalBinding Profile;
            public uint ErrorCode;
            public uint StatusCode;
            public Location[] PrimaryReadings;
            public Waypoint[] SecondaryReadings;
            public NameValue Result;
        }

        public sealed class InfoPart
        {
            public string Name;
            public string Version;
            public double Factor;
        }

        public sealed class OptionsPart
        {
            public bool AutoSync;
            public bool HasSecondary;
            public bool HasTertiary;
            public bool MonitorOn;
            public bool Hold;
            public bool Valid;

            public bool IsValid() => Valid;
        }

        public sealed class ValuePart<T>
        {
            public T Value;
            public T Target;
        }

        public sealed class SensorPart
        {
            public ChangeNotice Reading;
            public DecimalBinding Raw;
            public Accumulator Position;
        }

        /// <summary>
        /// The unit's timer: from Restart it runs in periods of Interval (ms), period after period
        /// while AutoReset is set (the default), else it stops after the first.
        /// </summary>
        public sealed class TimerPart
        {
            private readonly Stopwatch watch = new Stopwatch();
            private int reported;
            public double Interval;
            public bool AutoReset = true;

            public bool Enabled { get => watch.IsRunning; set { if (value) watch.Start(); else watch.Stop(); } }
            public bool IsRunning => watch.IsRunning && (AutoReset || Periods < 1);
            public System.TimeSpan Elapsed => watch.Elapsed;
            private int Periods => Interval > 0 ? (int)(watch.Elapsed.TotalMilliseconds / Interval) : AutoReset ? 0 : 1;

            public bool Restart()
            {
                watch.Restart();
                reported = 0;
                return watch.IsRunning;
            }

            /// <summary>True when a period has passed since the last call (the first only, without AutoReset).</summary>
            public bool Elapse()
            {
                int passed = AutoReset ? Periods : System.Math.Min(Periods, 1);
                if (!watch.IsRunning || passed <= reported)
                {
                    return false;
                }
                reported = passed;
                return true;
            }
        }

        public sealed class OutputPart<T>
        {
            private bool ready;
            public T Target;
            public double Value;
            public ChangeNotice Anchor;
            public ChangeNotice State;
            public ContentAlign Alignment;
            public uint Timeout;

            public ChangeNotice Range { get => Anchor; set => Anchor = value; }
            public double Gain { get => Value; set => Value = value; }

            public bool SetReady(bool value)
            {
                ready = value;
                return ready == value;
            }
            public bool Apply() => SetReady(true);
            public bool Commit() => Apply();
            public bool IsReady() => ready;
            public bool IsReady2() => ready;
            public bool IsAuxReady() => ready;
        }

        public sealed class ScalingPart
        {
            public double Scale;
        }

        public sealed class LinkPart
        {
            public Handle Handle;
        }

        /// <summary>The unit's monitor: while on, the reading is stable when it held since the last look.</summary>
        public sealed class MonitorPart
        {
            private ChangeNotice last;
            public bool Stable;
            public bool IsFaulted;

            public bool IsStable() => Stable;

            public bool Watch(ChangeNotice reading, bool on)
            {
                Stable = on && ChangeNotice.AreEqual(reading, last);
                last = reading;
                return Stable;
            }
        }

        public sealed class LabelsPart
        {
            private readonly Dictionary<string, string> labels = new Dictionary<string, string>();

            public string GetLabel(string key) => labels.TryGetValue(key, out string label) ? label : string.Empty;
            public string GetText(int id) => GetLabel(id.ToString(CultureInfo.InvariantCulture));
        }

        public sealed class ModesPart
        {
            public CacheKey Key;
            public bool Pending;
        }
    }
}
