/*
 * Middle step, entered from StartState. Forward copies two secondary readings from the event
 * source into session cells and stays put. Backward lowers Summary by a looked-up step on each
 * call while it is above a looked-up threshold, and moves to RunningState2 once it is not.
 */
namespace App {
    public sealed class ReadyState : NodeState {
        public ReadyState(SlotController.SessionState d) : base(d) {
            this.displayText = StringTable.GetString(72924);
            this.context = d;
        }
        public override NodeState Forward() {
            this.context.Cells[ResourceLookup.GetFlag(78772)].Secondary.Value = this.context.Events.SecondaryReadings[ResourceLookup.GetFlag(78776)];
            this.context.Cells[ResourceLookup.GetFlag(78780)].Secondary.Value = this.context.Events.SecondaryReadings[ResourceLookup.GetFlag(78784)];
            return this;
        }
        public override NodeState Backward() {
            // The step is subtracted only while Summary is strictly above the threshold. When
            // Summary is equal or below, nothing is subtracted and the state advances.
            if (Label2.IsGreater(this.context.Summary, new Label2(ResourceLookup.GetValue(78788), (Label2.TokenKind)ResourceLookup.GetFlag(78796)))) {
                SlotController.SessionState session = this.context;
                session.Summary = Label2.Subtract(session.Summary, new Label2(ResourceLookup.GetValue(78800), (Label2.TokenKind)ResourceLookup.GetFlag(78808)));
            } else {
                return new RunningState2(this.context);
            }
            return this;
        }
        private RecordList<ChangeNotice> pendingRanges = new RecordList<ChangeNotice>();
        private RecordList<ChangeNotice> completedRanges = new RecordList<ChangeNotice>();
    }
}
