/*
 * Runs a staged process as a state machine in which each Begin, Step, Tick, Close, Abort or Verify
 * call returns the next state: either the same instance to keep waiting, or a new state built on
 * the shared ProcessingNode.NodeState. StartState2.Begin applies the setpoint and profile, then
 * hands over to HeaderState. HeaderState waits for its readings condition or for its countdown to
 * run out before moving to BodyState. BodyState starts the events run and moves to CompleteState2
 * once the level enters the tolerance window, or fails when its own countdown expires.
 * CompleteState2 lets its Label2 value run down, then ends in SuccessState or DelegatingStep.
 */
namespace App {
    /// <summary>
    /// Every stage shares one context object, so fields one stage writes, such as error, result and
    /// current, are seen by the next. Callers must replace the state they hold with the one each
    /// call returns.
    /// </summary>
    public abstract class ParseState {
        protected string description;

        protected ProcessingNode.NodeState context;

        public abstract ParseState Step();

        public abstract ParseState Close();

        public abstract ParseState Tick();

        public ParseState(ProcessingNode.NodeState state) {
            this.description = StringTable.GetString(8665);
            this.context = state;
        }

        public string Description {
            get { return this.description; }
        }

        public virtual ParseState Begin() {
            return this;
        }

        /// <summary>
        /// Records an error code in the shared context and passes control to DelegatingStep;
        /// StartState2 overrides this to ignore aborts.
        /// </summary>
        public virtual ParseState Abort() {
            this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86580);
            return new DelegatingStep(this.context);
        }

