namespace App
{
    /// <summary>
    /// The last DocumentSession state: DelegatingState has handed the result to the step's command
    /// handler, so every later event keeps this state.
    /// </summary>
    public sealed class ReportState : WorkflowState
    {
        public ReportState(DocumentSession.ContextData d) : base(d)
        {
        }
    }
}
