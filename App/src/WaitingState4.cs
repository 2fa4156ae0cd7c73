using System.Windows.Forms;

namespace App
{
	public sealed class WaitingState4 : StateBase2
	{
		public WaitingState4(PressureSignal.SignalState signalState)
			: base(signalState)
		{
			stateName = StringTable.GetString(8873);
			context = signalState;
		}

		public override StateBase2 Hold()
		{
			if (isLocked)
			{
				return this;
			}
			if (context.Bus.IsConnected)
			{
				isLocked = ResourceLookup.GetFlag(10568) != 0;
				// Demand is sent before the next state compares measured pressure against it.
				context.Bus.SetDemand(context.Demand);
				return new RetryingState2(context);
			}
			// Without a connection the run ends, and FinalState still runs its valve and stop
			// steps.
			context.StatusText = Converter2.Format(StringTable.GetString(8840));
			InstanceHolder105.Update(context.Evaluator);
			isLocked = ResourceLookup.GetFlag(10572) != 0;
			context.State = (PressureSignal.PressureState)ResourceLookup.GetFlag(10576);
			return new FinalState(context);
		}
	}
}
