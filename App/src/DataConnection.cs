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
        private PageState state;

        public DataConnection()
        {
            this.context.Timer = ControlHost.GetInstance();
            this.context.Callback = new DataConnection.CallbackHandler(this.OnCallback);
        }

        public event DataConnection.CompletedHandler Completed;

        public string Message => this.context.Message;

        /// <summary>
        /// Starts a check of the stored points (DocumentStore's slots): each point's current, the
        /// pressures it must reach and the settle time; the states then run on the Scheduler's ticks.
        /// </summary>
        public void Start()
        {
            List<CacheKey> links = new List<CacheKey>();
            List<ChangeNotice> lower = new List<ChangeNotice>();
            List<ChangeNotice> upper = new List<ChangeNotice>();
            for (int i = 0; i < DocumentStore.ECUCount; i++)
            {
                DocumentStore.index = i;
                links.Add(DocumentStore.CIdent);
                lower.Add(DocumentStore.PressureDataType);
                upper.Add(DocumentStore.PressureSensorIdentifier);
            }
            this.context.Logger = new StatusDisplay(this);
            this.context.SelectedLinks = links;
            this.context.NextEntries = lower;
            this.context.PreviousEntries = upper;
            this.context.Fallback = DocumentStore.PressureStabTime;
            this.context.Total = links.Count;
            this.context.Position = 0;
            this.context.Status = DataConnection.ConnectionStatus.None;
            this.context.IsRunning = true;
            Scheduler.Unregister(new Scheduler.ScheduleTask(this.OnTick));
            this.state = new SessionStep(this.context);
            Scheduler.Register(new Scheduler.ScheduleTask(this.OnTick));
        }

        /// <summary>Each tick the state copies the latest readings, then judges them.</summary>
        private void OnTick()
        {
            this.state = this.state.Continue();
            this.state = this.state.Refresh();
        }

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
