using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// One periodic task of an EventTracker: while started, its action runs every interval
    /// (milliseconds) on the UI thread. When the action throws, the exception goes to the
    /// application's thread exception handling and, when RetryDelay is set, the next run comes
    /// RetryDelay milliseconds later instead of a full interval.
    /// </summary>
    public sealed class TrackedEvent
    {
        private readonly EventKey key;
        private readonly double interval;
        private readonly Timer timer = new Timer();

        public TrackedEvent(EventKey key, double interval)
        {
            this.key = key;
            this.interval = interval;
            timer.Tick += (sender, e) => Run();
        }

        public double RetryDelay { get; set; }

        internal void Start()
        {
            timer.Interval = (int)interval;
            timer.Start();
        }

        internal void Stop() => timer.Stop();

        private void Run()
        {
            timer.Interval = (int)interval;
            try
            {
                key();
            }
            catch (Exception error)
            {
                if (RetryDelay > 0)
                {
                    timer.Interval = (int)RetryDelay;
                }
                // Handed on as Windows Forms hands on an exception of a window message, so that the
                // timer goes on.
                Application.OnThreadException(error);
            }
        }
    }
}
