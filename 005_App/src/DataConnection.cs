using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// The data check of the calibration page, run by the PageState machine; Completed tells the
    /// page each time a state reports through the callback.
    /// </summary>
    public sealed class DataConnection
    {
        private readonly DataConnection.ConnectionState context = new DataConnection.ConnectionState();

        public DataConnection()
        {
            this.context.Timer = ControlHost.GetInstance();
            this.context.Callback = new DataConnection.CallbackHandler(this.OnCallback);
        }

        public event DataConnection.CompletedHandler Completed;

        public string Message => this.context.Message;

        private void OnCallback()
        {
            if (this.Completed != null)
            {
                this.Completed();
            }
        }

        public delegate void CallbackHandler();

        public delegate void CompletedHandler();

        public enum ConnectionStatus
        {
            None,
            Passed,
            Failed
        }

        /// <summary>
        /// The latest device readings, copied by the states so that their checks see one set.
        /// </summary>
        public struct Readings
        {
            public CacheKey Value;
            public ChangeNotice Measured;
            public ChangeNotice Level;
            public CacheKey Rate;
            public CacheKey ControlValue;
            public ChoiceItem Category;
        }

        /// <summary>
        /// What the states share: the device, the status log, the test points and the readings.
        /// </summary>
        public sealed class ConnectionState
        {
            public ControlHost Timer;
            public StatusDisplay Logger;
            public bool IsRunning;
            public DataConnection.CallbackHandler Callback;
            public DataConnection.ConnectionStatus Status;
            public string Message;
            public int Position;
            public int Total;
            public DataConnection.Readings Pages;
            public Label2 Defaults;
            public Label2 Fallback;
            public IEnumerable<ChangeNotice> NextEntries;
            public IEnumerable<ChangeNotice> PreviousEntries;
            public IEnumerable<CacheKey> SelectedLinks;
        }
    }
}
