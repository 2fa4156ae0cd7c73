/*
 * Session step that, when entered, stops the device, marks the status Finished and sets loaded.
 * Each tick waits until the device is not busy, then reports, stops the device again and moves to
 * CompletedState2. A reset reports and returns to RetryingState3, restarting the test.
 */
namespace App
{
    public sealed class WaitingState2 : ProtocolState
    {
        
        private Label2 interval;
        
        public WaitingState2(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.interval = new Label2(ResourceLookup.GetValue(81356), ((Label2.TokenKind)(ResourceLookup.GetFlag(81364))));
            this.Label = StringTable.GetString(74436);
            this.Context = d;
this.LogTransition();
this.Context.Device.Stop();
this.Context.data = HostInfo2.Finished;
this.Context.loaded = (ResourceLookup.GetFlag(81368) != 0);
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.Context.Device.Busy == false))
            {
Holder1102.Invoke(this.Context.OnData, StringTable.GetString(74218));
bool f = this.Context.Device.Stop();
return new CompletedState2(this.Context);
            }
return this;
        }
        
        public override ProtocolState HandleReset()
        {
Holder1102.Invoke(this.Context.OnData, StringTable.GetString(74366));
return new RetryingState3(this.Context);
        }
        
        /// <summary>
        /// Timeouts are ignored here instead of recording an error.
        /// </summary>
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
