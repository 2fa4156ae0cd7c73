/*
 * Keeps a single lazily built instance that holds two setting entries, exposed as static flags
 * read by index, and it reports the edition from EditionCode.
 */
using System.Threading;

namespace App
{
	public sealed class ApplicationSettings : FeatureFlag
	{
		private static volatile ApplicationSettings instance;

		private static object syncRoot = LockFactory.Invoke();

		private ApplicationSettings()
		{
			AddSetting(new SettingEntry(StringTable.GetString(38149), ResolveDefault(ResourceLookup.GetFlag(47436)), ResourceLookup.GetFlag(47440)));
			AddSetting(new SettingEntry(StringTable.GetString(38160), ResolveDefault(ResourceLookup.GetFlag(47444)), ResourceLookup.GetFlag(47448)));
		}

		public static EditionLevel Edition
		{
			get
			{
				// The cast does not check the range, so a code outside 0 to 2 gives an unnamed
				// EditionLevel value.
				return (EditionLevel)EditionCode;
			}
		}

		public static bool RequireConfirmation => Instance[0];

		public static bool ShowWarnings => Instance[1];

		public static bool IsStandard
		{
			get
			{
				return EditionCode == ResourceLookup.GetFlag(47424);
			}
		}

		public static bool IsPremium
		{
			get
			{
				return EditionCode == ResourceLookup.GetFlag(47428);
			}
		}

		public static ApplicationSettings Instance
		{
			get
			{
				// The outer check skips the lock once the instance exists. The inner check under
				// the lock stops a second construction when two threads both saw null.
				if (null == instance) {
					bool lockTaken = false;
					try {
						System.Threading.Monitor.Enter (syncRoot, ref lockTaken);
						if (null == instance) {
							instance = new ApplicationSettings ();
						}
					}
					finally {
						// lockTaken is set only when Enter acquires the monitor, so Exit runs only
						// for a lock this thread holds.
						if (lockTaken) {
							System.Threading.Monitor.Exit (syncRoot);
						}
					}
				}
				return instance;
			}
		}

		public enum EditionLevel : int
		{
			Basic = 0,
			Standard = 1,
			Premium = 2,
		}
	}
}
