/*
 * Checks one measurement per position against an accepted range and decides where the run goes
 * next. The constructor builds that range from the next and previous entries at the current
 * position. It also restarts the shared countdown in context.Defaults from context.Fallback.
 * Continue copies the timer's measured value, level and rate into context.Pages until the state is
 * done. Refresh waits out the countdown. It then either logs a reading outside the range and moves
 * to ActiveState3, or logs a pass and advances Position, going to SessionStep while positions
 * remain and to ActiveState3 otherwise.
 */
namespace App
{
	using System;

	public sealed class ConnectingState: PageState
	{
		private ItemCache<ChangeNotice> acceptedRange;

		public ConnectingState(DataConnection.ConnectionState state)
			: base(state)
		{
			context=state;

			ConnectingState self =this;
			// position is a copy of Position plus an offset, passed by ref only to format the
			// title, so context.Position is not changed here.
			int position=context.Position+ResourceLookup.GetFlag(11112);
			self.title=Formatter2.Format(ref position,StringTable.GetString(10390));
			acceptedRange=new ItemCache<ChangeNotice>(EntrySelector.Select(context.NextEntries,context.Position),EntrySelector.Select(context.PreviousEntries,context.Position));
			// Restarts the countdown that Refresh subtracts from, so each position waits its own
			// full delay.
			context.Defaults = context.Fallback;
		}

		public override PageState Continue()
		{
			if(!isDone)
			{
				// Copying stops once isDone is set, so Refresh judges the last reading taken
				// before that.
				context.Pages.Measured=context.Timer.Measured;
				context.Pages.Level=context.Timer.Level;
				context.Pages.Rate=context.Timer.Rate;
			}

			return this;
		}

		public override PageState Refresh()
		{
			if(isDone)
			{
				return this;
			}else if(Label2.IsGreaterThan(context.Defaults,new Label2(ResourceLookup.GetValue(11040),(Label2.TokenKind)ResourceLookup.GetFlag(11048))))
			{
				context.Defaults=Label2.Subtract(context.Defaults,new Label2(ResourceLookup.GetValue(11052),(Label2.TokenKind)ResourceLookup.GetFlag(11060)));

				return this;
			}else if(!acceptedRange.Contains(context.Pages.Measured))
			{
				StatusDisplay logger=context.Logger;
				string message=StringTable.GetString(10194);
				object[] args=new object[ResourceLookup.GetFlag(11064)];
				args[ResourceLookup.GetFlag(11068)]=(object)context.Position;
				args[ResourceLookup.GetFlag(11072)]=context.Pages.Measured.ToString();
				args[ResourceLookup.GetFlag(11076)]=acceptedRange.Lower.ToString();
				args[ResourceLookup.GetFlag(11080)]=acceptedRange.Upper.ToString();
				((ILogSink)logger).Write(SingletonHolder100.Format(message,args));
				context.Status=(DataConnection.ConnectionStatus)ResourceLookup.GetFlag(11084);
				isDone=ResourceLookup.GetFlag(11088)!=0;
				return new ActiveState3(context);
			}else{
				((ILogSink)context.Logger).Write(SingletonHolder111.Format(StringTable.GetString(10313),(object)context.Position,context.Pages.Measured.ToString()));
				context.Position+=ResourceLookup.GetFlag(11092);
				// Example: with Total 3, advancing Position to 3 fails this test, so the run ends
				// in ActiveState3 instead of another SessionStep.
				if(context.Position<context.Total)
				{
					context.Status=(DataConnection.ConnectionStatus)ResourceLookup.GetFlag(11096);
					isDone=ResourceLookup.GetFlag(11100)!=0;
					return new SessionStep(context);
				}else{
					context.Status=(DataConnection.ConnectionStatus)ResourceLookup.GetFlag(11104);
					isDone=ResourceLookup.GetFlag(11108)!=0;
					return new ActiveState3(context);
				}
			}
		}
	}
}
