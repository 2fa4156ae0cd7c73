/*
 * Runs a measurement step as a chain of states that all share one Sheet.SheetState. Each Enter,
 * Fail, Advance, Leave or Abort call returns the state to use next, which is either the same
 * object or a new one, so the caller must keep the returned value. StartState7 moves to
 * SearchState. SearchState sets the device target and moves to ScanState3 once the reading falls
 * inside the step's window. ScanState3 counts the step timer down, then ResolveState collects
 * readings until the baseline counter runs out. Every state writes its readings into
 * Results[Sequence], and Fail and Abort record an error and end in FinishedState2.
 */
using System;
using System.Linq;
using System.Text;

namespace App
{
    /// <summary>
    /// Base class for the states: it holds the display name and the shared sheet context, and each
    /// of the five transition methods returns the next state.
    /// </summary>
    public abstract class ParserState3
    {
        protected string name;
        protected Sheet.SheetState sheetState;
        public abstract ParserState3 Enter();
        public abstract ParserState3 Fail();
        public abstract ParserState3 Advance();
        public abstract ParserState3 Leave();
        public abstract ParserState3 Abort();
        /// <summary>
        /// The name set here is a default; every shown subclass constructor overwrites it with its
        /// own string.
        /// </summary>
        public ParserState3(
            Sheet.SheetState state)
        {
            name = StringTable.GetString(8665);
            sheetState = state;
        }
        public string Name
        {
            get { return name; }
        }
        protected Sheet.SheetState Context { get => sheetState; set => sheetState = value; }
        /// <summary>
        /// A write-only setter, so writing a step result replaces the name that Name returns.
        /// </summary>
        protected string StepResult { set => name = value; }
    }
    /// <summary>
    /// The first state: Advance, Leave and Abort return itself, so it only moves on Enter or Fail.
    /// </summary>
    public sealed class StartState7 : ParserState3
    {
        public StartState7(
            Sheet.SheetState state) :
            base(state)
        {
            name = StringTable.GetString(8680);
            sheetState = state;
            // The countdowns must be loaded before any later state reads StepTimer or
            // BaselineMeasurement.
            ResetTimers();
        }
        public override ParserState3 Enter()
        {
            // Enter sets the error field to a looked-up code, even though this is the normal path,
            // and then starts the search.
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82500);
            return new SearchState(sheetState);
        }
        public override ParserState3 Fail()
        {
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82504);
            return new FinishedState2(sheetState);
        }
        public override ParserState3 Advance()
        {
            return this;
        }
        public override ParserState3 Leave()
        {
            return this;
        }
        public override ParserState3 Abort()
        {
            return this;
        }
        /// <summary>
        /// Loads both countdowns from their configured durations; the later states decrement these
        /// copies and leave the durations untouched.
        /// </summary>
        void ResetTimers()
        {
            sheetState.BaselineMeasurement =
                sheetState.BaselineDuration;
            sheetState.StepTimer =
                sheetState.StepDuration;
        }
    }
    /// <summary>
    /// Waits for the device reading to reach the window of the current step, or moves on when a
    /// tick budget runs out.
    /// </summary>
    public sealed class SearchState : ParserState3
    {
        /// <summary>
        /// The step index is captured once at construction, while the Results writes in Advance
        /// read sheetState.Sequence on every call.
        /// </summary>
        int stepIndex;
        ChangeNotice reading;
        ItemCache<ChangeNotice> window;
        /// <summary>
        /// This initial value does not last, because Initialise overwrites ticksLeft from a
        /// different lookup.
        /// </summary>
        int ticksLeft =
            ResourceLookup.GetFlag(82548);
        public SearchState(
            Sheet.SheetState state) : base(state)
        {
            name = StringTable.GetString(
                69441);
            sheetState = state;
            Initialise();
        }
        public override ParserState3 Enter()
        {
            return this;
        }
        public override ParserState3 Fail()
        {
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82508);
            return new FinishedState2(sheetState);
        }
        public override ParserState3 Advance()
        {
            // A disabled step skips the search and goes straight to ScanState2, without touching
            // Results.
            if (!sheetState.Steps[stepIndex]
                 .IsEnabled)
            {
                return new ScanState2(sheetState);
            }
            // The same CurrentReading is read twice: once into the field used for the window test
            // below, and once to be stored as the primary result.
            reading =
                sheetState.Device.CurrentReading;
            sheetState.Results[
                sheetState.Sequence].Primary
                .Value =
                sheetState.Device.CurrentReading;
            // The scaled value is (raw × Gain) − Offset; for example, a raw value of 2.0 with gain
            // 1.5 and offset 0.5 gives 2.5.
            double scaled =
                sheetState.Device.RawSignal
                    .GetValue(
                        (DecimalBinding.DecimalStyle)
                        ResourceLookup.GetFlag(82512)) *
                sheetState.Gain -
                sheetState.Offset;
            var scaledValue = new ChangeNotice(
                scaled, (ChangeNotice.ChangeKind)
                   ResourceLookup.GetFlag(82516));
            sheetState.Results[
                sheetState.Sequence].Secondary.
                Value = scaledValue;
            // A window whose lower and upper bounds are equal can never be searched into, so it is
            // treated as already reached.
            if (window.Contains(reading) ||
                ChangeNotice.AreEqual(
                    window.Lower,
                    window.Upper))
            {
                return new ScanState3(sheetState);
            }
            return this;
        }
        /// <summary>
        /// current is the same object as this, so the decrement changes this state's own counter.
        /// </summary>
        public override ParserState3 Leave()
        {
            var current = this;
            int previous = ticksLeft;
            current.ticksLeft = previous - ResourceLookup.GetFlag(
                                                       82520);
            // The test uses the count from before the decrement, so the state moves on one call
            // after the stored counter has passed the limit.
            if (previous <= ResourceLookup.GetFlag(82524))
            {
                return new ScanState3(sheetState);
            }
            return this;
        }
        public override ParserState3 Abort()
        {
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82528);
            return new FinishedState2(sheetState);
        }
        /// <summary>
        /// Loads the tick budget, the step window and a placeholder reading, then resets both
        /// countdowns.
        /// </summary>
        void Initialise()
        {
            ticksLeft = ResourceLookup.GetFlag(82532);
            stepIndex = sheetState.Sequence;
            window =
                sheetState.Steps[stepIndex]
                 .FirstList.Cache;
            reading = new ChangeNotice(
                ResourceLookup.GetNumber(82536),
                (ChangeNotice.ChangeKind)
                ResourceLookup.GetFlag(82544));
            sheetState.StepTimer =
                sheetState.StepDuration;
            sheetState.BaselineMeasurement =
                sheetState.BaselineDuration;
            // The target is only sent to the device for enabled steps; the result of SetTarget is
            // not checked.
            if (sheetState.Steps[stepIndex]
                 .IsEnabled)
            {
                bool accepted =
                    sheetState.Device.SetTarget
                        (sheetState.Steps[stepIndex]
                          .Value);
            }
        }
    }
    /// <summary>
    /// Keeps recording readings while StepTimer counts down; Advance never changes state, so only
    /// Leave, Fail or Abort move on from here.
    /// </summary>
    public sealed class ScanState3 : ParserState3
    {
        int stepIndex;
        ChangeNotice reading;
        ItemCache<ChangeNotice> window;
        public ScanState3(
            Sheet.SheetState state) : base(state)
        {
            name = StringTable.GetString(
                69441);
            sheetState = state;
            Initialise();
        }
        public override ParserState3 Enter()
        {
            return this;
        }
        public override ParserState3 Fail()
        {
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82552);
            return new FinishedState2(sheetState);
        }
        public override ParserState3 Advance()
        {
            reading =
                sheetState.Device.CurrentReading;
            sheetState.Results[
                sheetState.Sequence].Primary
                .Value =
                sheetState.Device.CurrentReading;
            double scaled =
                sheetState.Device.RawSignal
                    .GetValue(
                        (DecimalBinding.DecimalStyle)
                        ResourceLookup.GetFlag(82556)) *
                sheetState.Gain -
                sheetState.Offset;
            var scaledValue = new ChangeNotice(
                scaled, (ChangeNotice.ChangeKind)
                   ResourceLookup.GetFlag(82560));
            sheetState.Results[
                sheetState.Sequence].Secondary.
                Value = scaledValue;
            return this;
        }
        /// <summary>
        /// Each Leave reduces the remaining step time by a fixed step, and once it is at or below
        /// the limit it hands over to ResolveState.
        /// </summary>
        public override ParserState3 Leave()
        {
            double remaining = sheetState.StepTimer.GetValue(
                           (Label2.TokenKind)
                           ResourceLookup.GetFlag(82564));
            if (remaining > ResourceLookup.GetNumber(82568))
            {
                remaining -= ResourceLookup.GetNumber(82576);
            }
            else
            {
                // On this branch the timer is not written back, so StepTimer keeps the last value
                // it had above the limit.
                return new ResolveState(sheetState);
            }
            sheetState.StepTimer.SetValue(
                remaining,
                (Label2.TokenKind)
                ResourceLookup.GetFlag(82584));
            return this;
        }
        public override ParserState3 Abort()
        {
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82588);
            return new FinishedState2(sheetState);
        }
        void Initialise()
        {
            stepIndex = sheetState.Sequence;
            window =
                sheetState.Steps[stepIndex]
                 .FirstList.Cache;
            reading = new ChangeNotice(
                ResourceLookup.GetNumber(82592),
                (ChangeNotice.ChangeKind)
                ResourceLookup.GetFlag(82600));
            // Constructing this state restarts the step timer, so each entry into ScanState3 gets
            // the full StepDuration.
            sheetState.StepTimer =
                sheetState.StepDuration;
            sheetState.BaselineMeasurement =
                sheetState.BaselineDuration;
        }
    }
    /// <summary>
    /// Collects primary and scaled readings into lists, publishes a value computed from each list,
    /// and ends the step when the baseline counter is used up.
    /// </summary>
    public sealed class ResolveState : ParserState3
    {
        /// <summary>
        /// When set, Advance stops sampling and returns itself without changing anything.
        /// </summary>
        bool done;
        RecordList<ChangeNotice> primaryValues =
            new RecordList<ChangeNotice>();
        RecordList<ChangeNotice> secondaryValues =
            new RecordList<ChangeNotice>();
        public ResolveState(
            Sheet.SheetState state) : base(state)
        {
            name = StringTable.GetString(
                76080);
            sheetState = state;
            Reset();
        }
        public override ParserState3 Enter()
        {
            return this;
        }
        public override ParserState3 Fail()
        {
            done =
                ResourceLookup.GetFlag(82604) != 0;
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82608);
            return new FinishedState2(sheetState);
        }
        public override ParserState3 Advance()
        {
            // Once done is set, further Advance calls take no samples and do not change Results.
            if (done)
            {
                return this;
            }
            ((CacheView<ChangeNotice>) primaryValues)
                .Add(
                    sheetState.Device.CurrentReading);
            // The primary result is recomputed from the whole collected list on every call, not
            // from the latest sample alone.
            sheetState.Results[
                sheetState.Sequence].Primary
                .Value = new ChangeNotice(
                ((CacheView<ChangeNotice>)
                    primaryValues).Value.GetValue(
                        (ChangeNotice.ChangeKind)
                        ResourceLookup.GetFlag(82612),
                        ResourceLookup.GetFlag(82616)),
                (ChangeNotice.ChangeKind)
                ResourceLookup.GetFlag(82620));
            double scaled =
                sheetState.Device.RawSignal
                    .GetValue(
                        (DecimalBinding.DecimalStyle)
                        ResourceLookup.GetFlag(82624)) *
                sheetState.Gain -
                sheetState.Offset;
            var scaledValue = new ChangeNotice(
                scaled, (ChangeNotice.ChangeKind)
                   ResourceLookup.GetFlag(82628));
            ((CacheView<ChangeNotice>) secondaryValues)
                .Add(scaledValue);
            sheetState.Results[
                sheetState.Sequence].Secondary.
                Value = new ChangeNotice(
                ((CacheView<ChangeNotice>)
                    secondaryValues).Value
                 .GetValue(
                     (ChangeNotice.ChangeKind)
                     ResourceLookup.GetFlag(82632),
                     ResourceLookup.GetFlag(82636)),
                (ChangeNotice.ChangeKind)
                ResourceLookup.GetFlag(82640));
            // The step finishes once BaselineMeasurement reaches the threshold; done is set from a
            // flag before handing over to ScanState2.
            if (Label2.IsLessOrEqual(
                sheetState.BaselineMeasurement,
                new Label2(
                    ResourceLookup.GetNumber(82644),
                    (Label2.TokenKind)
                    ResourceLookup.GetFlag(82652))))
            {
                done =
                    ResourceLookup.GetFlag(82656) != 0;
                return new ScanState2(sheetState);
            }
            return this;
        }
        /// <summary>
        /// Counts the baseline down by a fixed step, but only while it is above the threshold, so
        /// the value stops decreasing once it gets there.
        /// </summary>
        public override ParserState3 Leave()
        {
            if (Label2.IsGreaterThan(
                sheetState.BaselineMeasurement,
                new Label2(
                    ResourceLookup.GetNumber(82660),
                    (Label2.TokenKind)
                    ResourceLookup.GetFlag(82668))))
            {
                sheetState.BaselineMeasurement =
                    Label2.Subtract(
                        sheetState.BaselineMeasurement,
                        new Label2(
                            ResourceLookup.GetNumber(82672),
                            (Label2.TokenKind)
                            ResourceLookup.GetFlag(82680)));
            }
            return this;
        }
        public override ParserState3 Abort()
        {
            done =
                ResourceLookup.GetFlag(82684) != 0;
            sheetState.Error =
                (TestStep.ErrorType)
                ResourceLookup.GetFlag(82688);
            return new FinishedState2(sheetState);
        }
        /// <summary>
        /// Empties both sample lists and restarts the baseline counter, so no samples from an
        /// earlier step are carried into this one.
        /// </summary>
        void Reset()
        {
            ((CacheView<ChangeNotice>) secondaryValues)
                .Clear();
            ((CacheView<ChangeNotice>) primaryValues)
                .Clear();
            sheetState.BaselineMeasurement =
                sheetState.BaselineDuration;
            done =
                ResourceLookup.GetFlag(82692) != 0;
        }
    }
}
