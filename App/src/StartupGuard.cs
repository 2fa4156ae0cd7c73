/*
 * Runs startup housekeeping driven by values from ResourceLookup and StringTable. DeleteStaleFile
 * removes a file under a folder tied to the application name once launchCounter passes a threshold
 * and no processes are returned for that name. TerminateForeignProcesses ends the returned
 * processes that fail a check, and ReportLaunchError shows a licensing dialog at most once.
 * HandleDialogResult saves state, stops services and restarts; PublishStartupNotice registers it
 * as a dialog callback, while ReportLaunchError calls it directly. AdvanceTickCount keeps a
 * counter that triggers an action and resets past a limit.
 */
using System.Diagnostics;

namespace App
{
	public sealed class StartupGuard
	{
		/// <summary>
		/// These fields are filled from ResourceLookup when the type is first used, not from
		/// constants.
		/// </summary>
		private static int launchCounter = ResourceLookup.GetFlag(10264);

		internal static double retryDelay = ResourceLookup.GetDouble(10268);

		/// <summary>
		/// Once this is set, ReportLaunchError does nothing on later calls.
		/// </summary>
		private static bool launchErrorReported = ResourceLookup.GetFlag(10276) != 0;

		private static uint tickCount = (uint)ResourceLookup.GetFlag(10280);

		private StartupGuard()
		{
		}

		internal static void DeleteStaleFile()
		{
			// The path combines InstanceHolder145's result, the application name and string 7554.
			string path = PathBuilder.Invoke(InstanceHolder051.Invoke(InstanceHolder145.Invoke(), HostInfo2.ApplicationName), StringTable.GetString(7554));
			if (SingletonHolder0892.Invoke(path))
			{
				if (StartupGuard.launchCounter > ResourceLookup.GetFlag(10128))
				{
					// Deletion happens only when the process lookup for the application name
					// returns an empty array.
					if (Holder123.Invoke(HostInfo2.ApplicationName).Length == 0)
					{
						try
						{
							FileRemover.Invoke(path);
						}
						catch
						{
							// A failed delete lowers the counter by a lookup value and shows a
							// dialog naming the application; the exception is not rethrown.
							StartupGuard.launchCounter -= ResourceLookup.GetFlag(10132);
							ConfirmDialog dialog = new ConfirmDialog(Holder1302.Invoke(StringTable.GetString(7563), HostInfo2.ApplicationName, StringTable.GetString(7596)), StringTable.GetString(7601), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(10136), (ConfirmDialog.Category)ResourceLookup.GetFlag(10140));
							InstanceHolder011.Call(dialog);
							SingletonHolder0522.Call(dialog);
						}
					}
				}
			}
		}

		internal static void TerminateForeignProcesses()
		{
			Process[] processes = null;
			try
			{
				processes = Holder123.Invoke(HostInfo2.ApplicationName);
				// Loop start and step come from ResourceLookup; a process is terminated when
				// InstanceHolder028.Call returns false for it.
				for (int i = ResourceLookup.GetFlag(10144); processes.Length > i; i += ResourceLookup.GetFlag(10148))
				{
					Process process = processes[i];
					if (!InstanceHolder028.Call(process))
					{
						ProcessTerminator.Call(process);
					}
				}
			}
			finally
			{
				// Each returned Process goes to ProcessDisposer in finally, so the array is still
				// processed when terminating one process throws.
				if (processes != null)
				{
					for (int j = ResourceLookup.GetFlag(10152); j < processes.Length; j += ResourceLookup.GetFlag(10156))
					{
						ProcessDisposer.Call(processes[j]);
					}
				}
			}
		}

