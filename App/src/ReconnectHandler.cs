/*
 * Waits for the device to become ready before moving to IdleState4. Resume and Tick both run
 * Evaluate, which records an error code, sets status text, raises the completion event and picks
 * the next state. Step and Validate stay in this state without evaluating.
 */
namespace App
{
    public sealed class ReconnectHandler : ConnectionState
    {
        private ConnectionState nextState;

        /// <summary>
        /// Starts false and is set only by Resume from a lookup flag, so Tick alone cannot leave
        /// this state before the first Resume.
        /// </summary>
        private bool retryEnabled;

        public ReconnectHandler(PumpController.ControllerData d) : base(d)
        {
            this.description = StringTable.GetString(8680);
            this.context = d;
            this.context.Interlock2 = this.context.Bypass;
        }

        private ConnectionState Evaluate()
        {
            // Defaults to staying in this state; only the ready-and-retry branch replaces it.
            this.nextState = this;
            this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11432);
            // IsReady is evaluated first, so the device is queried on every evaluation even when
            // retry is off.
            if (this.context.Device.IsReady(ResourceLookup.GetFlag(11436) != 0) && this.retryEnabled)
            {
                this.nextState = new IdleState4(this.context);
                this.context.StatusText = Converter2.Localize(StringTable.GetString(10830));
            }
            else
            {
                this.context.StatusText = Converter2.Localize(StringTable.GetString(9783));
            }
            if (this.context.Completed != null)
            {
                Holder082.Raise(this.context.Completed);
            }
            return this.nextState;
        }

        public override ConnectionState Resume()
        {
            this.retryEnabled = ResourceLookup.GetFlag(11440) != 0;
            return this.Evaluate();
        }

        public override ConnectionState Step()
        {
            return this;
        }

        public override ConnectionState Tick()
        {
            return this.Evaluate();
        }

        public override ConnectionState Validate()
        {
            return this;
        }
    }
}
