/*
 * Waits for the device reading to fall to the SingletonHolder010 maximum, then configures the
 * device and moves to ActiveState4. Tick counts down a per-instance budget and restarts with an
 * error when it runs out.
 */
namespace App
{
    public sealed class IdleState4 : ConnectionState
    {
        /// <summary>
        /// Each new IdleState4 starts its countdown afresh from a configured value.
        /// </summary>
        private int remainingTicks = ResourceLookup.GetFlag(11468);

        public IdleState4(PumpController.ControllerData data) : base(data)
        {
            this.description = StringTable.GetString(10960);
            this.context = data;
        }

        public override ConnectionState Step()
        {
            // Both sides are converted with configured binding modes before the comparison, and a
            // reading equal to the maximum already counts as low enough.
            if (this.context.Device.Reading.ValueIn((CacheKey.BindingMode)ResourceLookup.GetFlag(11444)) <= SingletonHolder010.GetInstance().Maximum.ValueIn((CacheKey.BindingMode)ResourceLookup.GetFlag(11448)))
            {
                this.context.Device.Initialise();
                bool enabled = this.context.Device.Enable(ResourceLookup.GetFlag(11452) != 0);
                bool applied = this.context.Device.SetLimit(this.context.Ceiling);
                this.context.Device.SetTarget(this.context.Target);
                return new ActiveState4(this.context);
            }
            return this;
        }

        public override ConnectionState Tick()
        {
            IdleState4 state = this;
            int remaining = state.remainingTicks;
            // The test below uses the value from before this decrement. With a start of 3, a step
            // of 1 and a limit of 0, ticks see 3, 2, 1 and then 0, so the timeout fires on the
            // fourth tick.
            state.remainingTicks = remaining - ResourceLookup.GetFlag(11456);
            if (remaining <= ResourceLookup.GetFlag(11460))
            {
                ((ILogSink)this.context.View).Write(SingletonHolder111.Format(StringTable.GetString(10861), this.context.Device.Reading.ToString(), SingletonHolder010.GetInstance().Maximum.ToString()));
                this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11464);
                return new ConnectionStarter(this.context);
            }
            return this;
        }
    }
}