		internal static void ReportLaunchError()
		{
			// Runs only if no error has been reported yet, the client mode matches string 7634 and
			// licensing is enabled.
			if (!StartupGuard.launchErrorReported && InstanceHolder1192.Invoke(ClientOptions.GetCurrent().Mode, StringTable.GetString(7634)) && Licensing.IsEnabled)
			{
				StartupGuard.launchErrorReported = ResourceLookup.GetFlag(10160) != 0;
				string text = Converter2.Translate(StringTable.GetString(7653));
				// The dialog appears when the license is unregistered or invalid; the text from
				// 7696 replaces the default message only in the unregistered case.
				if (!Licensing.IsRegistered || !Licensing.IsValid())
				{
					if (!Licensing.IsRegistered)
					{
						text = Converter2.Translate(StringTable.GetString(7696));
					}
					// The array size and every slot index come from ResourceLookup; the pieces mix
					// labels and separators with machine name, serial number, license key, expiry
					// text and the chosen message before ArgumentList builds the dialog text.
					string[] parts = new string[ResourceLookup.GetFlag(10164)];
					parts[ResourceLookup.GetFlag(10168)] = Converter2.Translate(StringTable.GetString(7733));
					parts[ResourceLookup.GetFlag(10172)] = StringTable.GetString(7762);
					parts[ResourceLookup.GetFlag(10176)] = ActiveSession.MachineName;
					parts[ResourceLookup.GetFlag(10180)] = StringTable.GetString(5981);
					parts[ResourceLookup.GetFlag(10184)] = ActiveSession.SerialNumber;
					parts[ResourceLookup.GetFlag(10188)] = StringTable.GetString(7769);
					parts[ResourceLookup.GetFlag(10192)] = Converter2.Translate(StringTable.GetString(7774));
					parts[ResourceLookup.GetFlag(10196)] = StringTable.GetString(7762);
					parts[ResourceLookup.GetFlag(10200)] = Licensing.LicenseKey;
					parts[ResourceLookup.GetFlag(10204)] = StringTable.GetString(5981);
					parts[ResourceLookup.GetFlag(10208)] = Licensing.ExpiryText;
					parts[ResourceLookup.GetFlag(10212)] = StringTable.GetString(7809);
					parts[ResourceLookup.GetFlag(10216)] = text;
					parts[ResourceLookup.GetFlag(10220)] = StringTable.GetString(5981);
					parts[ResourceLookup.GetFlag(10224)] = Converter2.Translate(StringTable.GetString(7818));
					ConfirmDialog dialog = new ConfirmDialog(ArgumentList.Invoke(parts), text, (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(10228), (ConfirmDialog.Category)ResourceLookup.GetFlag(10232));
					InstanceHolder011.Call(dialog);
					SingletonHolder0522.Call(dialog);
					// The handler gets a fixed result from ResourceLookup, so the restart sequence
					// runs exactly when that value equals the one read at 10248.
					StartupGuard.HandleDialogResult(dialog, (System.Windows.Forms.DialogResult)ResourceLookup.GetFlag(10236));
				}
			}
		}

		internal static void PublishStartupNotice()
		{
			// HandleDialogResult is passed as the callback, so the user's answer goes through the
			// same restart path.
			ConfirmDialog dialog = new ConfirmDialog(Converter2.Translate(StringTable.GetString(7853)), Converter2.Translate(StringTable.GetString(7853)), new ConfirmDialog.ConfirmCallback(StartupGuard.HandleDialogResult), (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(10240), (ConfirmDialog.Category)ResourceLookup.GetFlag(10244));
			InstanceHolder011.Call(dialog);
			SingletonHolder0522.Call(dialog);
		}

		internal static void HandleDialogResult(ConfirmDialog dialog, System.Windows.Forms.DialogResult result)
		{
			if ((int)result == ResourceLookup.GetFlag(10248))
			{
				ProcessDisposer.Call(dialog);
				// Preferences are saved and the cache is cleared before the scheduler stops and
				// the host closes, so state is persisted before RestartHelper runs.
				Preferences.Instance.Save();
				CacheService.Clear();
				bool stopped = Scheduler.Instance.Stop();
				if (ActiveSession.IsActive)
				{
					ControlHost.Instance().Close();
				}
				RestartHelper.Invoke();
			}
		}

		internal static void AdvanceTickCount()
		{
			// The comparison uses the value from before the increment; in an unchecked context the
			// uint addition wraps instead of throwing.
			uint current = StartupGuard.tickCount;
			StartupGuard.tickCount = current + (uint)ResourceLookup.GetFlag(10252);
			if (current > (uint)ResourceLookup.GetFlag(10256))
			{
				SingletonHolder034.Invoke();
				StartupGuard.tickCount = (uint)ResourceLookup.GetFlag(10260);
			}
		}
	}
}
