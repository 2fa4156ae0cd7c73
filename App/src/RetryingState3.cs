/*
 * Session step that starts the device test when entered, resets Countdown and marks the status
 * Running. Ticks report the device result and copy its level into the current result. Retries
 * count Countdown down by a fixed interval and move to WaitingState2 once it runs out, and a reset
 * builds a fresh instance, which starts the test again.
 */
namespace App
{
    public sealed class RetryingState3 : ProtocolState
    {
        
        private bool handled;
        
        private Label2 interval = new Label2(ResourceLookup.GetValue(81344), ((Label2.TokenKind)(ResourceLookup.GetFlag(81352))));
        
        public RetryingState3(ChannelClient.SessionContext d) : 
                base(d)
        {
            this.Label = StringTable.GetString(74403);
            this.Context = d;
this.LogTransition();
bool i = this.Context.Device.StartTest(this.Context.Mode, this.Context.Demand, this.Context.StartPoint, this.Context.ReferencePoint);
this.Context.Countdown = this.Context.CountdownStart;
this.Context.data = HostInfo2.Running;
        }
        
        public override ProtocolState HandleTick()
        {
            if ((this.handled == false))
            {
Holder1102.Invoke(this.Context.OnData, Holder0652.Invoke(StringTable.GetString(74335), this.Context.Device.Result.ToString()));
this.Context.Results.Current.Value = this.Context.Device.Level;
            }
return this;
        }
        
        public override ProtocolState HandleRetry()
        {
            // Example: with Countdown at three intervals, the first two retries subtract and stay;
            // the third finds it equal to, not greater than, the interval and leaves.
            if (Label2.IsGreater(this.Context.Countdown, this.interval))
            {
this.Context.Countdown = Label2.Subtract(this.Context.Countdown, this.interval);
return this;
            }
return new WaitingState2(this.Context);
        }
        
        public override ProtocolState HandleReset()
        {
Holder1102.Invoke(this.Context.OnData, StringTable.GetString(74366));
return new RetryingState3(this.Context);
        }
    }
}
