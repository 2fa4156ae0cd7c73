/*
 * Closing session step that marks the status Finished when entered. Each tick polls the device and
 * hands control to ClientSession once the poll succeeds, while a reset reports and restarts from
 * HandshakeState2.
 */
namespace App
{
    public sealed class CompletedState2 : ProtocolState
    {
        
        private Label2 interval = new Label2(ResourceLookup.GetValue(81376), ((Label2.TokenKind)(ResourceLookup.GetFlag(81384))));
        
        public CompletedState2(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74544);
            this.Context = d;
this.LogTransition();
this.Context.data = HostInfo2.Finished;
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.Context.Device.Poll((ResourceLookup.GetFlag(81372) != 0))))
            {
return new ClientSession(this.Context);
            }
return this;
        }
        
        public override ProtocolState HandleReset()
        {
Holder1102.Invoke(this.Context.OnData, StringTable.GetString(74471));
return new HandshakeState2(this.Context);
        }
        
        /// <summary>
        /// A timeout keeps this state instead of taking the base path, which records an error and
        /// returns ClientSession.
        /// </summary>
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
