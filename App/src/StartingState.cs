using System.Windows.Forms;

namespace App
{
	public sealed class StartingState : StateBase2
	{
		public StartingState(PressureSignal.SignalState signalState)
			: base(signalState)
		{
			stateName = StringTable.GetString(8811);
			context = signalState;
		}

		public override StateBase2 Hold()
		{
			// While isLocked is set, Hold does nothing and keeps this state.
			if (!isLocked)
			{
				context.State = (PressureSignal.PressureState)ResourceLookup.GetFlag(10556);
				if (context.Bus.Connect(ResourceLookup.GetFlag(10560) != 0))
				{
					context.StatusText = Converter2.Format(StringTable.GetString(8689));
					InstanceHolder105.Update(context.Evaluator);
					isLocked = ResourceLookup.GetFlag(10564) != 0;
					return new WaitingState4(context);
				}
				// A failed connect stays in this state, so the next Hold tries to connect again.
				context.StatusText = Converter2.Format(StringTable.GetString(8734));
				InstanceHolder105.Update(context.Evaluator);
			}
			return this;
		}

		public override StateBase2 Ramp()
		{
			return this;
		}
	}
}
