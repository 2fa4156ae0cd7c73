/*
 * Waits for a single event to be recorded, then moves to CollectingState. Accept records once the
 * reading value is within the global limit and the request target is available. Skip lowers
 * Previous and a countdown, and records once either runs out. Abort and Reject set an error code
 * and move to ErrorState.
 */
namespace App
{
	public sealed class ReadingState : ParserState
	{
		private bool recorded;

		/// <summary>
		/// Countdown of Skip calls, starting at a looked-up value and lowered by a looked-up step
		/// on each Skip.
		/// </summary>
		private int remaining = ResourceLookup.GetFlag(87688);

		public ReadingState(PageStateProvider.PageStateData d)
			: base(d)
		{
			message = StringTable.GetString(79016);
			context = d;
			Initialize();
		}

		public override ParserState Open()
		{
			return this;
		}

		public override ParserState Abort()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87620);
			return new ErrorState(context);
		}

		public override ParserState Accept()
		{
			if (!recorded)
			{
				// If either check fails, nothing is recorded and the state stays, so Accept can be
				// called again later.
				if (context.Events.Reading.GetValue((CacheKey.BindingMode)ResourceLookup.GetFlag(87624)) <= SingletonHolder010.GetInstance().Limits.GetValue((CacheKey.BindingMode)ResourceLookup.GetFlag(87628)))
				{
					if (context.Events.IsAvailable(context.Request.Target))
					{
						recorded = (ResourceLookup.GetFlag(87632) != 0);
						bool m = context.Events.Record(context.Slot, context.Reference, context.Fields, context.Tag);
						return new CollectingState(context);
					}
				}
			}
			return this;
		}

		public override ParserState Skip()
		{
			if (Label2.IsGreaterThan(context.Previous, new Label2(ResourceLookup.GetNumber(87636), (Label2.TokenKind)ResourceLookup.GetFlag(87644))))
			{
				PageStateProvider.PageStateData h = context;
				h.Previous = Label2.Subtract(h.Previous, new Label2(ResourceLookup.GetNumber(87648), (Label2.TokenKind)ResourceLookup.GetFlag(87656)));
			}
			int num = remaining;
			remaining = num - ResourceLookup.GetFlag(87660);
			// num holds the count from before this call's decrement, so this check fires one Skip
			// later than a test on remaining would.
			if (num <= ResourceLookup.GetFlag(87664) || Label2.IsLessThan(context.Previous, new Label2(ResourceLookup.GetNumber(87668), (Label2.TokenKind)ResourceLookup.GetFlag(87676))))
			{
				if (!recorded)
				{
					recorded = (ResourceLookup.GetFlag(87680) != 0);
					bool p = context.Events.Record(context.Slot, context.Reference, context.Fields, context.Tag);
					return new CollectingState(context);
				}
			}
			return this;
		}

		public override ParserState Reject()
		{
			context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(87684);
			return new ErrorState(context);
		}

		private void Initialize()
		{
		}
	}
}
