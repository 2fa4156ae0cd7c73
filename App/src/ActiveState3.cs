/*
 * Ends a connection run in one of two ways and hands the shared connection state on to a
 * LoadingPageState. Continue watches the timer reading and finishes once it is at or below the
 * upper bound of the target range, releasing and resetting the timer first. Refresh counts
 * settleTime down by a fixed step on each call; once it is no longer above its threshold, it sets
 * a status and finishes instead. Both paths log, set IsRunning, raise the connection callback when
 * one is attached, and set isDone.
 */
namespace App
{
	public sealed class ActiveState3: PageState
	{
		private ItemCache<CacheKey> targetRange;
		private bool stopped;
		/// <summary>
		/// The constructor assigns settleTime again, so Refresh never starts from this initial
		/// value.
		/// </summary>
		private Label2 settleTime=new Label2(ResourceLookup.GetValue(11176),(Label2.TokenKind)ResourceLookup.GetFlag(11184));

		public ActiveState3(DataConnection.ConnectionState state)
			: base(state)
		{
			title=StringTable.GetString(10646);
			context=state;
			// Continue reads only the Upper bound of this range.
			targetRange=new ItemCache<CacheKey>(new CacheKey(ResourceLookup.GetValue(11188),(CacheKey.BindingMode)ResourceLookup.GetFlag(11196)),new CacheKey(ResourceLookup.GetValue(11200),(CacheKey.BindingMode)ResourceLookup.GetFlag(11208)));
			// Points the timer shared through context at a new target as soon as this state is
			// created.
			context.Timer.SetTarget(new CacheKey(ResourceLookup.GetValue(11212),(CacheKey.BindingMode)ResourceLookup.GetFlag(11220)));
			settleTime=new Label2(ResourceLookup.GetValue(11224),(Label2.TokenKind)ResourceLookup.GetFlag(11232));
		}

		public override PageState Start()
		{
			return this;
		}

		public override PageState Fail()
		{
			return this;
		}

		public override PageState Continue()
		{
			if(stopped)
			{
				return this;
			}else if(context.Timer.Reading.ValueIn((CacheKey.BindingMode)ResourceLookup.GetFlag(11116))<=targetRange.Upper.ValueIn((CacheKey.BindingMode)ResourceLookup.GetFlag(11120)))
			{
				stopped=ResourceLookup.GetFlag(11124)!=0;
				bool released=context.Timer.Release(ResourceLookup.GetFlag(11128)!=0);
				bool reset=context.Timer.Reset();
				((ILogSink)context.Logger).Write(StringTable.GetString(10429));
				context.IsRunning = ResourceLookup.GetFlag(11132)!=0;
				// Copying the callback to a local makes the null check and the invocation use the
				// same delegate.
				DataConnection.CallbackHandler handler = context.Callback;
				if (handler != null) ResourceRegistry.Invoke(handler);
				isDone=ResourceLookup.GetFlag(11136)!=0;
				return new LoadingPageState(context);
			}

			return this;
		}

		public override PageState Refresh()
		{
			// Once isDone is set, Refresh stops counting down and returns this state unchanged.
			if(isDone)
			{
				return this;
			}else if(Label2.IsGreaterThan(settleTime,new Label2(ResourceLookup.GetValue(11140),(Label2.TokenKind)ResourceLookup.GetFlag(11148))))
			{
				// Each Refresh lowers settleTime by one step and stays in this state until
				// settleTime is no longer above the threshold.
				settleTime=Label2.Subtract(settleTime,new Label2(ResourceLookup.GetValue(11152),(Label2.TokenKind)ResourceLookup.GetFlag(11160)));
				return this;
			}else{
				((ILogSink)context.Logger).Write(SingletonHolder100.Format(StringTable.GetString(10498)));
				context.Status=(DataConnection.ConnectionStatus)ResourceLookup.GetFlag(11164);
				context.IsRunning = ResourceLookup.GetFlag(11168)!=0;
				DataConnection.CallbackHandler handler = context.Callback;
				if (handler != null) ResourceRegistry.Invoke(handler);
				isDone=ResourceLookup.GetFlag(11172)!=0;
				return new LoadingPageState(context);
			}
		}

		public override PageState Verify()
		{
			return this;
		}
	}
}
