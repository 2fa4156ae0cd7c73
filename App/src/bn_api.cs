/*
 * Drives one measurement step as a chain of states that share a single
 * ConnectionSession.SessionState: each handler either returns the current instance to stay put or
 * builds the next state, whose constructor runs its own Initialize. The opening state starts the
 * device and copies its readings into the results as Reset, Flush and Finish are called. It steps
 * the setpoint down on each Flush until the setpoint falls below a looked-up limit, and then
 * reading begins. Reading waits for the schedule to come due, then sets the output, stops the
 * device and moves to closing, which counts the delay down before seeking counts the measure time
 * down and records a rate. Fail and Abort in every state store an error code in the session and
 * hand over to FinishState.
 */
namespace App { public sealed class OpeningState2 : ParserState4 { private bool stopped; public OpeningState2(ConnectionSession.SessionState session) : base(session) { 
 this.label = StringTable.GetString(71315); this.context = session; this.Initialize(); } public override ParserState4 Advance() {
 return this; } public override ParserState4 Fail() {
 // The error code is written into the shared session before FinishState is built, so FinishState
 // receives it with the session.
 this.stopped = ResourceLookup.GetFlag(79700) != 0; this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79704); return new FinishState(this.context); } public override ParserState4 Reset() {
 // LastTime is refreshed from device time on every call, even after stopped is set; only the
 // copying of readings is guarded.
 this.context.LastTime = this.context.Device.Time; if (!this.stopped) {
 // Readings one to four are copied into the results, but only the first and second are logged,
 // each alongside its reference value.
 this.context.Results.FirstReading.Value = this.context.Device.FirstReading; StaticHolder31.WriteLine(this.context.Logger, SingletonHolder111.Format(StringTable.GetString(70985), this.context.Device.FirstReference.ToString(), this.context.Device.FirstReading.ToString())); this.context.Results.SecondReading.Value = this.context.Device.SecondReading; StaticHolder31.WriteLine(this.context.Logger, SingletonHolder111.Format(StringTable.GetString(71020), this.context.Device.SecondReference.ToString(), this.context.Device.SecondReading.ToString())); this.context.Results.ThirdReading.Value = this.context.Device.ThirdReading; this.context.Results.FourthReading.Value = this.context.Device.FourthReading; } return this; } public override ParserState4 Flush() {
 if (!this.stopped) {
 // Each Flush subtracts a looked-up step from Setpoint and republishes it as Summary, then
 // compares it with a looked-up limit. For example, with a step of 1 and a limit of 0, a Setpoint
 // of 3 becomes 2, 1, 0 and then -1, so the state hands over on the fourth Flush.
 this.context.Results.FifthReading.Value = this.context.Device.FifthReading; StaticHolder31.WriteLine(this.context.Logger, SingletonHolder111.Format(StringTable.GetString(73337), this.context.Device.FifthReference.ToString(), this.context.Device.FifthReading.ToString())); this.context.Setpoint = ComparableValue.Subtract(this.context.Setpoint, new ComparableValue(ResourceLookup.GetNumber(79708), (ComparableValue.DateStyle)ResourceLookup.GetFlag(79716))); this.context.Summary = this.context.Setpoint.ToValue(); if (ComparableValue.IsLessThan(this.context.Setpoint, new ComparableValue(ResourceLookup.GetNumber(79720), (ComparableValue.DateStyle)ResourceLookup.GetFlag(79728)))) {
 // stopped is set from a looked-up flag before leaving; when that flag is nonzero, later calls on
 // this instance copy no more readings.
 this.stopped = ResourceLookup.GetFlag(79732) != 0; return new ReadingState2(this.context); } } return this; } public override ParserState4 Finish() {
 if (!this.stopped) {
 // The sixth reading is copied and logged only while stopped is clear.
 this.context.Results.SixthReading.Value = this.context.Device.SixthReading; StaticHolder31.WriteLine(this.context.Logger, SingletonHolder111.Format(StringTable.GetString(73376), this.context.Device.SixthReference.ToString(), this.context.Device.SixthReading.ToString())); } return this; } public override ParserState4 Tick() {
 return this; } public override ParserState4 Abort() {
 // Abort mirrors Fail but reads its flag and error code from separate lookup keys.
 this.stopped = ResourceLookup.GetFlag(79736) != 0; this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79740); return new FinishState(this.context); } private void Initialize() {
 // The device is started in the constructor, so it is running before the first Reset. The
 // following class reads its tick budget from the lookup table for each new instance, so every
 // ReadingState2 starts with a full budget.
 this.context.Device.Start(); } } public sealed class ReadingState2 : ParserState4 { private bool stopped; private int remainingTicks = ResourceLookup.GetFlag(79780); public ReadingState2(ConnectionSession.SessionState session) : base(session) { 
 this.label = StringTable.GetString(71315); this.context = session; this.Initialize(); } public override ParserState4 Advance() {
 return this; } public override ParserState4 Fail() {
 this.stopped = ResourceLookup.GetFlag(79744) != 0; this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79748); return new FinishState(this.context); } public override ParserState4 Reset() {
 // LastTime is stored first, so IsDue checks the current device time; the handover happens only
 // once the schedule reports it as due.
 this.context.LastTime = this.context.Device.Time; if (!this.stopped && this.context.Schedule.IsDue(this.context.LastTime)) {
 // The output is set and the device stopped before ClosingState is built, so closing begins with
 // the device halted.
 bool outputSet = this.context.Device.SetOutput(ResourceLookup.GetFlag(79752) != 0); this.stopped = ResourceLookup.GetFlag(79756) != 0; bool deviceStopped = this.context.Device.Stop(); return new ClosingState(this.context); } return this; } public override ParserState4 Flush() {
 return this; } public override ParserState4 Finish() {
 return this; } public override ParserState4 Tick() {
 // The budget is decremented, but the check uses the value from before the decrement. For example,
 // starting at 3 with a step of 1 and a threshold of 0, Ticks see 3, 2, 1 and 0, and the fourth
 // Tick ends the step with an error.
 ReadingState2 state = this; int previous = this.remainingTicks; state.remainingTicks = previous - ResourceLookup.GetFlag(79760); if (previous <= ResourceLookup.GetFlag(79764)) {
 this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79768); return new FinishState(this.context); } return this; } public override ParserState4 Abort() {
 this.stopped = ResourceLookup.GetFlag(79772) != 0; this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79776); return new FinishState(this.context); } private void Initialize() {
 // Delay and MeasureTime are reloaded from their limits, and Summary shows the full measure time
 // while reading waits.
 this.context.Delay = this.context.DelayTime; this.context.MeasureTime = this.context.MeasureTimeLimit; this.context.Summary = this.context.MeasureTime.ToValue(); } } public sealed class ClosingState : ParserState4 { public ClosingState(ConnectionSession.SessionState session) : base(session) { 
 this.label = StringTable.GetString(71315); this.context = session; this.Initialize(); } public override ParserState4 Advance() {
 return this; } public override ParserState4 Fail() {
 this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79784); return new FinishState(this.context); } public override ParserState4 Reset() {
 this.context.LastTime = this.context.Device.Time; return this; } public override ParserState4 Flush() {
 return this; } public override ParserState4 Finish() {
 return this; } public override ParserState4 Tick() {
 // Each Tick subtracts a looked-up decrement from Delay while it exceeds a looked-up threshold.
 // Once it no longer does, StartTime is taken from the device, so that SeekingState measures
 // elapsed time from the end of the delay.
 if (Label2.IsGreaterThan(this.context.Delay, new Label2(ResourceLookup.GetNumber(79788), (Label2.TokenKind)ResourceLookup.GetFlag(79796)))) { ConnectionSession.SessionState session = this.context; session.Delay = Label2.Subtract(session.Delay, new Label2(ResourceLookup.GetNumber(79800), (Label2.TokenKind)ResourceLookup.GetFlag(79808))); } else { this.context.StartTime = this.context.Device.Time; return new SeekingState(this.context); } return this; } public override ParserState4 Abort() {
 this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79812); return new FinishState(this.context); } private void Initialize() {
 // Both countdowns restart from their limits, so time counted in earlier states does not shorten
 // closing.
 this.context.Delay = this.context.DelayTime; this.context.MeasureTime = this.context.MeasureTimeLimit; } } public sealed class SeekingState : ParserState4 { private bool stopped; public SeekingState(ConnectionSession.SessionState session) : base(session) { 
 this.label = StringTable.GetString(71315); this.context = session; this.Initialize(); } public override ParserState4 Advance() {
 return this; } public override ParserState4 Fail() {
 this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79816); return new FinishState(this.context); } public override ParserState4 Reset() {
 this.context.LastTime = this.context.Device.Time; return this; } public override ParserState4 Flush() {
 return this; } public override ParserState4 Finish() {
 return this; } public override ParserState4 Tick() {
 // MeasureTime counts down the same way Delay does in ClosingState and is republished as Summary
 // on each step. The rate is computed only once the countdown reaches the threshold and only while
 // stopped is clear.
 if (Label2.IsGreaterThan(this.context.MeasureTime, new Label2(ResourceLookup.GetNumber(79820), (Label2.TokenKind)ResourceLookup.GetFlag(79828)))) { ConnectionSession.SessionState session = this.context; session.MeasureTime = Label2.Subtract(session.MeasureTime, new Label2(ResourceLookup.GetNumber(79832), (Label2.TokenKind)ResourceLookup.GetFlag(79840))); this.context.Summary = this.context.MeasureTime.ToValue(); } else if (!this.stopped) {
 // The rate is the elapsed time since StartTime divided by the configured limit, each converted to
 // a looked-up unit; for example, 12 elapsed over a limit of 10 gives 1.2.
 this.stopped = ResourceLookup.GetFlag(79844) != 0; Accumulator elapsed; elapsed = default(Accumulator); elapsed = Accumulator.Subtract(this.context.Device.Time, this.context.StartTime); double rate = elapsed.ValueIn((Accumulator.Unit)ResourceLookup.GetFlag(79848)) / this.context.MeasureTimeLimit.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(79852)); if (rate < ResourceLookup.GetNumber(79856)) {
 // A rate below the looked-up minimum is replaced by another looked-up value before it is stored
 // and logged with the start and end times.
 rate = ResourceLookup.GetNumber(79864); } this.context.Results.Rate.Value = new ScaledValue(rate, (ScaledValue.Unit)ResourceLookup.GetFlag(79872)); StaticHolder31.WriteLine(this.context.Logger, InstanceHolder110.Format(StringTable.GetString(73411), this.context.StartTime.ToString(), this.context.Device.Time.ToString(), this.context.Results.Rate.Value.ToString())); return new TimingState(this.context); } return this; } public override ParserState4 Abort() {
 this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79876); return new FinishState(this.context); } private void Initialize() {
 // MeasureTime is reset once more, so the countdown starts from the full limit when seeking
 // begins.
 this.context.MeasureTime = this.context.MeasureTimeLimit; } } }
