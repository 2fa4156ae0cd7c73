/*
 * Defines the common base of the session state machine, where each of the seven event methods
 * returns the state that should handle the next event, which may be the same instance.
 */
namespace App
{
  public abstract class ParserState4
  {
    protected string label;

    protected ConnectionSession.SessionState context;

    public abstract ParserState4 Advance();

    public abstract ParserState4 Fail();

    public abstract ParserState4 Reset();

    public abstract ParserState4 Flush();

    public abstract ParserState4 Finish();

    public abstract ParserState4 Tick();

    public abstract ParserState4 Abort();

    public ParserState4(ConnectionSession.SessionState d)
    {
      label = StringTable.GetString(8665);
      context = d;
    }

    public string Name
    {
      get { return label; }
    }
  }
}
