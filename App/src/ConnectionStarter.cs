/*
 * Runs a one-time start sequence when the state is constructed: it enables and polls the device,
 * sets the active flag, writes to the view and raises the completion event. It then hands off to a
 * ReconnectHandler, and every state call returns that handler.
 */
namespace App
{
    public sealed class ConnectionStarter : ConnectionState
    {
        private ConnectionState nextState;

        public ConnectionStarter(PumpController.ControllerData d) : base(d)
        {
            this.description = StringTable.GetString(11519);
            this.context = d;
            bool enabled = this.context.Device.SetEnabled(ResourceLookup.GetFlag(11524) != 0);
            bool polled = this.context.Device.Poll();
            this.context.Active = ResourceLookup.GetFlag(11528) != 0;
            if (this.context.View != null) ((ILogSink)this.context.View).Write(StringTable.GetString(11540));
            if (this.context.Completed != null)
            {
                // Raised only when a handler is attached, so a starter created with no subscribers
                // runs silently apart from the view message.
                Holder082.Raise(this.context.Completed);
            }
            // The successor is built once, here, so repeated calls to any override return the same
            // ReconnectHandler instance.
            this.nextState = new ReconnectHandler(this.context);
        }

        public override ConnectionState Resume()
        {
            return this.nextState;
        }

        public override ConnectionState Abort()
        {
            return this.nextState;
        }
        
        public override ConnectionState Step()
        {
            return this.nextState;
        }

        public override ConnectionState Tick()
        {
            return this.nextState;
        }

        public override ConnectionState Validate()
        {
            return this.nextState;
        }
    }
}
