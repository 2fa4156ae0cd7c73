/*
 * Runs product activation as a set of states: each state's Advance returns the state to use next,
 * either itself or a new object, and Hold returns the state to move to when activation is held.
 * Every state gets the same IActivationContext in its constructor, while counters live in each
 * state object, so a newly created state starts its count again. The usual path goes trial,
 * pending (connect and send a request), retry (poll the channel), registration (receive, store and
 * load the licence), then validated (confirm and save). Failures lead to FailedState, then to
 * LockedState, whose countdown leads back to trial.
 */
namespace App {
    /// <summary>
    /// Base of every state: Restart and Renew start over with a new TrialState on the same context,
    /// and Hold keeps the current state unless a subclass overrides it.
    /// </summary>
    public abstract class ActivationState {
        /// <summary>
        /// Private to the base, so each subclass keeps its own copy of the same context in a field
        /// of its own.
        /// </summary>
        private ProductInfo.IActivationContext context;
        public abstract ActivationState Advance();
        /// <summary>
        /// Only used by states that do not override Name.
        /// </summary>
        private string stateName = StringTable.GetString(8665);
        private string detail = "";
        public ActivationState(ProductInfo.IActivationContext context) {
            this.context = context;
        }
        public virtual string Name {
            get {
                return stateName;
            }
        }
        protected virtual string Detail {
            get {
                return detail;
            }
        }
        protected virtual void LogState() {
            // Logs Name and Detail with two labels between them. Both are virtual, so a subclass
            // constructor that calls this logs the subclass text. Subclass field initializers such
            // as stateName run before the base constructor, so they are already set when this
            // runs.
            LogProxy.Invoke(Holder0082.Invoke(StringTable.GetString(11898), Name, StringTable.GetString(5981), Detail), InstanceHolder0502.Call(SingletonHolder0772.Invoke(typeof(ProductInfo).TypeHandle)));
        }
        public virtual ActivationState Restart() {
            return new TrialState(context);
        }
        public virtual ActivationState Renew() {
            return new TrialState(context);
        }
        public virtual ActivationState Hold() {
            return this;
        }
    }
    /// <summary>
    /// Waits out a countdown before returning to trial. The countdown only moves while the context
    /// reports CountdownActive.
    /// </summary>
    public sealed class LockedState : ActivationState {
        private int countdown;
        private ProductInfo.IActivationContext context;
        public LockedState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
            ActivationState next = Advance();
            // The starting countdown comes from one of two resource values, picked by
            // CountdownActive.
            countdown = this.context.CountdownActive ? ResourceLookup.GetFlag(11584) : ResourceLookup.GetFlag(11580);
        }
        public override string Name {
            get {
                return StringTable.GetString(8680);
            }
        }
        protected override string Detail {
            get {
                return StringTable.GetString(11913);
            }
        }
        public override ActivationState Advance() {
            if (context.CountdownActive) {
                // Logs the countdown before this call changes it.
                LogProxy.Invoke(Formatter.Invoke(StringTable.GetString(12030), InstanceHolder0332.Invoke(ref countdown)), InstanceHolder0502.Call(SingletonHolder0772.Invoke(typeof(ProductInfo).TypeHandle)));
                int remaining = countdown;
                countdown = remaining - ResourceLookup.GetFlag(11572);
                // The test uses the value from before the decrement. A call that starts at the
                // threshold still returns a TrialState, even though countdown has already dropped
                // below it.
                if (remaining <= ResourceLookup.GetFlag(11576)) {
                    return new TrialState(context);
                }
            }
            // When CountdownActive is false, countdown never changes and the state stays locked on
            // every call.
            return this;
        }
        public override ActivationState Hold() {
            return this;
        }
    }
    /// <summary>
    /// Counts Advance calls in trial until a request appears or the count passes TrialLimit.
    /// </summary>
    public sealed class TrialState : ActivationState {
        private ProductInfo.IActivationContext context;
        private int attempts;
        private string stateName = StringTable.GetString(12129);
        public TrialState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12059);
            }
        }
        public override string Name {
            get {
                return stateName;
            }
        }
        public override ActivationState Advance() {
            // The session is reset at the start of every trial step, whatever the outcome.
            context.ResetSession();
            LogProxy.Invoke(Formatter.Invoke(StringTable.GetString(12110), InstanceHolder0332.Invoke(ref attempts)), InstanceHolder0502.Call(SingletonHolder0772.Invoke(typeof(ProductInfo).TypeHandle)));
            // A pending request is checked before the attempt limit, so trial moves on to pending
            // even when the count is already over the limit.
            if (context.HasRequest()) {
                return new PendingState(context);
            }
            int previous = attempts;
            attempts = previous + ResourceLookup.GetFlag(11588);
            // The test uses the count from before this call's increment. With TrialLimit 3, a call
            // starting at 3 stays in trial, and one starting at 4 locks.
            if (previous > context.TrialLimit) {
                return new LockedState(context);
            }
            return this;
        }
        public override ActivationState Hold() {
            return this;
        }
    }
    public sealed class PendingState : ActivationState {
        private ProductInfo.IActivationContext context;
        private string stateName = StringTable.GetString(12189);
        public PendingState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
            // RetryCount is set again every time a PendingState is built, including when
            // RetryState2 falls back to pending.
            this.context.RetryCount = ResourceLookup.GetFlag(11592);
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12150);
            }
        }
        public override string Name {
            get {
                return stateName;
            }
        }
        public override ActivationState Advance() {
            // SendRequest is only tried after Connect returns true. A false result from either one
            // goes to FailedState.
            if (context.Connection.Channel.Connect()) {
                if (context.Connection.Registration.SendRequest()) {
                    return new RetryState2(context);
                }
            }
            return new FailedState(context);
        }
        public override ActivationState Hold() {
            // Holding while a request is pending counts as failure.
            return new FailedState(context);
        }
    }
    public sealed class RetryState2 : ActivationState {
        private ProductInfo.IActivationContext context;
        private int polls;
        private string stateName = StringTable.GetString(12263);
        public RetryState2(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
            // Each new RetryState2 starts a request once, in its constructor; Advance only polls.
            this.context.BeginRequest();
        }
        public override string Name {
            get {
                return stateName;
            }
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12208);
            }
        }
        public override ActivationState Advance() {
            // The channel is polled before Completed is read, so a result that arrives during this
            // poll is seen on the same call.
            context.Connection.Channel.Poll();
            if (context.Connection.Channel.Completed) {
                // Timeout and Interval are copied from the context into the registration as Label2
                // values before registration begins. Their kinds come from resource values.
                context.Connection.Registration.Timeout = new Label2(context.TimeoutValue, (Label2.TokenKind)ResourceLookup.GetFlag(11596));
                context.Connection.Registration.Interval = new Label2(context.IntervalValue, (Label2.TokenKind)ResourceLookup.GetFlag(11600));
                return new RegistrationState(context);
            }
            // polls is tested before its increment, as in TrialState.
            int previous = polls;
            polls = previous + ResourceLookup.GetFlag(11604);
            if (previous > context.PollLimit) {
                // After the poll limit, the old RetryCount is compared with RetryLimit. Above it,
                // the state locks; otherwise a new PendingState sends the request again.
                int retries = context.RetryCount;
                context.RetryCount = retries + ResourceLookup.GetFlag(11608);
                if (retries > context.RetryLimit) {
                    return new LockedState(context);
                }
                return new PendingState(context);
            }
            return this;
        }
        public override ActivationState Hold() {
            return new FailedState(context);
        }
    }
    /// <summary>
    /// Receives the licence once, stores it, loads it, and then picks ValidatedState, ScopeContext
    /// or FailedState.
    /// </summary>
    public sealed class RegistrationState : ActivationState {
        private ProductInfo.IActivationContext context;
        private bool handled;
        protected string StateName = StringTable.GetString(12599);
        public RegistrationState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12296);
            }
        }
        public override string Name {
            get {
                return StateName;
            }
        }
        public override ActivationState Advance() {
            if (!handled) {
                // handled is set from a resource flag before the receive. Once it is true, later
                // calls return this without receiving again.
                handled = ResourceLookup.GetFlag(11612) != 0;
                if (context.Connection.Registration.Receive()) {
                    // Key, signature and serial are copied into the context first, because the
                    // stored value and Licensing.Load below both read them from there.
                    context.LicenceKey = context.Connection.Registration.Key;
                    context.Signature = context.Connection.Registration.Signature;
                    context.Serial = context.Connection.Registration.Serial;
                    // The stored value joins the licence key, a fixed separator text and the
                    // serial.
                    StoreRegistration(Holder1302.Invoke(context.LicenceKey, StringTable.GetString(12395), InstanceHolder0502.Call(context.Serial)), context.Connection.Registration.Owner, DefaultTextHolder.Invoke());
                    Licensing.Load(context.LicenceKey, context.Signature);
                    context.Connection.Features = Licensing.Features;
                    // A licence that is invalid or not current goes to ScopeContext. Only a valid,
                    // current licence reaches the host check.
                    if (!Licensing.IsValid() || !Licensing.IsCurrent()) {
                        return new ScopeContext(context);
                    }
                    if (context.Host.Verify()) {
                        return new ValidatedState(context);
                    }
                    return new FailedState(context);
                }
                return new FailedState(context);
            }
            return this;
        }
        public override ActivationState Hold() {
            return new FailedState(context);
        }
        /// <summary>
        /// Writes the registration under the current user's registry hive, but only when the check
        /// on key returns false.
        /// </summary>
        private void StoreRegistration(string key, string owner, string site) {
            if (!SingletonHolder073.Invoke(key)) {
                // When the subkey cannot be opened, the method returns null here and nothing is
                // written.
                Microsoft.Win32.RegistryKey registryKey = SingletonHolder0172.Call(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString(12398), ResourceLookup.GetFlag(11616) != 0);
                if (registryKey != null) {
                    InstanceHolder0012.Call(registryKey, StringTable.GetString(12451), key);
                    InstanceHolder0012.Call(registryKey, StringTable.GetString(12476), owner);
                    Preferences.Default.UserName = SingletonHolder0742.Call(owner);
                    // When the same check is true for site, a fixed default text is stored in its
                    // place.
                    if (SingletonHolder073.Invoke(site)) {
                        site = StringTable.GetString(12501);
                    }
                    InstanceHolder0012.Call(registryKey, StringTable.GetString(12504), site);
                    // Two further entries are copied from the settings file at
                    // Licensing.ConfigPath. A missing entry is stored as an empty string.
                    IConfigReader reader = new SettingsFile(Licensing.ConfigPath, FileAccessMode.Read);
                    string entry = reader.Read(StringTable.GetString(12531), "");
                    InstanceHolder0012.Call(registryKey, StringTable.GetString(12548), entry);
                    entry = reader.Read(StringTable.GetString(12563), "");
                    InstanceHolder0012.Call(registryKey, StringTable.GetString(12580), entry);
                    // The key is closed only on the path where it was opened.
                    CloseHolder.Call(registryKey);
                }
            }
        }
    }
    public sealed class ValidatedState : ActivationState {
        private ProductInfo.IActivationContext context;
        protected string StateName = StringTable.GetString(12669);
        public ValidatedState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12618);
            }
        }
        public override string Name {
            get {
                return StateName;
            }
        }
        public override ActivationState Advance() {
            // Once Confirm succeeds, the context is marked from two resource flags, takes its
            // expiry from the channel and is saved. The state then returns itself, so each later
            // Advance confirms and saves again.
            if (context.Connection.Confirm()) {
                context.IsActivated = ResourceLookup.GetFlag(11620) != 0;
                context.IsTrial = ResourceLookup.GetFlag(11624) != 0;
                context.Expiry = context.Connection.Channel.Expiry;
                context.Save();
                return this;
            }
            return new FailedState(context);
        }
        public override ActivationState Hold() {
            return new FailedState(context);
        }
    }
    public sealed class FailedState : ActivationState {
        private ProductInfo.IActivationContext context;
        protected string StateName = StringTable.GetString(12757);
        public FailedState(ProductInfo.IActivationContext context) : base(context) {
            base.LogState();
            this.context = context;
            // Each failure resets the session as soon as the state is built.
            this.context.ResetSession();
        }
        protected override string Detail {
            get {
                return StringTable.GetString(12694);
            }
        }
        public override string Name {
            get {
                return StateName;
            }
        }
        /// <summary>
        /// Advance and Hold both lead from failure to a new LockedState.
        /// </summary>
        public override ActivationState Advance() {
            return new LockedState(context);
        }
        public override ActivationState Hold() {
            return new LockedState(context);
        }
    }
}
