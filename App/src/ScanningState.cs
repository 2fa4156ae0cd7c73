/*
 * Reached from CollectingState once Previous has run down. Accept copies the event result into the
 * holder's summary. Skip lowers Names by a looked-up step while it exceeds a looked-up threshold.
 * Abort and Reject set an error code and move to ErrorState.
 */
namespace App
{
	public sealed class ScanningState : ParserState
	{
		public ScanningState(PageStateProvider.PageStateData d)
			: base(d)
		{
			message = StringTable.GetString(71315);
			context = d;
			Initialize();
		}

		public override ParserState Open()
		{
			return this;
		}

		public override ParserState Abort()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87724);
			return new ErrorState(context);
		}

		public override ParserState Accept()
		{
			context.Holder.Summary.Value = context.Events.Result;
			return this;
		}

		public override ParserState Skip()
		{
			if (ComparableValue.IsGreaterThan(context.Names, new ComparableValue(ResourceLookup.GetNumber(87728), (ComparableValue.DateStyle)ResourceLookup.GetFlag(87736))))
			{
				PageStateProvider.PageStateData g = context;
				g.Names = ComparableValue.Subtract(g.Names, new ComparableValue(ResourceLookup.GetNumber(87740), (ComparableValue.DateStyle)ResourceLookup.GetFlag(87748)));
			}
			else
			{
				// Unlike Abort and Reject, this path leaves context.Error as it was before moving
				// to ErrorState, which then leads back to a fresh OpeningState.
				return new ErrorState(context);
			}
			return this;
		}

		public override ParserState Reject()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87752);
			return new ErrorState(context);
		}

		private void Initialize()
		{
		}
	}
}
