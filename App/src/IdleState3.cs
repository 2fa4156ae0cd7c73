/*
 * Idle state of the pressure state machine and the first state PressureSignal installs; Hold and
 * Ramp leave it in place.
 */
namespace App
{
	public sealed class IdleState3 : StateBase2
	{
		public IdleState3(PressureSignal.SignalState context) : base(context)
		{
			stateName = StringTable.GetString(8680);
			this.context = context;
		}

		public override StateBase2 Start()
		{
			// A locked idle state ignores Start and returns itself.
			if (!isLocked)
			{
				context.StatusText = Converter2.Translate("");
				// The shared Evaluator, which PressureSignal binds to its OnEvaluate, is passed to
				// InstanceHolder105.Raise before the bus flags are set.
				InstanceHolder105.Raise(context.Evaluator);
				context.Bus.OutputEnabled = ResourceLookup.GetFlag(10548) != 0;
				context.Bus.ControlEnabled = ResourceLookup.GetFlag(10552) != 0;
				return new StartingState(context);
			}
			return this;
		}

		public override StateBase2 Hold()
		{
			return this;
		}

		public override StateBase2 Ramp()
		{
			return this;
		}
	}
}
