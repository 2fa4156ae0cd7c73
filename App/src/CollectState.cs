/*
 * Handles the collection phase of a measurement step, where each event handler copies readings
 * from context.Device into context.Display or moves the machine on, returning the next state.
 * Reset, Flush and Finish each refresh a different set of display readings and keep this state.
 * Tick advances context.Elapsed toward a limit that hands over to OpeningState2. Fail and Abort
 * record an error code on the shared context, then end in FinishState.
 */
namespace App
{
  public sealed class CollectState : ParserState4
  {
    private RecordList<ChangeNotice> firstList = new RecordList<ChangeNotice>();

    private RecordList<ChangeNotice> secondList = new RecordList<ChangeNotice>();

    public CollectState(ConnectionSession.SessionState d) : base(d)
    {
      label = StringTable.GetString(73294);
      context = d;
      Initialize();
    }

    public override ParserState4 Advance()
    {
      return this;
    }

    public override ParserState4 Fail()
    {
      context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79668);
      return new FinishState(context);
    }

    public override ParserState4 Reset()
    {
      context.Status = context.Device.Status;
      context.Display.FirstReading.Value = context.Device.FirstReading;
      context.Display.SecondReading.Value = context.Device.SecondReading;
      context.Display.FifthReading.Value = context.Device.FifthReading;
      context.Display.SixthReading.Value = context.Device.SixthReading;
      return this;
    }

    public override ParserState4 Flush()
    {
      context.Display.ThirdReading.Value = context.Device.ThirdReading;
      return this;
    }

    public override ParserState4 Finish()
    {
      context.Display.FourthReading.Value = context.Device.FourthReading;
      return this;
    }

    public override ParserState4 Tick() {
      // Elapsed lives on the shared context, so this count continues from the value left there,
      // which StartState3 resets to ZeroTime when it is built.
      context.Elapsed = Label2.Add(context.Elapsed, new Label2(ResourceLookup.GetNumber(79672), (Label2.TokenKind)ResourceLookup.GetFlag(79680)));

      if (Label2.Exceeds(context.Elapsed, new Label2(ResourceLookup.GetNumber(79684), (Label2.TokenKind)ResourceLookup.GetFlag(79692))))
      {
        return new OpeningState2(context);
      }
      return this;
    }

    public override ParserState4 Abort()
    {
      context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79696);
      return new FinishState(context);
    }

    /// <summary>
    /// Runs once from the constructor and empties both notice lists before any event arrives.
    /// </summary>
    private void Initialize()
    {
      ((CacheView<ChangeNotice>)secondList).Clear();
      ((CacheView<ChangeNotice>)firstList).Clear();
    }
  }
}
