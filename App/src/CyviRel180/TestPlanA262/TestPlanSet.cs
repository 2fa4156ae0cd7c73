/*
 * Converts version-one test plan files found under a root folder into new plan documents, and can
 * also back up a folder. ConvertAllPlans walks each top-level folder and each of the two
 * technology subfolders. It calls Convert for every plan file, using that subfolder's man data
 * file. Convert reads the old plan with V1PlanReader and builds the new one with
 * PlanDocumentConverter. Subscribers to FeedbackMsg get one status callback per plan file
 * processed.
 */
using System;
using System.IO;
using System.Threading;
using App;
namespace CyviRel180.TestPlanA262
{
	public class TestPlanSet
	{
		/// <summary>
		/// Status reported to subscribers for each plan file: Removed means a Hart file was
		/// deliberately not converted.
		/// </summary>
		public enum FeedbackStatus
		{
			Failed,
			Success,
			Removed
		}

		public delegate void FeedbackFn(string file, TestPlanSet.FeedbackStatus fbStatus);

		private string[] m_technologies;

		private string m_ManFileName;

		private string m_planFilePattern;

		private string m_customerFolder;

		private string m_HartPattern;

		private TestPlanSet.FeedbackFn m_feedbackMsg;

		public event TestPlanSet.FeedbackFn FeedbackMsg
		{
			add
			{
				// The handler is combined with Holder1002 on a snapshot of the field. It is
				// published only if the field still holds that snapshot; otherwise the loop
				// retries with the newer value, so concurrent subscriptions are not lost.
				TestPlanSet.FeedbackFn current = this.m_feedbackMsg;
				TestPlanSet.FeedbackFn previous;
				do
				{
					previous = current;
					TestPlanSet.FeedbackFn combined = (TestPlanSet.FeedbackFn)Holder1002.Invoke(previous, value);
					current = Interlocked.CompareExchange<TestPlanSet.FeedbackFn>(ref this.m_feedbackMsg, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				// Same compare-and-swap retry as add, using Holder0662 to build the reduced
				// handler.
				TestPlanSet.FeedbackFn current = this.m_feedbackMsg;
				TestPlanSet.FeedbackFn previous;
				do
				{
					previous = current;
					TestPlanSet.FeedbackFn reduced = (TestPlanSet.FeedbackFn)Holder0662.Invoke(previous, value);
					current = Interlocked.CompareExchange<TestPlanSet.FeedbackFn>(ref this.m_feedbackMsg, reduced, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Returns false instead of throwing when any step fails, because every exception is
		/// swallowed.
		/// </summary>
		public bool Backup(string rootFolder, string outFilename)
		{
			bool result = false;
			BackupWriter writer = new BackupWriter();
			try
			{
				writer.RootFolder = rootFolder;
				writer.AddFolder(InstanceHolder051.Invoke(rootFolder, StringTable.GetString(64022)), false);
				writer.Save(outFilename);
				result = true;
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Returns true only if every plan file visited was converted. With no folders or no plan
		/// files, nothing clears it and the result is true.
		/// </summary>
		public bool ConvertAllPlans(string rootFolder, bool keepHart)
		{
			bool result = true;
			bool allConverted = false;
			bool converted = false;
			string techFolder = string.Empty;
			string manFile = string.Empty;
			string customerFolder = string.Empty;
			string[] folders = SingletonHolder1192.Invoke(rootFolder, StringTable.GetString(34598), SearchOption.TopDirectoryOnly);
			for (int i = 0; i < folders.Length; i++)
			{
				string folder = folders[i];
				string[] technologies = this.m_technologies;
				for (int j = 0; j < technologies.Length; j++)
				{
					string technology = technologies[j];
					// Reset for each technology, so the cleanup at the end of the loop depends
					// only on this technology folder's files.
					allConverted = true;
					techFolder = InstanceHolder051.Invoke(folder, technology);
					if (DirectoryChecker.Invoke(techFolder))
					{
						manFile = InstanceHolder051.Invoke(techFolder, this.m_ManFileName);
						customerFolder = InstanceHolder051.Invoke(folder, this.m_customerFolder);
						if (!DirectoryChecker.Invoke(customerFolder))
						{
							DirectoryFactory.Invoke(customerFolder);
						}
						string[] planFiles = InstanceHolder0462.Invoke(techFolder, this.m_planFilePattern);
						for (int k = 0; k < planFiles.Length; k++)
						{
							string planFile = planFiles[k];
							// The man data file matches the plan pattern too, so it is skipped
							// here rather than treated as a plan.
							if (!Holder136.Call(PathHelper.GetFileName(planFile), this.m_ManFileName))
							{
								TestPlanSet.FeedbackStatus fbStatus = TestPlanSet.FeedbackStatus.Failed;
								string fileName = InstanceHolder0672.Invoke(planFile);
								string target = string.Empty;
								bool isHart = false;
								// Hart files go to the top folder; all others go to the customer
								// folder created above.
								if (PatternMatcher.IsMatch(PathHelper.GetFileName(planFile), this.m_HartPattern))
								{
									isHart = true;
									target = InstanceHolder051.Invoke(folder, fileName);
								}
								else
								{
									target = InstanceHolder051.Invoke(customerFolder, fileName);
								}
								// A Hart file with keepHart false is not converted. It counts as
								// unconverted, so it makes the method return false and keeps this
								// folder's man file and folder.
								if ((isHart && keepHart) || !isHart)
								{
									converted = Holder087.Invoke(this, planFile, manFile, target);
									if (converted)
									{
										fbStatus = TestPlanSet.FeedbackStatus.Success;
									}
								}
								else
								{
									converted = false;
									fbStatus = TestPlanSet.FeedbackStatus.Removed;
								}
								allConverted &= converted;
								result &= converted;
								if (converted)
								{
									// Only converted sources are passed on; failed ones are left
									// where they are.
									StaticHolder30.Invoke(planFile);
								}
								if (this.m_feedbackMsg != null)
								{
									InstanceHolder0492.Call(this.m_feedbackMsg, planFile, fbStatus);
								}
							}
						}
						// Reached only when every plan file in this technology folder was
						// converted, or when it had none.
						if (allConverted)
						{
							StaticHolder30.Invoke(manFile);
							Holder0912.Invoke(techFolder);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false without creating anything when the old file is not readable. The plan must
		/// be visited before the man data; only Save's result is returned, and both Visit results
		/// are ignored.
		/// </summary>
		public bool Convert(string v1Filename, string manDataFile, string v2Filename)
		{
			bool result = false;
			V1PlanReader reader = new V1PlanReader(v1Filename);
			if (reader.IsReadable())
			{
				PlanDocumentConverter converter = new PlanDocumentConverter(v2Filename);
				ServerSettings manData = new ServerSettings(manDataFile);
				bool planVisited = converter.Visit(reader);
				bool manDataVisited = converter.Visit(manData);
				converter.State.IsReadOnly = true;
				result = converter.Save();
			}
			return result;
		}

		public TestPlanSet()
		{
			// The two technology subfolder names searched under each top-level folder.
			this.m_technologies = new string[]
			{
				StringTable.GetString(25146),
				StringTable.GetString(25155)
			};
			this.m_ManFileName = StringTable.GetString(64029);
			this.m_planFilePattern = StringTable.GetString(35910);
			this.m_customerFolder = StringTable.GetString(18983);
			this.m_HartPattern = StringTable.GetString(64002);
		}
	}
}
