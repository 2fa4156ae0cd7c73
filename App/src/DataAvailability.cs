namespace App
{
    /// <summary>
    /// What the connected unit has made available: the stage it reports in its status code.
    /// </summary>
    public sealed class DataAvailability
    {
        public enum SessionState
        {
        }

        private static DataAvailability instance;

        private readonly ControlHost host = ControlHost.GetInstance();

        public static DataAvailability GetInstance() => instance ?? (instance = new DataAvailability());

        public SessionState GetState() => (SessionState)host.CurrentItem.Channel.StatusCode;

        /// <summary>Opens the unit again so that its data is read anew; true while it is open.</summary>
        public bool Reload() => host.Connect(true);
    }
}
