/*
 * A parse state that sets its description and the shared context's active flag, then builds a
 * StartState2 on the same context as its successor. Step, Verify, Close and Tick each run the
 * context's action handler when one is set and return that successor. Abort keeps the machine in
 * this state.
 */
namespace App
{
    using System.Runtime.CompilerServices;

    public sealed class DelegatingStep : ParseState
    {
        /// <summary>
        /// Built once in the constructor, so repeated transitions return the same instance.
        /// </summary>
        private ParseState nextState;

        public DelegatingStep(ProcessingNode.NodeState d) : base(d)
        {
            this.description = StringTable.GetString(0x2cff);
            // The result of this call is discarded.
            context.events.HasPending();
            context.isActive = ResourceLookup.GetFlag(0x153d0) != 0;
            this.nextState = new StartState2(context);
        }

        public override ParseState Step()
        {
            if (context.actionHandler != null)
            {
                ActionDispatcher.Invoke(context.actionHandler);
            }
            return this.nextState;
        }

        public override ParseState Verify()
        {
            if (context.actionHandler != null)
            {
                ActionDispatcher.Invoke(context.actionHandler);
            }
            return this.nextState;
        }

        public override ParseState Close()
        {
            if (context.actionHandler != null)
            {
                ActionDispatcher.Invoke(context.actionHandler);
            }
            return this.nextState;
        }

        public override ParseState Abort()
        {
            // No handler runs here.
            return this;
        }

        public override ParseState Tick()
        {
            if (context.actionHandler != null)
            {
                ActionDispatcher.Invoke(context.actionHandler);
            }
            return this.nextState;
        }
    }
}
