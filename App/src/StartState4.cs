/*
 * Runs the opening delay of a session as a state object. The constructor restarts the session's
 * countdown, and Update and Advance refresh range, duration and value results from device
 * readings. Complete steps the countdown down until it hands the session to ValueState. Each
 * overridden method first checks the static ProcessState.Finished flag, so setting that flag stops
 * the work of whichever state is current.
 */
namespace App
{
    public sealed class StartState4 : ProcessState
    {
        public StartState4(DocumentModel.SessionData d) : base(d)
        {
            this.label = StringTable.GetString(71466);
            this.Context = d;
            // Remaining is the countdown that Complete decrements, so each entry into this state
            // restarts the full start delay.
            this.Context.Remaining = this.Context.StartDelay;
            this.Context.StatusMessage = Converter2.Format(StringTable.GetString(71495));
            Holder033.Apply(this.Context.Display);
            // Finished is static and shared by all states, so this assignment also replaces
            // whatever value a previous state left in it.
            ProcessState.Finished = ResourceLookup.GetFlag(76112) != 0;
        }

        public override ProcessState Update()
        {
            if (!ProcessState.Finished)
            {
                this.Context.Results.Current.Value = this.Context.Device.SixthReading;
                bool e = StateHelper.TryUpdateState<ChangeNotice>(this.Context.Device.RangeReading, ResourceLookup.GetFlag(76072), this.Context.Results.RangeResult, this.Context.RangeLimits);
                StateHelper.TryUpdateState<Label2>(this.Context.Device.DurationReading, ResourceLookup.GetFlag(76076), this.Context.Results.DurationResult, this.Context.DurationLimits);
                // The delay can end early: once the monitor's TryUpdate reports true for the
                // latest reading, the session moves on to ValueState without waiting for Complete.
                if (this.Context.Monitor.TryUpdate(this.Context.Device.Reading))
                {
                    return new ValueState(this.Context);
                }
            }
            return this;
        }

        public override ProcessState Advance()
        {
            if (!ProcessState.Finished)
            {
                StateHelper.TryUpdateState<Dimension>(this.Context.Device.ValueReading, ResourceLookup.GetFlag(76080), this.Context.Results.ValueResult, this.Context.ValueLimits);
            }
            return this;
        }

        public override ProcessState Complete()
        {
            if (!ProcessState.Finished)
            {
                // While Remaining is still greater than the looked-up threshold, one step is
                // subtracted and the state stays current. Otherwise Finished is reset and control
                // passes to ValueState.
                if (Label2.IsGreater(this.Context.Remaining, new Label2(ResourceLookup.GetValue(76084), (Label2.TokenKind)ResourceLookup.GetFlag(76092))))
                {
                    this.Context.Remaining = Label2.Subtract(this.Context.Remaining, new Label2(ResourceLookup.GetValue(76096), (Label2.TokenKind)ResourceLookup.GetFlag(76104)));
                }
                else
                {
                    ProcessState.Finished = ResourceLookup.GetFlag(76108) != 0;
                    return new ValueState(this.Context);
                }
            }
            return this;
        }
    }
}
