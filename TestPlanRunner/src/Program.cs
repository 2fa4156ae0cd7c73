/*
 * Entry point. It reads a plan folder path and two optional flag arguments, runs PlanExecutor on
 * them and returns its result as the exit code. Argument positions, defaults and result codes are
 * read from ResourceBlobReader, and the texts are read from StringTable. Executor messages reach
 * the console only through WriteMessage, which prints only when the verbose flag was set.
 */
using System;

namespace TestPlanRunner
{
	internal sealed class Program
	{
		private static bool verbose;

		private static bool extraOption;

		private static int Main(string[] args)
		{
			// Bootstrap.Run is called before any table is read.
			Bootstrap.Run();
			int result = ResourceBlobReader.ReadInt32(24);
			string planPath = string.Empty;
			if (args.Length != 0)
			{
				planPath = args[ResourceBlobReader.ReadInt32(28)];
				if (args.Length > ResourceBlobReader.ReadInt32(32))
				{
					// The flag is matched against a table string after lowercasing the argument,
					// so the match ignores the argument's case.
					Program.verbose = args[ResourceBlobReader.ReadInt32(36)].ToLower() == StringTable.ReadString(466);
				}
				if (args.Length > ResourceBlobReader.ReadInt32(40))
				{
					Program.extraOption = args[ResourceBlobReader.ReadInt32(44)].ToLower() == StringTable.ReadString(471);
				}
				PlanExecutor executor = new PlanExecutor();
				executor.add_MessageReceived(new PlanExecutor.MessageHandler(Program.WriteMessage));
				result = executor.RunPlan(planPath, Program.verbose, Program.extraOption);
			}
			else
			{
				Program.WriteMessage(StringTable.ReadString(490));
				result = ResourceBlobReader.ReadInt32(48);
			}
			// Any nonzero result, from the executor or from the missing-argument branch, prints
			// the four usage lines.
			if (result != 0)
			{
				Program.PrintUsage();
			}
			return result;
		}

		private static void WriteMessage(string message)
		{
			if (Program.verbose)
			{
				Console.WriteLine(message);
			}
		}

		private static void PrintUsage()
		{
			Console.WriteLine(StringTable.ReadString(577));
			Console.WriteLine(StringTable.ReadString(678));
			Console.WriteLine(StringTable.ReadString(812));
			Console.WriteLine(StringTable.ReadString(917));
		}
	}
}
