/*
 * Session step that sets the device's Armed flag and the connection status when entered. On each
 * tick it waits until the device is no longer busy, then reports and moves to NegotiatingState.
 */
namespace App
{
    public sealed class AuthenticatingState : ProtocolState
    {
        
        private bool handled;
        
        public AuthenticatingState(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74251);
            this.Context = d;
this.LogTransition();
this.Context.Device.Armed = (ResourceLookup.GetFlag(81328) != 0);
this.Context.data = HostInfo2.Connecting;
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.handled == false))
            {
                if ((this.Context.Device.Busy == false))
                {
Holder1102.Invoke(this.Context.OnData, StringTable.GetString(74218));
this.handled = (ResourceLookup.GetFlag(81324) != 0);
return new NegotiatingState(this.Context);
                }
            }
return this;
        }
        
        /// <summary>
        /// Overrides the base timeout handling, so a timeout here neither records an error nor ends
        /// the session.
        /// </summary>
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
