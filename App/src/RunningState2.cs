/*
 * Works like ReadyState but counts down Detail instead of Summary. Forward refreshes two cells'
 * secondary values from event readings and stays. Backward subtracts a looked-up amount from
 * Detail while Detail exceeds a threshold, and otherwise returns a FinishedState.
 */
namespace App {
    public sealed class RunningState2 : NodeState {
        public RunningState2(SlotController.SessionState d) : base(d) {
            this.displayText = StringTable.GetString(71315);
            this.context = d;
        }
        public override NodeState Forward() {
            this.context.Cells[ResourceLookup.GetFlag(78812)].Secondary.Value = this.context.Events.SecondaryReadings[ResourceLookup.GetFlag(78816)];
            this.context.Cells[ResourceLookup.GetFlag(78820)].Secondary.Value = this.context.Events.SecondaryReadings[ResourceLookup.GetFlag(78824)];
            return this;
        }
        public override NodeState Backward() {
            if (ComparableValue.IsGreater(this.context.Detail, new ComparableValue(ResourceLookup.GetValue(78828), (ComparableValue.DateStyle)ResourceLookup.GetFlag(78836)))) {
                SlotController.SessionState session = this.context;
                session.Detail = ComparableValue.Subtract(session.Detail, new ComparableValue(ResourceLookup.GetValue(78840), (ComparableValue.DateStyle)ResourceLookup.GetFlag(78848)));
            } else {
                // Constructing FinishedState closes the session's events at once, so taking this
                // branch ends event collection.
                return new FinishedState(this.context);
            }
            return this;
        }
    }
}
