/*
 * Recovery state. Entering it resets the shared event tracker, sets IsReady from a looked-up flag
 * and builds a fresh OpeningState. Accept, Skip and Reject run any callback and then return that
 * OpeningState.
 */
namespace App
{
	public sealed class ErrorState : ParserState
	{
		private ParserState nextState;

		public ErrorState(PageStateProvider.PageStateData d)
			: base(d)
		{
			message = StringTable.GetString(71342);
			context = d;
			ResetEvents();
			context.IsReady = (ResourceLookup.GetFlag(87756) != 0);
			// The OpeningState is built here, so its constructor copies Current into Previous and
			// Collection into Names when the error occurs, not when the restart happens.
			nextState = new OpeningState(context);
		}

		public override ParserState Open()
		{
			return this;
		}

		public override ParserState Abort()
		{
			return this;
		}

		public override ParserState Accept()
		{
			if (context.Callback != null)
			{
				Holder146.Invoke(context.Callback);
			}
			return nextState;
		}

		public override ParserState Skip()
		{
			if (context.Callback != null)
			{
				Holder146.Invoke(context.Callback);
			}
			return nextState;
		}

		public override ParserState Reject()
		{
			if (context.Callback != null)
			{
				Holder146.Invoke(context.Callback);
			}
			return nextState;
		}

		private void ResetEvents()
		{
			bool d = context.Events.Reset();
		}
	}
}
