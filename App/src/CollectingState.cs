/*
 * Final summarizing state, reached from ReadingState after an event is recorded. Open and Accept
 * stay here, and Accept copies the event result into the holder's summary. Skip lowers Previous
 * and hands off to ScanningState once it runs down. Abort and Reject set an error code and move to
 * ErrorState.
 */
namespace App
{
	public sealed class CollectingState : ParserState
	{
		private RecordList<ChangeNotice> firstNotices = new RecordList<ChangeNotice>();

		private RecordList<ChangeNotice> secondNotices = new RecordList<ChangeNotice>();

		public CollectingState(PageStateProvider.PageStateData d)
			: base(d)
		{
			message = StringTable.GetString(79045);
			context = d;
			Initialize();
		}

		public override ParserState Open()
		{
			return this;
		}

		public override ParserState Abort()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87692);
			return new ErrorState(context);
		}

		public override ParserState Accept()
		{
			context.Holder.Summary.Value = context.Events.Result;
			return this;
		}

		public override ParserState Skip()
		{
			// The threshold and the step taken off Previous both come from ResourceLookup, so each
			// Skip lowers Previous by one step until this comparison fails.
			if (Label2.IsGreaterThan(context.Previous, new Label2(ResourceLookup.GetNumber(87696), (Label2.TokenKind)ResourceLookup.GetFlag(87704))))
			{
				PageStateProvider.PageStateData g = context;
				g.Previous = Label2.Subtract(g.Previous, new Label2(ResourceLookup.GetNumber(87708), (Label2.TokenKind)ResourceLookup.GetFlag(87716)));
			}
			else
			{
				return new ScanningState(context);
			}
			return this;
		}

		public override ParserState Reject()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87720);
			return new ErrorState(context);
		}

		private void Initialize()
		{
		}
	}
}
