using System;

namespace App
{
	public sealed class StartState8 : ProcessState
	{
		public StartState8(DocumentModel.SessionData d) : base(d)
		{
			this.label = StringTable.GetString(71315);
			this.Context = d;
			this.Context.Recorder.Begin();
			ProcessState.Finished = (ResourceLookup.GetFlag(76788) != 0);
		}

		public override ProcessState Advance()
		{
			// While Finished is set, this state returns itself unchanged.
			if (ProcessState.Finished)
			{
				return this;
			}
			// Runs before the next line reads, so if both offsets pick the same step, the current
			// step gets this new reading.
			ListAccess.GetAt(this.Context.Run.Steps, Holder0392.Count(this.Context.Run.Steps) - ResourceLookup.GetFlag(76740)).Configuration = this.Context.Recorder.Current;
			this.Context.Run.CurrentStep.Value = ListAccess.GetAt(this.Context.Run.Steps, Holder0392.Count(this.Context.Run.Steps) - ResourceLookup.GetFlag(76744)).Configuration;
			if (ComparableValue.Matches(this.Context.Position, new ComparableValue(ResourceLookup.GetText(76748), (ComparableValue.DateStyle)ResourceLookup.GetFlag(76756))))
			{
				ProcessState.Finished = (ResourceLookup.GetFlag(76760) != 0);
				// Checked before the limit, so a successful update ends the run without an error.
				if (StateHelper.TryUpdateState<Dimension>(this.Context.Recorder.Current, ResourceLookup.GetFlag(76764), this.Context.Run.CurrentStep, this.Context.SecondDimensions))
				{
					return new EndState(this.Context);
				}
				if (Holder0392.Count(this.Context.Run.Steps) >= this.Context.Attempts.Upper.GetValue((ComparableValue.DateStyle)ResourceLookup.GetFlag(76768)))
				{
					this.Context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(76772);
					return new EndState(this.Context);
				}
				return new SolverStep(this.Context);
			}
			else
			{
				// Not at the target yet: step the position once and stay in this state.
				this.Context.Position = ComparableValue.Add(this.Context.Position, new ComparableValue(ResourceLookup.GetText(76776), (ComparableValue.DateStyle)ResourceLookup.GetFlag(76784)));
			}
			return this;
		}
	}
}
