using System;
using System.Threading;
using CyviRel180.TestPlanA262;

namespace TestPlanRunner
{
	public sealed class PlanExecutor
	{
		private MessageHandler messageReceived;

		/// <summary>
		/// Retries until the field still holds the delegate read before the swap, so a concurrent
		/// add or remove is never lost.
		/// </summary>
		public void add_MessageReceived(MessageHandler handler)
		{
			MessageHandler observed = this.messageReceived;
			MessageHandler previous;
			do
			{
				previous = observed;
				MessageHandler combined = (MessageHandler)AspenHolder.Call(previous, handler);
				observed = Interlocked.CompareExchange<MessageHandler>(ref this.messageReceived, combined, previous);
			}
			while (!ReferenceEquals(observed, previous));
		}

		/// <summary>
		/// Same compare-and-swap retry as the add accessor, applied to removal.
		/// </summary>
		public void remove_MessageReceived(MessageHandler handler)
		{
			MessageHandler observed = this.messageReceived;
			MessageHandler previous;
			do
			{
				previous = observed;
				MessageHandler remaining = (MessageHandler)SageHolder.Call(previous, handler);
				observed = Interlocked.CompareExchange<MessageHandler>(ref this.messageReceived, remaining, previous);
			}
			while (!ReferenceEquals(observed, previous));
		}

		/// <summary>
		/// Each failed stage sets its own status from the blob, so callers can tell the failures
		/// apart. Messages go out only when a handler is attached.
		/// </summary>
		public int RunPlan(string planPath, bool verbose, bool extraOption)
		{
			string planFile = planPath;
			string outputPath = string.Empty;
			int result = ResourceBlobReader.ReadInt32(0);
			if (new TokenValidator().IsValid(StringTable.ReadString(1)))
			{
				// The plan file is checked only after the token check passes.
				if (InputChecker.Call(planFile))
				{
					string planName = LaurelHolder.Call(planFile);
					string location = WrenHolder.Call(planFile);
					string namePart = planName;
					string separator = StringTable.ReadString(18);
					DateTime now = Clock.Call();
					// The output path is the plan's location plus its name, the separator, the
					// formatted current time and a suffix.
					outputPath = ContentBuilder.Call(location, EddyHolder.Call(namePart, separator, AnchorHolder.Call(ref now, StringTable.ReadString(35)), StringTable.ReadString(64)));
					var testPlanSet = EmberHolder.Call();
					if (verbose)
					{
						// Per-item feedback is wired only in verbose mode, so without it
						// OnFeedback is never called.
						PebbleHolder.Invoke(testPlanSet, new TestPlanSet.FeedbackFn(this.OnFeedback));
					}
					if (this.messageReceived != null)
					{
						BrookHolder.Invoke(this.messageReceived, ThistleHolder.Call(StringTable.ReadString(73), outputPath));
					}
					// The second call on the set runs only after this one returns true.
					if (CobaltHolder.Invoke(testPlanSet, planFile, outputPath))
					{
						if (verbose)
						{
							TimberHolder.Call(StringTable.ReadString(104));
						}
						if (FernHolder.Invoke(testPlanSet, planFile, extraOption))
						{
							if (verbose && this.messageReceived != null)
							{
								BrookHolder.Invoke(this.messageReceived, StringTable.ReadString(129));
							}
							result = ResourceBlobReader.ReadInt32(4);
						}
						else
						{
							if (this.messageReceived != null)
							{
								BrookHolder.Invoke(this.messageReceived, StringTable.ReadString(156));
							}
							result = ResourceBlobReader.ReadInt32(8);
						}
					}
					else
					{
						if (this.messageReceived != null)
						{
							BrookHolder.Invoke(this.messageReceived, StringTable.ReadString(221));
						}
						result = ResourceBlobReader.ReadInt32(12);
					}
				}
				else
				{
					if (this.messageReceived != null)
					{
						BrookHolder.Invoke(this.messageReceived, StringTable.ReadString(292));
					}
					result = ResourceBlobReader.ReadInt32(16);
				}
			}
			else
			{
				if (this.messageReceived != null)
				{
					BrookHolder.Invoke(this.messageReceived, StringTable.ReadString(371));
				}
				result = ResourceBlobReader.ReadInt32(20);
			}
			return result;
		}

		/// <summary>
		/// Reports one item by its name part and its status text, and only when a handler is
		/// attached.
		/// </summary>
		private void OnFeedback(string item, TestPlanSet.FeedbackStatus status)
		{
			string itemName = LaurelHolder.Call(item);
			if (this.messageReceived != null)
			{
				BrookHolder.Invoke(this.messageReceived, EddyHolder.Call(itemName, StringTable.ReadString(458), status.ToString(), StringTable.ReadString(463)));
			}
		}

		public delegate void MessageHandler(string msg);
	}
}
