/*
 * Defines the base for states in a state machine that share one session context, where each call
 * returns the state to use next, either itself or a new one. Fail and Recover end the run by
 * recording an error code on the context and handing over a FinishedState.
 */
namespace App
{
    public abstract class NodeState
    {
        public abstract NodeState Forward();
        public abstract NodeState Backward();
        public NodeState(SlotController.SessionState context)
        {
            this.displayText = StringTable.GetString(8665);
            this.context = context;
        }
        public string GetDisplayText()
        {
            return this.displayText;
        }
        public virtual NodeState Resolve()
        {
            return this;
        }
        public virtual NodeState Fail()
        {
            this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(78660u);
            return new FinishedState(this.context);
        }
        public virtual NodeState Recover()
        {
            this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(78664u);
            // A cancelled run replaces the error code set just above, so cancellation takes
            // precedence.
            if (this.context.Events.IsCancelled())
            {
                this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(78668u);
            }
            return new FinishedState(this.context);
        }
        protected string displayText;
        protected SlotController.SessionState context;
    }
}
