/*
 * Session step that, when entered, configures the device, loads its profile and stops it. On the
 * first tick while handled is false, it sets handled and the device's Enabled flag from resource
 * flags and moves to AuthenticatingState.
 */
namespace App
{
    public sealed class HandshakeState2 : ProtocolState
    {
        
        private bool handled;
        
        public HandshakeState2(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74179);
            this.Context = d;
this.LogTransition();
bool g = this.Context.Device.Configure(this.Context.Configuration);
this.Context.Device.LoadProfile(this.Context.Profile);
this.Context.Device.Stop();
this.Context.data = HostInfo2.Connecting;
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.handled == false))
            {
this.handled = (ResourceLookup.GetFlag(81316) != 0);
this.Context.Device.Enabled = (ResourceLookup.GetFlag(81320) != 0);
return new AuthenticatingState(this.Context);
            }
return this;
        }
        
        /// <summary>
        /// Overrides the base timeout, so no error is recorded during this step.
        /// </summary>
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
