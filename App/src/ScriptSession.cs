using System;

namespace App
{
    /// <summary>
    /// A step with no device work of its own: it runs the common step start, then its one-node
    /// chain (LazyNode), which completes it. SessionState is the data LazyNode works on.
    /// </summary>
    public sealed class ScriptSession : TestStep
    {
        private SessionState session;

        private ChainNode node;

        public override string Label => StringTable.GetString(56432);

        /// <summary>
        /// Builds the session's chain (LazyNode) and drives it from the scheduler and the host, as
        /// the other steps drive their machines; the node's callback completes the step.
        /// </summary>
        public override bool Execute(Context context)
        {
            bool result = base.Execute(context);
            session = new SessionState { StateEvents = Host, CompletedCallback = OnCompleted };
            node = new LazyNode(session);
            Scheduler.Register(new Scheduler.ScheduleTask(OnTick));
            Host.ResetRequested += new ControlHost.ResetHandler(OnReset);
            Host.Completed += new ControlHost.CompleteHandler(OnComplete);
            Host.StateChanged += new ControlHost.StateChangedHandler(OnStateChanged);
            return result;
        }

        private void OnTick() => node = node.GetLeft();

        private void OnReset() => node = node.GetRight();

        private void OnComplete() => node = node.GetChild();

        private void OnStateChanged() => node = node.GetParent();

        private void OnCompleted()
        {
            Scheduler.Unregister(new Scheduler.ScheduleTask(OnTick));
            Host.ResetRequested -= new ControlHost.ResetHandler(OnReset);
            Host.Completed -= new ControlHost.CompleteHandler(OnComplete);
            Host.StateChanged -= new ControlHost.StateChangedHandler(OnStateChanged);
            InstanceHolder1402.Invoke(this).Complete();
        }

        public sealed class SessionState
        {
            public bool IsVisibleState;
            public Action CompletedCallback;
            public ControlHost StateEvents;
        }
    }
}
