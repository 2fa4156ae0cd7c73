/*
 * Waits until a measurement can begin, then starts it on context.Device and moves to CollectState.
 * The start comes from either of two paths. Reset triggers it once the device counter is within
 * the shared limit and the current step's target is reached. Tick triggers it once the
 * remainingTicks countdown runs down. Both paths check the started field before starting.
 */
namespace App
{
  public sealed class CountingState : ParserState4
  {
    private bool started;
    /// <summary>
    /// Countdown used by Tick; its starting value comes from the resource lookup, not from the
    /// session.
    /// </summary>
    private int remainingTicks = ResourceLookup.GetFlag(79664);

    public CountingState(ConnectionSession.SessionState d) : base(d)
    {
      label = StringTable.GetString(73255);
      context = d;
      Initialize();
    }

    public override ParserState4 Advance()
    {
      return this;
    }

    public override ParserState4 Fail()
    {
      context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79632);
      return new FinishState(context);
    }

    public override ParserState4 Reset()
    {
      context.Status = context.Device.Status;

      if (!started)
      {
        // Both conditions must hold on the same Reset call: the device count must not exceed the
        // limit held by the shared singleton, and the step target must be reached.
        if (context.Device.Counters.GetCount((CacheKey.BindingMode)ResourceLookup.GetFlag(79636)) <= SingletonHolder010.GetInstance().Limits.GetCount((CacheKey.BindingMode)ResourceLookup.GetFlag(79640)))
        {
          if (context.Device.IsReached(context.CurrentStep.Target))
          {
            started = ResourceLookup.GetFlag(79644) != 0;
            context.Device.StartMeasurement(context.Channel, context.Demand, context.StartPoint2, context.ReferencePoint);
            return new CollectState(context);
          }
        }
      }
      return this;
    }

    public override ParserState4 Flush() {
      return this;
    } 

    public override ParserState4 Finish() {
      return this;
    } 

    public override ParserState4 Tick()
    {
      int previous = remainingTicks;
      remainingTicks = previous - ResourceLookup.GetFlag(79648);

      // The test uses the value from before this tick's subtraction, not the updated
      // remainingTicks.
      if (previous <= ResourceLookup.GetFlag(79652))
      {
        if (!started)
        {
          started = ResourceLookup.GetFlag(79656) != 0;
          context.Device.StartMeasurement(context.Channel, context.Demand, context.StartPoint2, context.ReferencePoint);
          return new CollectState(context);
        }
      }
      return this;
    }

    public override ParserState4 Abort()
    {
      context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79660);
      return new FinishState(context);
    }

    private void Initialize()
    {
    }
  }
}
