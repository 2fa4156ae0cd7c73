using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The clock of the steps: while started, each tick of its timer (default interval) calls every
    /// registered task once, on the UI thread.
    /// </summary>
    public sealed class Scheduler
    {
        public delegate void ScheduleTask();

        public static readonly Scheduler Instance = new Scheduler();

        private static ScheduleTask tasks;

        private readonly Timer timer = new Timer();

        private Scheduler()
        {
            timer.Tick += (sender, e) => tasks?.Invoke();
        }

        public static void Register(ScheduleTask task) => tasks += task;
        public static void Add(ScheduleTask task) => Register(task);

        public static void Unregister(ScheduleTask task) => tasks -= task;
        public static void Remove(ScheduleTask task) => Unregister(task);

        public bool TryStart()
        {
            timer.Start();
            return timer.Enabled;
        }

        public bool Stop()
        {
            timer.Stop();
            return !timer.Enabled;
        }
    }
}
