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

        /// <summary>
        /// The entry move, right after the state is built: the step's settings go to the unit.
        /// </summary>
        public WorkflowState MoveToParent()
        {
            Context.Instrument.Apply(Context.Settings);
            Context.Instrument.Configure(Context.Editor);
            Context.Instrument.Configure(Context.Info, Context.IsReversed, Context.Alignment, Context.Demand, Context.ResponseData, Context.ReferencePoint);
            return this;
        }

        /// <summary>
        /// The operator's evaluate action: the step stops with the user-stop error and hands over to
        /// DelegatingState, which reports it.
        /// </summary>
        public WorkflowState MoveToChild()
        {
            Context.Error = TestStep.ErrorType.UserStop;
            return new DelegatingState(Context);
        }
        public WorkflowState MoveToNext() => Advance();
        public WorkflowState MoveToPrevious() => Pause();
        public WorkflowState MoveToFirst() => Stay();
        public WorkflowState MoveToLast() => Retreat();
        public WorkflowState MoveToRoot() => Finish();
    }
}
