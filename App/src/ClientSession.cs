namespace App {
    public sealed class ClientSession : ProtocolState {
        public ClientSession(ChannelClient.SessionContext d) : base(d) {
            Label = StringTable.GetString(74593);
            Context = d;
            LogTransition();
            // Any nonzero settings flag counts as enabled.
            Context.Channel.Enabled = ResourceLookup.GetFlag(81388) != 0;
            Context.Channel.Open();
            Context.started = ResourceLookup.GetFlag(81392) != 0;
            EventRegistry.Register(Context.OnClose);
            Context.data = string.Empty;
        }
        public override ProtocolState HandleTimeout() {
            // A timeout keeps the machine in this same state.
            return this;
        }
    }
}
