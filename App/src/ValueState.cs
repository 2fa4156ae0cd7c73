/*
 * Runs the value phase of a session on the same shared session data as the start state, gated by
 * the static Finished flag. The constructor starts the Elapsed counter from ValueStart and clears
 * the status text. Update keeps refreshing the range and duration results and aborts to EndState
 * when a session parameter goes beyond its bound. Advance records the measured value and counts
 * Elapsed down until a final check chooses between EndState and SolverStep.
 */
namespace App
{
    public sealed class ValueState : ProcessState
    {
        public ValueState(DocumentModel.SessionData d) : base(d)
        {
            this.label = StringTable.GetString(71534);
            this.Context = d;
            this.Context.Elapsed = this.Context.ValueStart;
            this.Context.StatusMessage = string.Empty;
            Holder033.Apply(this.Context.Display);
            ProcessState.Finished = ResourceLookup.GetFlag(76204) != 0;
        }

        public override ProcessState Update()
        {
            if (!ProcessState.Finished)
            {
                this.Context.Results.Current.Value = this.Context.Device.SixthReading;
                StateHelper.TryUpdateState<ChangeNotice>(this.Context.Device.RangeReading, ResourceLookup.GetFlag(76116), this.Context.Results.RangeResult, this.Context.RangeLimits);
                bool e = StateHelper.TryUpdateState<Label2>(this.Context.Device.DurationReading, ResourceLookup.GetFlag(76120), this.Context.Results.DurationResult, this.Context.DurationLimits);
                // A parameter beyond the looked-up bound ends the session at once, with an error
                // code stored in the session before moving to EndState.
                if (Label2.IsBeyond(this.Context.Parameters[ResourceLookup.GetFlag(76124)], new Label2(ResourceLookup.GetValue(76128), (Label2.TokenKind)ResourceLookup.GetFlag(76136))))
                {
                    this.Context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(76140);
                    return new EndState(this.Context);
                }
            }
            return this;
        }

        public override ProcessState Advance()
        {
            if (!ProcessState.Finished)
            {
                // Finished is assigned on entry to Advance. The paths that return a new state keep
                // this value, and only the countdown path at the end overwrites it.
                ProcessState.Finished = ResourceLookup.GetFlag(76144) != 0;
                // Each pass writes the latest value reading and its limit parameter into result
                // entries found by key, so these entries hold the most recent sample.
                ListAccess.Find(this.Context.Results.Entries, ResourceLookup.GetFlag(76148)).Measured = this.Context.Device.ValueReading;
                ListAccess.Find(this.Context.Results.Entries, ResourceLookup.GetFlag(76152)).Limit = this.Context.Parameters[ResourceLookup.GetFlag(76156)];
                bool f = StateHelper.TryUpdateState<Dimension>(this.Context.Device.ValueReading, ResourceLookup.GetFlag(76160), this.Context.Results.ValueResult, this.Context.ValueLimits);
                // When the Elapsed comparison succeeds, the phase ends. A failed value check ends
                // with an error. A passing secondary check copies the value result into the
                // secondary result and binds the request before ending. Any other outcome goes on
                // to SolverStep.
                if (ComparableValue.Compare(this.Context.Elapsed, new ComparableValue(ResourceLookup.GetValue(76164), (ComparableValue.DateStyle)ResourceLookup.GetFlag(76172))))
                {
                    if (!StateHelper.TryUpdateState<Dimension>(this.Context.Device.ValueReading, ResourceLookup.GetFlag(76176), this.Context.Results.ValueResult, this.Context.ValueLimits))
                    {
                        this.Context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(76180);
                        return new EndState(this.Context);
                    }
                    if (StateHelper.TryUpdateState<Dimension>(this.Context.Device.ValueReading, ResourceLookup.GetFlag(76184), this.Context.Results.SecondaryResult, this.Context.SecondaryLimits))
                    {
                        // The secondary result takes the primary value rather than a separate
                        // reading, so both results match when the session ends here.
                        this.Context.Results.SecondaryResult.Value = this.Context.Results.ValueResult.Value;
                        this.BindRequest();
                        return new EndState(this.Context);
                    }
                    return new SolverStep(this.Context);
                }
                // If the comparison does not succeed, one step is taken off Elapsed and this state
                // stays current for the next Advance call.
                this.Context.Elapsed = ComparableValue.Subtract(this.Context.Elapsed, new ComparableValue(ResourceLookup.GetValue(76188), (ComparableValue.DateStyle)ResourceLookup.GetFlag(76196)));
                ProcessState.Finished = ResourceLookup.GetFlag(76200) != 0;
            }
            return this;
        }
    }
}
