namespace App
{
    /// <summary>
    /// Base step state of a test run. Each call returns the state to move to. Accept and Skip
    /// return the same instance unless a subclass overrides them, so the run stays where it is.
    /// </summary>
    public abstract class ParseState2
    {
        protected string label;
        protected WorkflowRunner.PipelineContext context;
        protected bool isRecovering = false;
        public ParseState2(WorkflowRunner.PipelineContext d)
        {
            label = StringTable.GetString(8665);
            context = d;
        }
        public string Label => label;
        public virtual ParseState2 Accept()
        {
            return this;
        }
        public virtual ParseState2 Fail()
        {
            context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88220);
            return new
            FailedState2(context)
            ;
        }
        public virtual ParseState2 Skip()
        {
            return this;
        }
        public virtual ParseState2 Recover()
        {
            context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88224);
            // The fault check comes after the stop check, so when both are set the fault code is
            // the one kept.
            if (context.events.IsStopRequested)
            {
                context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88228);
            }
            if (context.events.IsFaulted)
            {
                context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88232);
            }
            return new
            FailedState2(context)
            ;
        }
        public abstract ParseState2 Advance();
        public abstract ParseState2 Rewind();
    }
    public sealed class ExpressionState : ParseState2
    {
        public ExpressionState(WorkflowRunner.PipelineContext d)
        : base(d)
        {
            // Replaces the label set by the base constructor and seeds the run state from the
            // context defaults before anything is accepted.
            label = StringTable.GetString(8680);
            context = d;
            context.state.Option = context.defaultOption;
            context.state.SecondaryValue = context.secondaryValue;
        }
        public override ParseState2 Accept()
        {
            bool environmentChecked = context.events.CheckEnvironment(context.environment);
            bool configurationChecked = context.events.CheckConfiguration(context.configuration);
            // Initialise runs before the flags and error code are reset, and the run then moves on
            // to StartState5.
            context.events.Initialise(
                context.environment.PrimarySetting,
                context.environment.SecondarySetting);
            context.isDirty = (uint)ResourceLookup.GetFlag(88236) != 0;
            context.isComplete = (uint)ResourceLookup.GetFlag(88240) != 0;
            context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88244);
            return new
            StartState5(context)
            ;
        }
        /// <summary>
        /// Advance and Rewind leave the run in this state. Only Accept moves it on.
        /// </summary>
        public override ParseState2 Advance()
        {
            return this;
        }
        public override ParseState2 Rewind()
        {
            return this;
        }
    }
}
