/*
 * Handles one step of the session. Creating it copies Current into Summary and Timer into Detail.
 * Forward copies two event readings into cells and stays in this state. Resolve passes the
 * context's options and tags to the event source, then moves on to a StartState.
 */
namespace App
{
    public sealed class ResolveState2 : NodeState
    {
        public override NodeState Forward()
        {
            this.context.Cells[ResourceLookup.GetFlag(78676u)].Reading.Value = this.context.Events.GetReadings()[ResourceLookup.GetFlag(78680u)];
            this.context.Cells[ResourceLookup.GetFlag(78684u)].Reading.Value = this.context.Events.GetReadings()[ResourceLookup.GetFlag(78688u)];
            return this;
        }
        public override NodeState Backward()
        {
            return this;
        }
        /// <summary>
        /// Returning this keeps Recover from ending the run here, unlike the base version, which
        /// always moves to a FinishedState.
        /// </summary>
        public override NodeState Recover()
        {
            return this;
        }
        public override NodeState Resolve()
        {
            bool applied = this.context.Events.Apply(this.context.Options);
            bool registered = this.context.Events.Register(this.context.Tags);
            this.context.Events.Configure(this.context.Options.GetMode(), this.context.Options.GetRate());
            this.context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(78672u);
            return new StartState(this.context);
        }
        public ResolveState2(SlotController.SessionState context) : base(context)
        {
            this.displayText = StringTable.GetString(8680);
            this.context = context;
            this.context.Summary = this.context.Current;
            this.context.Detail = this.context.Timer;
        }
    }
}
