namespace App
{
    /// <summary>
    /// Starts the run on the bench with the step's settings on the first Advance, then waits for
    /// the parts in ClientHandshake.
    /// </summary>
    public sealed class StartState5 : ParseState2
    {
        public StartState5(WorkflowRunner.PipelineContext d) : base(d)
        {
        }

        public override ParseState2 Advance()
        {
            context.events.Record(context.options, context.currentMarker, context.values, context.primaryValue);
            return new ClientHandshake(context);
        }

        public override ParseState2 Rewind()
        {
            return this;
        }
    }
}
