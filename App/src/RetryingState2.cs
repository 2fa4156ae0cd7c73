using System;
using System.Windows.Forms;

namespace App
{
	public sealed class RetryingState2 : StateBase2
	{
		private ItemCache<ChangeNotice> pressureWindow;

		private int retryCount = ResourceLookup.GetFlag(10604);

		public RetryingState2(PressureSignal.SignalState signalState)
			: base(signalState)
		{
			stateName = StringTable.GetString(8949);
			context = signalState;
			// The band is fixed from Demand and Baseline at construction, and later changes do not
			// move it.
			pressureWindow = new ItemCache<ChangeNotice>(ChangeNotice.Lower(context.Demand, context.Baseline), ChangeNotice.Upper(context.Demand, context.Baseline));
		}

		public override StateBase2 Hold()
		{
			if (isLocked)
			{
				return this;
			}
			// The valve is set only while pressure is in the band, and a failed valve call keeps
			// waiting.
			if (pressureWindow.Contains(context.Bus.Pressure) && context.Bus.SetValve(ResourceLookup.GetFlag(10580) != 0))
			{
				isLocked = ResourceLookup.GetFlag(10584) != 0;
				return new ReceivingState(context);
			}
			return this;
		}

		public override StateBase2 Release()
		{
			if (isLocked)
			{
				return this;
			}
			int remaining = retryCount;
			retryCount = remaining - ResourceLookup.GetFlag(10588);
			// Tests the count as it was before this decrement.
			if (remaining > ResourceLookup.GetFlag(10592))
			{
				return this;
			}
			context.StatusText = Converter2.Format(StringTable.GetString(8912));
			InstanceHolder105.Update(context.Evaluator);
			isLocked = ResourceLookup.GetFlag(10596) != 0;
			context.State = (PressureSignal.PressureState)ResourceLookup.GetFlag(10600);
			return new FinalState(context);
		}
	}
}
