/*
 * Base of the parser's states. Each trigger returns the state to use next, either the same object
 * or a new state that shares the same PageStateData, and Message exposes a per-state string.
 */
namespace App
{
	public abstract class ParserState
	{
		protected string message;

		protected PageStateProvider.PageStateData context;

		public string Message
		{
			get { return message; }
		}

		public abstract ParserState Open();

		public abstract ParserState Abort();

		public abstract ParserState Accept();

		public abstract ParserState Skip();

		public abstract ParserState Reject();

		public ParserState(PageStateProvider.PageStateData d)
		{
			message = StringTable.GetString(8665);
			context = d;
		}
	}
}
