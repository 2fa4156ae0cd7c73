namespace App
{
    /// <summary>
    /// A cycle passed its checks; the next Advance starts the check of the next cycle.
    /// </summary>
    public sealed class ResolveState3 : ParseState2
    {
        public ResolveState3(WorkflowRunner.PipelineContext d) : base(d)
        {
        }

        public override ParseState2 Advance()
        {
            return new ClientHandshake(context);
        }

        public override ParseState2 Rewind()
        {
            return this;
        }
    }
}
