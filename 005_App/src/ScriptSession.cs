using System;

namespace App
{
    /// <summary>
    /// A step with no device work of its own: it runs the common step start and completes.
    /// SessionState is the data LazyNode works on.
    /// </summary>
    public sealed class ScriptSession : TestStep
    {
        public override string Label => StringTable.GetString(56432);

        public override bool Execute(Context context)
        {
            bool result = base.Execute(context);
            context.Complete();
            return result;
        }

        public sealed class SessionState
        {
            public bool IsVisibleState;
            public Action CompletedCallback;
            public ControlHost StateEvents;
        }
    }
}
