/*
 * First step of the session chain: it records the session through the event source and then moves
 * to ReadyState. Forward records only when the event settings value is at most the shared default
 * and the event source validates the current mode. Backward records once a tick countdown runs out
 * or Summary falls below a floor. This lets the session advance even if Forward's checks never
 * pass.
 */
namespace App {
    public sealed class StartState : NodeState {
        public StartState(SlotController.SessionState d) : base(d) {
            this.displayText = StringTable.GetString(72897);
            this.context = d;
        }
        public override NodeState Forward() {
            if (!this.recorded) {
                // Primary readings are copied on every unrecorded Forward call, even when the
                // checks below fail and the state stays.
                this.context.Cells[ResourceLookup.GetFlag(78692)].Primary.Value = this.context.Events.PrimaryReadings[ResourceLookup.GetFlag(78696)];
                this.context.Cells[ResourceLookup.GetFlag(78700)].Primary.Value = this.context.Events.PrimaryReadings[ResourceLookup.GetFlag(78704)];
                if (this.context.Events.Settings.Lookup((CacheKey.BindingMode)ResourceLookup.GetFlag(78708)) <= SingletonHolder010.Instance().Defaults.Lookup((CacheKey.BindingMode)ResourceLookup.GetFlag(78712))) {
                    if (this.context.Events.Validate(this.context.Options.Mode)) {
                        this.recorded = ResourceLookup.GetFlag(78716) != 0;
                        this.context.Events.Record(this.context.Limit, this.context.Layout, this.context.Markers, this.context.Extra);
                        return new ReadyState(this.context);
                    }
                }
            }
            return this;
        }
        public override NodeState Backward() {
            // This subtraction happens before the floor check below, so that check sees the
            // reduced Summary.
            if (Label2.IsGreater(this.context.Summary, new Label2(ResourceLookup.GetValue(78720), (Label2.TokenKind)ResourceLookup.GetFlag(78728)))) {
                SlotController.SessionState session = this.context;
                session.Summary = Label2.Subtract(session.Summary, new Label2(ResourceLookup.GetValue(78732), (Label2.TokenKind)ResourceLookup.GetFlag(78740)));
            }
            StartState self = this;
            // The countdown test below uses the value read before the decrement, so it lags the
            // stored field by one step.
            int remaining = self.remainingTicks;
            self.remainingTicks = remaining - ResourceLookup.GetFlag(78744);
            if (remaining <= ResourceLookup.GetFlag(78748) || Label2.IsBelow(this.context.Summary, new Label2(ResourceLookup.GetValue(78752), (Label2.TokenKind)ResourceLookup.GetFlag(78760)))) {
                if (!this.recorded) {
                    this.recorded = ResourceLookup.GetFlag(78764) != 0;
                    bool flag = this.context.Events.Record(this.context.Limit, this.context.Layout, this.context.Markers, this.context.Extra);
                    return new ReadyState(this.context);
                }
            }
            return this;
        }
        private bool recorded;
        private int remainingTicks = ResourceLookup.GetFlag(78768);
    }
}
