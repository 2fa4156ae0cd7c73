/*
 * Prepares the device, then polls it until a reading passes the session checker or a tick budget
 * runs out. The constructor configures the device and resets CurrentSetting and RemainingTime, and
 * ActiveState2 later counts that time down. Resolve moves to ActiveState2 on the first valid
 * reading. Tick decrements ticksLeft and moves to LazySelector with an error once the budget is
 * spent.
 */
namespace App
{
    public sealed class RetryingState : StateBase
    {
        /// <summary>
        /// Tick budget read from resources and decremented once per Tick.
        /// </summary>
        private int ticksLeft = ResourceLookup.GetFlag(73864);

        public RetryingState(PageSource.SessionContext sessionContext) : base(sessionContext)
        {
            statusText = StringTable.GetString(69464);
            TraceLog.Write(context.Log, Holder0652.Combine(StringTable.GetString(69396), statusText));
            Holder082.Raise(context.Display);
            context = sessionContext;
            bool configured = context.Device.Configure(context.Port, context.Rate, context.Format, context.Length, context.Limit, context.Options);
            context.CurrentSetting = context.InitialSetting;
            context.RemainingTime = context.WaitTime;
        }

        public override StateBase Resolve()
        {
            if (finished)
            {
                return this;
            }

            context.Result.Value = context.Device.Reading;
            if (context.Checker.IsValid(context.Result.Value))
            {
                finished = ResourceLookup.GetFlag(73844) != 0;
                return new ActiveState2(context);
            }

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

            RetryingState state = this;
            int previous = ticksLeft;
            state.ticksLeft = previous - ResourceLookup.GetFlag(73848);
            // Compares the count from before this tick's decrement, so giving up happens one tick
            // after the counter itself reaches the threshold.
            if (previous <= ResourceLookup.GetFlag(73852))
            {
                finished = ResourceLookup.GetFlag(73856) != 0;
                context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(73860);
                return new LazySelector(context);
            }
            else
            {
                return this;
            }
        }
    }
}
