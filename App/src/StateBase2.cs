/*
 * Base state for PressureSignal, where each transition returns the next state. Start, Release and
 * Ramp keep the current state by default, and Shutdown always moves to FinalState.
 */
namespace App
{
	public abstract class StateBase2
	{
		protected string stateName;
		protected PressureSignal.SignalState context;
		/// <summary>
		/// IdleState3.Start and the base Ramp check this and return the state unchanged when it is
		/// set.
		/// </summary>
		protected bool isLocked;

		public abstract StateBase2 Hold();

		public StateBase2(PressureSignal.SignalState context)
		{
			stateName = StringTable.GetString(8665);
			this.context = context;
		}

		public string Name => stateName;

		public virtual StateBase2 Start()
		{
			return this;
		}

		public virtual StateBase2 Shutdown()
		{
			context.State = (PressureSignal.PressureState)ResourceLookup.GetFlag(10536);
			return new FinalState(context);
		}

		public virtual StateBase2 Release()
		{
			return this;
		}

		public virtual StateBase2 Ramp()
		{
			if (isLocked)
			{
				return this;
			}
			// Unless the state is locked, a failed bus Check sets the context state and ends in
			// FinalState; otherwise the state is kept.
			if (!context.Bus.Check(ResourceLookup.GetFlag(10540) != 0))
			{
				context.State = (PressureSignal.PressureState)ResourceLookup.GetFlag(10544);
				return new FinalState(context);
			}
			return this;
		}
	}
}
