namespace App
{
    /// <summary>
    /// The level held inside the band: the error set when the run began stands, and the next
    /// transition ends the step through DelegatingStep.
    /// </summary>
    public sealed class SuccessState : ParseState
    {
        public SuccessState(ProcessingNode.NodeState state) : base(state)
        {
        }

        public override ParseState Step()
        {
            return new DelegatingStep(this.context);
        }

        public override ParseState Close()
        {
            return new DelegatingStep(this.context);
        }

        public override ParseState Tick()
        {
            return new DelegatingStep(this.context);
        }
    }
}
