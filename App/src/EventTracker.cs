using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Runs UsageTracker's periodic tasks: while started, each event added runs its action every
    /// interval of its own.
    /// </summary>
    public sealed class EventTracker
    {
        private readonly List<TrackedEvent> events = new List<TrackedEvent>();

        public void Add(TrackedEvent trackedEvent) => events.Add(trackedEvent);

        public void Start() => events.ForEach(trackedEvent => trackedEvent.Start());

        public void Stop() => events.ForEach(trackedEvent => trackedEvent.Stop());
    }
}
