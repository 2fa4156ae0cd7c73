using System.Windows.Forms;

namespace App
{
	public sealed class ReceivingState : StateBase2
	{
		public ReceivingState(PressureSignal.SignalState signalState)
			: base(signalState)
		{
			stateName = StringTable.GetString(9031);
			context = signalState;
		}

		public override StateBase2 Hold()
		{
			if (!isLocked)
			{
				if (Logger2.IsAvailable)
				{
					// A failed read keeps this state without a status message, so the next Hold
					// reads again.
					if (context.Bus.ReadSwitch())
					{
						context.Switch = context.Bus.SwitchPosition;
						isLocked = ResourceLookup.GetFlag(10608) != 0;
						return new FinalState(context);
					}
				}
				else
				{
					context.StatusText = Converter2.Format(StringTable.GetString(8990));
					InstanceHolder105.Update(context.Evaluator);
				}
			}
			return this;
		}
	}
}
