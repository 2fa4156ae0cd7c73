/*
 * Prepares a session step. Construction resets the shared timing and record fields. Advance then
 * sets up the device for the current step, copies its first four readings to the display and hands
 * over to CountingState.
 */
namespace App
{
  public sealed class StartState3 : ParserState4
  {
    public StartState3(ConnectionSession.SessionState d) : base(d)
    {
      label = StringTable.GetString(8680);
      context = d;
      Initialize();
    }

    public override ParserState4 Advance()
    {
      // Prepare, Configure and SetRange run on the device in this order before any reading is
      // copied, so the display receives values read after setup.
      context.Device.Prepare(context.CurrentStep);
      context.Device.Configure(context.Parameters);
      context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79628);
      context.Device.SetRange(context.CurrentStep.Begin, context.CurrentStep.End);
      context.Display.FirstReading.Value = context.Device.FirstReading;
      context.Display.SecondReading.Value = context.Device.SecondReading;
      context.Display.ThirdReading.Value = context.Device.ThirdReading;
      context.Display.FourthReading.Value = context.Device.FourthReading;
      return new CountingState(context);
    }

    public override ParserState4 Fail()
    {
      return new FinishState(context);
    }

    public override ParserState4 Reset()
    {
      context.Status = context.Device.Status;
      return this;
    }

    public override ParserState4 Flush()
    {
      return this;
    }

    public override ParserState4 Finish()
    {
      return this;
    } 

    public override ParserState4 Tick()
    {
      return this;
    } 

    public override ParserState4 Abort()
    {
      // Unlike CollectState and CountingState, Abort here leaves the error unchanged and stays in
      // this state.
      return this;
    }

    private void Initialize()
    {
      // Elapsed is restarted here because CollectState.Tick adds to it and compares it against its
      // limit.
      context.Elapsed = context.ZeroTime;
      context.ActiveRecord = context.SourceRecord;
      context.SnapshotRecord = context.SourceRecord.Clone();
    }
  }
}
