/*
 * Runs one plan-conversion job over a folder and reports progress through a multicast
 * MessageHandler event. RunPlan first checks a token and requires the path to be an existing
 * directory. It then backs the folder up to a timestamped sibling path and converts the plans in
 * it. Each stage that fails raises a message and sets a distinct result code read from
 * ResourceBlobReader, and that code is what RunPlan returns. When verbose is set, per-item
 * feedback from TestPlanSet is forwarded to the same event through OnFeedback.
 */
using System;
using System.IO;
using System.Threading;
using CyviRel180.TestPlanA262;

namespace TestPlanRunner
{
	public sealed class PlanExecutor
	{
		private MessageHandler messageReceived;

		/// <summary>
		/// Adds the handler without a lock. The loop retries the CompareExchange until no other
		/// thread has replaced the delegate between the read and the swap.
		/// </summary>
		public void add_MessageReceived(MessageHandler handler)
		{
			MessageHandler observed = this.messageReceived;
			MessageHandler previous;
			do
			{
				previous = observed;
				MessageHandler combined = (MessageHandler)Delegate.Combine(previous, handler);
				observed = Interlocked.CompareExchange<MessageHandler>(ref this.messageReceived, combined, previous);
			}
			while (!ReferenceEquals(observed, previous));
		}

		/// <summary>
		/// Mirrors add_MessageReceived. Removing a handler that was never added leaves the delegate
		/// unchanged.
		/// </summary>
		public void remove_MessageReceived(MessageHandler handler)
		{
			MessageHandler observed = this.messageReceived;
			MessageHandler previous;
			do
			{
				previous = observed;
				MessageHandler remaining = (MessageHandler)Delegate.Remove(previous, handler);
				observed = Interlocked.CompareExchange<MessageHandler>(ref this.messageReceived, remaining, previous);
			}
			while (!ReferenceEquals(observed, previous));
		}

		public int RunPlan(string planPath, bool verbose, bool extraOption)
		{
			string planFile = planPath;
			string outputPath = string.Empty;
			// This is the default code, which every branch below overwrites before the method
			// returns.
			int result = ResourceBlobReader.ReadInt32(0);
			// The token comes from the string table. Only a valid token lets the backup and
			// conversion run.
			if (new TokenValidator().IsValid(StringTable.ReadString(1)))
			{
				if (Directory.Exists(planFile))
				{
					string planName = Path.GetFileName(planFile);
					string location = Path.GetDirectoryName(planFile);
					string namePart = planName;
					string separator = StringTable.ReadString(18);
					DateTime now = DateTime.Now;
					// The backup path is built beside the plan folder from the folder's name, a
					// separator, the current local time in a table-defined format and a suffix. A
					// new timestamp gives each run a new path.
					outputPath = Path.Combine(location, string.Concat(namePart, separator, now.ToString(StringTable.ReadString(35)), StringTable.ReadString(64)));
					var testPlanSet = new TestPlanSet();
					if (verbose)
					{
						testPlanSet.FeedbackMsg += new TestPlanSet.FeedbackFn(this.OnFeedback);
					}
					if (this.messageReceived != null)
					{
						this.messageReceived.Invoke(string.Concat(StringTable.ReadString(73), outputPath));
					}
					// Backup must succeed before ConvertAllPlans is called, so a failed backup
					// stops the run before any plan is converted.
					if (testPlanSet.Backup(planFile, outputPath))
					{
						if (verbose)
						{
							// This line writes straight to the console rather than raising the
							// event, so it appears even when no handler is attached.
							Console.WriteLine(StringTable.ReadString(104));
						}
						if (testPlanSet.ConvertAllPlans(planFile, extraOption))
						{
							if (verbose && this.messageReceived != null)
							{
								this.messageReceived.Invoke(StringTable.ReadString(129));
							}
							result = ResourceBlobReader.ReadInt32(4);
						}
						else
						{
							if (this.messageReceived != null)
							{
								this.messageReceived.Invoke(StringTable.ReadString(156));
							}
							result = ResourceBlobReader.ReadInt32(8);
						}
					}
					else
					{
						if (this.messageReceived != null)
						{
							this.messageReceived.Invoke(StringTable.ReadString(221));
						}
						result = ResourceBlobReader.ReadInt32(12);
					}
				}
				else
				{
					if (this.messageReceived != null)
					{
						this.messageReceived.Invoke(StringTable.ReadString(292));
					}
					result = ResourceBlobReader.ReadInt32(16);
				}
			}
			else
			{
				if (this.messageReceived != null)
				{
					this.messageReceived.Invoke(StringTable.ReadString(371));
				}
				result = ResourceBlobReader.ReadInt32(20);
			}
			return result;
		}

		/// <summary>
		/// Reduces the item path to its file name and raises a message that joins the name and the
		/// status text between two table strings.
		/// </summary>
		private void OnFeedback(string item, TestPlanSet.FeedbackStatus status)
		{
			string itemName = Path.GetFileName(item);
			if (this.messageReceived != null)
			{
				this.messageReceived.Invoke(string.Concat(itemName, StringTable.ReadString(458), status.ToString(), StringTable.ReadString(463)));
			}
		}

		public delegate void MessageHandler(string msg);
	}
}
