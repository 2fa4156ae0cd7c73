namespace App
{
    /// <summary>
    /// Final PageSource state after a failed reading (the error is set): it closes the step.
    /// </summary>
    public sealed class LazySelector : StateBase
    {
        public LazySelector(PageSource.SessionContext sessionContext) : base(sessionContext)
        {
            context.Close();
        }

        public override StateBase Resolve() => this;

        public override StateBase Reset() => this;

        public override StateBase Tick() => this;
    }
}
