/*
 * Keeps three static settings in memory and syncs them with the file at Licensing.ConfigPath. The
 * static constructor sets defaults, loads the file, then passes OnSaveRequested as an EventHandler
 * to ExitNotifier.Invoke so a later call writes the values back. Values are read only when the
 * stored profile matches the same two string-table entries that saving writes as Name and Kind.
 * Any mismatch or exception shows an OK-only error dialog and leaves the current values in place.
 * Loading and saving both swap the thread culture and restore it in finally.
 */
using System;

namespace App
{
    public static class AppConfig
    {
        static AppConfig()
        {
            // Defaults are set before LoadSettings runs, so they remain if the load fails.
            blinkAdjustValue = ResourceLookup.GetFlag(49736);
            blinkAdjustIndexEnable = string.Empty;

            // The result is unused; a failed load leaves the defaults above.
            bool c = LoadSettings();
            ExitNotifier.Invoke(new EventHandler(OnSaveRequested));
        }

        /// <summary>
        /// VCV選択時の最大電流値
        /// </summary>
        public static CacheKey VCVMaxCurrent
        {
            get { return vcvMaxCurrent; }
            set { vcvMaxCurrent = value; }
        }
        private static int blinkAdjustValue;
        public static int BlinkAdjustValue
        {
            get { return blinkAdjustValue; }
            set { blinkAdjustValue = value; }
        }
        private static string blinkAdjustIndexEnable;
        public static string BlinkAdjustIndexEnable
        {
            get { return blinkAdjustIndexEnable; }
            set { blinkAdjustIndexEnable = value; }
        }
        public static bool LoadSettings()
        {
            // The caller's culture is kept so the finally block can restore it on every path.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                SettingsFile file = new SettingsFile(Licensing.ConfigPath, FileAccessMode.Read);
                ProfileRecord profile = new ProfileRecord();
                if (profile.Load(file))
                {
                    // The profile's language culture stays active for the value reads below.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(ProfileRecord.GetCultureName(profile.Language));
                    // Only a profile whose name and kind match the entries SaveSettings writes is
                    // accepted.
                    if (profile.Matches(StringTable.GetString(12531), StringTable.GetString(41645)))
                    {
                        // The second argument is the fallback value, here a CacheKey of 2 with
                        // Default binding, then an empty string and 3.
                        VCVMaxCurrent = ((IConfigReader)file).ReadValue<CacheKey>("VCVMaxCurrent", new CacheKey(2, CacheKey.BindingMode.Default));
                        BlinkAdjustIndexEnable = ((IConfigReader)file).ReadValue<string>("BLINKADJUSTINDEXENABLE", "");
                        BlinkAdjustValue = ((IConfigReader)file).ReadValue<int>("BLINKADJUSTVALUE", 3);
                        return true;
                    }
                    else
                    {
                        // A mismatched profile gets an error dialog, then falls through to return
                        // false.
                        var frm = new ConfirmDialog(Converter2.Translate("INI読み込みエラー"), Holder1302.Invoke(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.ConfigPath), null, ConfirmDialog.DialogButtons.OK, ConfirmDialog.Category.Error);
                        InstanceHolder011.Call(frm);
                        var result = SingletonHolder0522.Call(frm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreadable file, ends here, and the method returns
                // false.
                var frm = new ConfirmDialog(StaticHolder19.Call(ex), Holder1302.Invoke(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.ConfigPath), null, ConfirmDialog.DialogButtons.OK, ConfirmDialog.Category.Error);
                InstanceHolder011.Call(frm);
                var result = SingletonHolder0522.Call(frm);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // Reached after a failed profile load, a mismatch or an exception.
            return false;
        }
        public static void SaveSettings()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The invariant culture stays active for all the writes below.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // The old attributes are kept and then replaced by Archive alone, which clears
                // ReadOnly so the file can be opened for writing.
                System.IO.FileAttributes attr = System.IO.File.GetAttributes(Licensing.ConfigPath);
                System.IO.File.SetAttributes(Licensing.ConfigPath, System.IO.FileAttributes.Archive);
                SettingsFile file = new SettingsFile(Licensing.ConfigPath, FileAccessMode.Write);
                ((ISettingsWriter)file).SetSection("SYSTEM");
                ((ISettingsWriter)file).AutoCreate = true;
                ProfileRecord profile = new ProfileRecord();
                profile.Name = StringTable.GetString(12531);
                profile.Kind = StringTable.GetString(41645);
                ((ISettingsWriter)file).WriteValue("VCVMaxCurrent", InstanceHolder085.Invoke().ToConfigString());
                ((ISettingsWriter)file).WriteValue("BLINKADJUSTINDEXENABLE", InstanceHolder0502.Call(BlinkAdjustIndexEnable));
                int blinkValue = BlinkAdjustValue;
                ((ISettingsWriter)file).WriteValue("BLINKADJUSTVALUE", InstanceHolder0332.Invoke(ref blinkValue));
                // Only a successful profile save closes the file and restores its attributes;
                // otherwise the file is left with just Archive.
                if (profile.Save(file))
                {
                    ((ISettingsWriter)file).Close();
                    // For example, an original Archive attribute becomes Archive, ReadOnly and
                    // Hidden.
                    attr = attr | System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden;
                    System.IO.File.SetAttributes(Licensing.ConfigPath, attr);
                }
            }
            catch (Exception ex)
            {
                var frm = new ConfirmDialog(StaticHolder19.Call(ex), Holder1302.Invoke(Converter2.Translate(StringTable.GetString(39674)), StringTable.GetString(5981), Licensing.ConfigPath), null, ConfirmDialog.DialogButtons.OK, ConfirmDialog.Category.Error);
                InstanceHolder011.Call(frm);
                var result = SingletonHolder0522.Call(frm);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
        /// <summary>
        /// Ignores both arguments and forwards to SaveSettings.
        /// </summary>
        private static void OnSaveRequested(object d, System.EventArgs e)
        {
            SaveSettings();
        }
        private static CacheKey vcvMaxCurrent;
    }
}
