/*
 * Final step of the session chain, reached from RunningState2. Building it closes the session's
 * event source and sets the connection flag right away. Forward, Backward and Recover each release
 * the Refresh resource when one is present, then hand off to a ResolveState2. Resolve and Fail
 * leave the state in place.
 */
namespace App {
    public sealed class FinishedState : NodeState {
        public FinishedState(SlotController.SessionState d) : base(d) {
            this.displayText = StringTable.GetString(71342);
            this.context = d;
            bool flag = this.context.Events.Close();
            this.context.IsConnected = ResourceLookup.GetFlag(78852) != 0;
            // Built once in the constructor, so all three exits return the same next-state
            // instance.
            this.nextState = new ResolveState2(this.context);
        }
        public override NodeState Resolve() {
            return this;
        }
        public override NodeState Fail() {
            return this;
        }
        public override NodeState Forward() {
            if (this.context.Refresh != null) {
                SingletonHolder0182.Release(this.context.Refresh);
            }
            return this.nextState;
        }
        public override NodeState Backward() {
            if (this.context.Refresh != null) {
                SingletonHolder0182.Release(this.context.Refresh);
            }
            return this.nextState;
        }
        public override NodeState Recover() {
            if (this.context.Refresh != null) {
                SingletonHolder0182.Release(this.context.Refresh);
            }
            return this.nextState;
        }
        private NodeState nextState;
    }
}
