/*
 * Session step that acts on ticks whose device poll succeeds. It checks a device measurement
 * against a shared limit and applies the configured target, and only when both pass does it mark
 * the status Running and move to RetryingState3.
 */
namespace App
{
    public sealed class NegotiatingState : ProtocolState
    {
        
        public NegotiatingState(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74292);
            this.Context = d;
this.LogTransition();
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.Context.Device.Poll((ResourceLookup.GetFlag(81332) != 0))))
            {
                // The && short-circuits, so ApplyTarget is not called when the measurement is
                // above the limit.
                if (((this.Context.Device.Measurements.GetValue(((CacheKey.BindingMode)(ResourceLookup.GetFlag(81336)))) <= SingletonHolder010.Invoke().Limits.GetValue(((CacheKey.BindingMode)(ResourceLookup.GetFlag(81340))))) 
                            && this.Context.Device.ApplyTarget(this.Context.Configuration.Target)))
                {
this.Context.data = HostInfo2.Running;
return new RetryingState3(this.Context);
                }
            }
return this;
        }
        
        public override ProtocolState HandleTimeout()
        {
return this;
        }
    }
}
