namespace App
{
    /// <summary>
    /// Final PageSource state after a valid reading: it closes the step.
    /// </summary>
    public sealed class ConnectedState : StateBase
    {
        public ConnectedState(PageSource.SessionContext sessionContext) : base(sessionContext)
        {
            context.Close();
        }

        public override StateBase Resolve() => this;

        public override StateBase Reset() => this;

        public override StateBase Tick() => this;
    }
}
