/*
 * Waits out the session's remaining time, then judges the last recorded device reading and hands
 * the shared session context to the next state. Resolve copies the device reading into the result
 * on each call; Tick moves to ConnectedState when that value passes the checker, or to
 * LazySelector with an error set when it fails.
 */
namespace App
{
    public sealed class ActiveState2 : StateBase
    {
        public ActiveState2(PageSource.SessionContext sessionContext) : base(sessionContext)
        {
            statusText = StringTable.GetString(69495);
            TraceLog.Write(context.Log, Holder0652.Combine(StringTable.GetString(69396), statusText));
            Holder082.Raise(context.Display);
            context = sessionContext;
        }

        public override StateBase Resolve()
        {
            if (finished)
            {
                return this;
            }

            context.Result.Value = context.Device.Reading;
            context.Result.Status = (Callback)ResourceLookup.GetFlag(73868);
            return this;
        }

        public override StateBase Reset()
        {
            return this;
        }

        public override StateBase Tick()
        {
            if (finished)
            {
                return this;
            }

            // Each tick while RemainingTime still exceeds the limit removes one fixed step and
            // stays in this state, so the reading is judged only after the countdown.
            if (Label2.Exceeds(context.RemainingTime, new Label2(ResourceLookup.GetNumber(73872), (Label2.TokenKind)ResourceLookup.GetFlag(73880))))
            {
                context.RemainingTime = Label2.Subtract(context.RemainingTime, new Label2(ResourceLookup.GetNumber(73884), (Label2.TokenKind)ResourceLookup.GetFlag(73892)));
                return this;
            }

            // Checks the value last stored by Resolve rather than taking a fresh reading.
            if (!context.Checker.IsValid(context.Result.Value))
            {
                context.Result.Status = (Callback)ResourceLookup.GetFlag(73896);
                context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(73900);
                finished = ResourceLookup.GetFlag(73904) != 0;
                return new LazySelector(context);
            }
            else
            {
                finished = ResourceLookup.GetFlag(73908) != 0;
                return new ConnectedState(context);
            }
        }
    }
}
