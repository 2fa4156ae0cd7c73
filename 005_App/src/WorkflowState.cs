namespace App
{
    /// <summary>
    /// Base of the DocumentSession states. Each handler returns the state to use next; returning
    /// this keeps the current one. The MoveTo methods are the driver's names for the handlers.
    /// </summary>
    public abstract class WorkflowState
    {
        protected string StepName;

        protected DocumentSession.ContextData Context;

        protected bool IsDone;

        public WorkflowState(DocumentSession.ContextData d)
        {
            Context = d;
        }

        public string Name
        {
            get { return StepName; }
        }

        public virtual WorkflowState Advance()
        {
            return this;
        }

        public virtual WorkflowState Retreat()
        {
            return this;
        }

        public virtual WorkflowState Pause()
        {
            return this;
        }

        public virtual WorkflowState Stay()
        {
            return this;
        }

        public virtual WorkflowState Finish()
        {
            return this;
        }

        public WorkflowState MoveToParent() => this;
        public WorkflowState MoveToChild() => this;
        public WorkflowState MoveToNext() => Advance();
        public WorkflowState MoveToPrevious() => Pause();
        public WorkflowState MoveToFirst() => Stay();
        public WorkflowState MoveToLast() => Retreat();
        public WorkflowState MoveToRoot() => Finish();
    }
}
