namespace App
{
	public sealed class EndState : ProcessState
	{
		private ProcessState nextState;

		/// <summary>
		/// Recording stops and the next state is built once here, so every transition below returns
		/// that same instance.
		/// </summary>
		public EndState(DocumentModel.SessionData d) : base(d)
		{
			this.label = StringTable.GetString(71342);
			this.Context.Recorder.End();
			this.Context.Completed = (ResourceLookup.GetFlag(76792) != 0);
			this.nextState = new InitialState(this.Context);
		}

		public override ProcessState Start()
		{
			return this;
		}

		public override ProcessState Update()
		{
			// Any of the four transitions releases an open handle and hands over to the initial
			// state.
			if (this.Context.Handle != null)
			{
				Holder033.Release(this.Context.Handle);
			}
			return this.nextState;
		}

		public override ProcessState Advance()
		{
			if (this.Context.Handle != null)
			{
				Holder033.Release(this.Context.Handle);
			}
			return this.nextState;
		}

		public override ProcessState Process()
		{
			if (this.Context.Handle != null)
			{
				Holder033.Release(this.Context.Handle);
			}
			return this.nextState;
		}

		public override ProcessState Complete()
		{
			if (this.Context.Handle != null)
			{
				Holder033.Release(this.Context.Handle);
			}
			return this.nextState;
		}
	}
}
