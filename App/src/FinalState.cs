using System.Windows.Forms;

namespace App
{
	public sealed class FinalState : StateBase2
	{
		private StateBase2 nextState;

		public FinalState(PressureSignal.SignalState signalState)
			: base(signalState)
		{
			stateName = StringTable.GetString(9096);
			context = signalState;
			// This runs on construction, so every path into this state sets the valve and stops at
			// once.
			context.Bus.SetValve(ResourceLookup.GetFlag(10612) != 0);
			context.Bus.Stop();
			context.IsEnabled = ResourceLookup.GetFlag(10616) != 0;
			if (context.Evaluator != null)
			{
				InstanceHolder105.Update(context.Evaluator);
			}
			// Every event below returns this same idle instance.
			nextState = new IdleState3(context);
		}

		public override StateBase2 Start()
		{
			return nextState;
		}

		public override StateBase2 Shutdown()
		{
			return nextState;
		}

		public override StateBase2 Hold()
		{
			return nextState;
		}

		public override StateBase2 Ramp()
		{
			return nextState;
		}

		public override StateBase2 Release()
		{
			return nextState;
		}
	}
}