        /// <summary>
        /// Later checks overwrite earlier ones, so the secondary fault's code wins when both faults
        /// are present, and the base code stands only when neither is.
        /// </summary>
        public virtual ParseState Verify() {
            this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86584);
            if (this.context.events.HasPrimaryFault) {
                this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86588);
            }
            if (this.context.events.HasSecondaryFault) {
                this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86592);
            }
            return new DelegatingStep(this.context);
        }
    }

    /// <summary>
    /// Every call except Begin returns this same instance, so nothing happens until Begin runs.
    /// </summary>
    public sealed class StartState2 : ParseState {
        public StartState2(ProcessingNode.NodeState state) : base(state) {
            this.description = StringTable.GetString(8680);
            this.context = state;
            this.context.result = this.context.caption;
            this.context.current = this.context.suffix;
        }

        public override ParseState Begin() {
            bool setpointApplied = this.context.events.ApplySetpoint(this.context.setpoint);
            bool profileApplied = this.context.events.ApplyProfile(this.context.profile);
            // The limits come from the same setpoint that was just applied, using its Minimum and
            // Maximum.
            this.context.events.SetLimits(this.context.setpoint.Minimum, this.context.setpoint.Maximum);
            this.context.isValid = ResourceLookup.GetFlag(86596) != 0;
            this.context.hasErrors = ResourceLookup.GetFlag(86600) != 0;
            this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86604);
            return new HeaderState(this.context);
        }

        public override ParseState Abort() {
            return this;
        }

        public override ParseState Step() {
            return this;
        }

        public override ParseState Close() {
            return this;
        }

        public override ParseState Tick() {
            return this;
        }

        public override ParseState Verify() {
            return this;
        }
    }

    public sealed class HeaderState : ParseState {
        /// <summary>
        /// Set once a transition has fired, so further Step or Tick calls on this stale instance
        /// return it unchanged instead of building another BodyState.
        /// </summary>
        private bool done = default(bool);

        /// <summary>
        /// Countdown budget that Tick consumes.
        /// </summary>
        private int remaining = ResourceLookup.GetFlag(86644);

        public HeaderState(ProcessingNode.NodeState state) : base(state) {
            this.description = StringTable.GetString(69441);
            this.context = state;
            this.context.result = this.context.caption;
            this.context.current = this.context.suffix;
        }

        public override ParseState Step() {
            if (this.done) {
                return this;
            }
            // Moves on only when three things hold: a reading is at or below its threshold, or the
            // level is above a fixed notice; the setpoint channel is ready; and the level has
            // reached target plus tolerance. If any check fails, the state keeps waiting.
            if (this.context.events.Readings.Read((CacheKey.BindingMode)ResourceLookup.GetFlag(86608)) <= SingletonHolder010.GetInstance().Thresholds.Read((CacheKey.BindingMode)ResourceLookup.GetFlag(86612)) || ChangeNotice.IsGreater(this.context.events.Level, new ChangeNotice(ResourceLookup.GetNumber(86616), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(86624)))) {
                if (this.context.events.IsReady(this.context.setpoint.Channel)) {
                    if (ChangeNotice.IsAtLeast(this.context.events.Level, ChangeNotice.Add(this.context.target, this.context.tolerance))) {
                        this.done = ResourceLookup.GetFlag(86628) != 0;
                        return new BodyState(this.context);
                    }
                }
            }
            return this;
        }

        public override ParseState Close() {
            return this;
        }

        public override ParseState Tick() {
            if (this.done) {
                return this;
            }
            HeaderState self = this;
            // The value is compared before the decrement takes effect. For example, with a budget
            // of 3, a step of 1 and a limit of 0, the fourth Tick sees 0 and fires.
            int previous = this.remaining;
            self.remaining = previous - ResourceLookup.GetFlag(86632);
            // Running out of time is not an error here; the header phase simply gives way to
            // BodyState.
            if (previous <= ResourceLookup.GetFlag(86636)) {
                this.done = ResourceLookup.GetFlag(86640) != 0;
                return new BodyState(this.context);
            }
            return this;
        }
    }

    public sealed class BodyState : ParseState {
        private ItemCache<ChangeNotice> window;

        private int remaining = ResourceLookup.GetFlag(86660);

        public BodyState(ProcessingNode.NodeState state) : base(state) {
            this.description = StringTable.GetString(69441);
            this.context = state;
            // The window runs from target minus tolerance to target plus tolerance, and Step tests
            // the live level against it.
            this.window = new ItemCache<ChangeNotice>(ChangeNotice.Subtract(this.context.target, this.context.tolerance), ChangeNotice.Add(this.context.target, this.context.tolerance));
            // Building a BodyState starts the events run, so every new instance starts it again;
            // HeaderState's done flag prevents a second one.
            this.context.events.Start(this.context.mode, this.context.rate, this.context.duration, this.context.target, this.context.slots, this.context.title);
            this.context.result = this.context.caption;
            this.context.current = this.context.suffix;
        }

        public override ParseState Step() {
            if (this.window.Contains(this.context.events.Level)) {
                return new CompleteState2(this.context);
            }
            return this;
        }

        public override ParseState Close() {
            return this;
        }

        public override ParseState Tick() {
            BodyState self = this;
            // Uses the same pre-decrement countdown as HeaderState.Tick, but expiry here sets an
            // error and exits through DelegatingStep.
            int previous = this.remaining;
            self.remaining = previous - ResourceLookup.GetFlag(86648);
            if (previous <= ResourceLookup.GetFlag(86652)) {
                this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86656);
                return new DelegatingStep(this.context);
            }
            return this;
        }
    }

    public sealed class CompleteState2 : ParseState {
        private ItemCache<ChangeNotice> window = new ItemCache<ChangeNotice>(new ChangeNotice(ResourceLookup.GetNumber(86692), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(86700)), new ChangeNotice(ResourceLookup.GetNumber(86704), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(86712)));

        public CompleteState2(ProcessingNode.NodeState state) : base(state) {
            this.description = StringTable.GetString(69441);
            this.context = state;
            // Rebuilds the window from target and tolerance, replacing the fixed bounds from the
            // field initializer.
            this.window = new ItemCache<ChangeNotice>(ChangeNotice.Subtract(this.context.target, this.context.tolerance), ChangeNotice.Add(this.context.target, this.context.tolerance));
        }

        public override ParseState Step() {
            return this;
        }

        public override ParseState Close() {
            return this;
        }

        public override ParseState Tick() {
            // While current is above a fixed Label2 bound, each Tick adjusts it by a fixed amount
            // and stays in this state. The level is checked only once current no longer exceeds
            // the bound.
            if (Label2.IsGreater(this.context.current, new Label2(ResourceLookup.GetNumber(86664), (Label2.TokenKind)ResourceLookup.GetFlag(86672)))) {
                this.context.current = Label2.Add(this.context.current, new Label2(ResourceLookup.GetNumber(86676), (Label2.TokenKind)ResourceLookup.GetFlag(86684)));
                return this;
            }
            // At that point the level must still be inside the window; otherwise the run ends with
            // an error code.
            if (!this.window.Contains(this.context.events.Level)) {
                this.context.error = (TestStep.ErrorType)ResourceLookup.GetFlag(86688);
                return new DelegatingStep(this.context);
            }

            return new SuccessState(this.context);
        }
    }
}
