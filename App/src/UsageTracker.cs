/*
 * Schedules recurring work through one EventTracker, and each entry pairs a callback with an
 * interval. Start and Stop only forward to the tracker.
 */
namespace App
{
public sealed class UsageTracker
{   private EventTracker tracker;
    private ControlHost controlHost = ControlHost.Instance();
    private RegistrationManager registration = RegistrationManager.Instance;
    private ClientInfo clientInfo = ClientInfo.Instance;

/// <summary>
/// Any exception is swallowed, so events after the failing step are never added. If EventTracker
/// itself fails, tracker stays null, and Start or Stop will throw.
/// </summary>
public UsageTracker()  // Constructor
{   try
    {   tracker = new EventTracker();
        tracker.Add(new TrackedEvent(new EventKey(ActiveSession.Poll), HostInfo2.SessionInterval));
        tracker.Add(new TrackedEvent(new EventKey(registration.PromptRegistration), registration.PromptInterval));
        // Called once here as well, so the first prompt does not wait for PromptInterval.
        registration.PromptRegistration();

      TrackedEvent cleanupEvent = new TrackedEvent(new EventKey(StartupGuard.DeleteStaleFile), ResourceLookup.GetNumber(51740));
        tracker.Add(cleanupEvent);
        cleanupEvent.RetryDelay = StartupGuard.retryDelay;
        tracker.Add(new TrackedEvent(new EventKey(StartupGuard.AdvanceTickCount), ResourceLookup.GetNumber(51748)));

        tracker.Add(new TrackedEvent(new EventKey(clientInfo.Verify), HostInfo2.VerifyInterval));
        tracker.Add(new TrackedEvent(new EventKey(Preferences.Instance.Save), HostInfo2.SaveInterval));
        tracker.Add(new TrackedEvent(new EventKey(Preferences.Instance.Load), HostInfo2.LoadInterval));
     }
     catch(System.Exception)
     {}
}

public void Start()
{   tracker.Start();
}

public void Stop()
{   tracker.Stop();
}
}
}
