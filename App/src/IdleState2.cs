/*
 * Starting session step that resets Countdown to CountdownStart when entered and waits for a
 * connect or a reset, either of which leads to HandshakeState2.
 */
namespace App
{
    public sealed class IdleState2 : ProtocolState
    {
        
        public IdleState2(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74150);
            this.Context = d;
this.LogTransition();
this.Context.Countdown = this.Context.CountdownStart;
        }
        
        public override ProtocolState HandleConnect()
        {
this.Context.data = HostInfo2.Connecting;
return new HandshakeState2(this.Context);
        }
        
        public override ProtocolState HandleReset()
        {
// Unlike HandleConnect, a reset leaves the status field unchanged before the handshake.
return new HandshakeState2(this.Context);
        }
        
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
