/*
 * Base of the session state machine, in which each handler returns the state to use next, or this
 * to stay. All states share one SessionContext that is passed from state to state. By default
 * every handler keeps the current state except errors and timeouts, which record an error type in
 * the context and end in ClientSession.
 */
namespace App
{
    public abstract class ProtocolState
    {
        
        protected string Label;
        
        protected ChannelClient.SessionContext Context;
        
        public ProtocolState(ChannelClient.SessionContext d)
        {
            this.Label = StringTable.GetString(8665);
            this.Context = d;
            // Every state writes loaded from a resource flag here, before the subclass constructor
            // runs.
            this.Context.loaded = (ResourceLookup.GetFlag(81312) != 0);
        }
        
        public string Title
        {
            get
            {
                return this.Label;
            }
        }
        
        public void LogTransition()
        {
Holder1102.Invoke(this.Context.OnData, Holder1302.Invoke(StringTable.GetString(74140), this.Label, StringTable.GetString(74145)));
        }
        
        public virtual ProtocolState HandleConnect()
        {
return this;
        }
        
        public virtual ProtocolState HandleError()
        {
this.Context.Error = ((TestStep.ErrorType)(ResourceLookup.GetFlag(81296)));
return new ClientSession(this.Context);
        }
        
        public virtual ProtocolState HandleTick()
        {
return this;
        }
        
        public virtual ProtocolState HandleRetry()
        {
return this;
        }
        
        public virtual ProtocolState HandleReset()
        {
return this;
        }
        
        /// <summary>
        /// Later checks overwrite earlier ones, so LimitExceeded takes precedence over
        /// FaultDetected, which in turn replaces the default timeout error.
        /// </summary>
        public virtual ProtocolState HandleTimeout()
        {
this.Context.Error = ((TestStep.ErrorType)(ResourceLookup.GetFlag(81300)));
if (this.Context.Device.FaultDetected)
{
this.Context.Error = ((TestStep.ErrorType)(ResourceLookup.GetFlag(81304)));
}
if (this.Context.Device.LimitExceeded)
{
this.Context.Error = ((TestStep.ErrorType)(ResourceLookup.GetFlag(81308)));
}
return new ClientSession(this.Context);
        }
    }
}
