/*
 * Starting state. Its constructor resets Previous and Names from their current sources. Open
 * prepares the event tracker from the request and response, sets an error code and moves to
 * ReadingState. Abort goes to ErrorState, and the other triggers are ignored.
 */
namespace App
{
	public sealed class OpeningState : ParserState
	{
		public OpeningState(PageStateProvider.PageStateData d)
			: base(d)
		{
			message = StringTable.GetString(8680);
			context = d;
			Initialize();
		}

		public override ParserState Open()
		{
			context.Events.Begin(context.Request);
			context.Events.Bind(context.Response);
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87616);
			context.Events.Configure(context.Request.Minimum, context.Request.Maximum);
			return new ReadingState(context);
		}

		public override ParserState Abort()
		{
			return new ErrorState(context);
		}

		public override ParserState Accept()
		{
			return this;
		}

		public override ParserState Skip()
		{
			return this;
		}

		public override ParserState Reject()
		{
			return this;
		}

		private void Initialize()
		{
			context.Previous = context.Current;
			context.Names = context.Collection;
		}
	}
}
