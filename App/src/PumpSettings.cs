/*
 * Keeps pump-control tuning values (motor current limits, VCV and PCV P/I terms, VCV current
 * points, polarity and control mode) in static fields, and persists them to the settings file at
 * Licensing.FilePath. The static constructor calls LoadSettings, so the values are read from disk
 * before any member is first used; SaveSettings writes the current values back. Both methods
 * change the thread culture only while they parse or format numbers, and restore it in a finally
 * block. Any exception is caught and shown to the user in a logged ConfirmDialog instead of being
 * thrown to the caller.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public static class PumpSettings
    {
        /// <summary>
        /// Backing store shared by every caller for the life of the process; the properties below
        /// pass values straight through with no validation, so whatever is assigned here is what
        /// SaveSettings writes.
        /// </summary>
        private static CacheKey maxMotorCurrent;
        private static double vcvPTerm;
        private static double vcvITerm;
        private static double pcvPTerm;
        private static double pcvITerm;
        private static Anchor motorCurrentMax;
        private static Anchor motorCurrentMin;
        private static uint vcvPolarity;
        private static CacheKey vcvCurrentMax;
        private static CacheKey vcvCurrentMin;
        private static CacheKey vcvCurrent2000BarStep;
        private static CacheKey vcvCurrent0BarStep;
        private static uint pumpControlMode;

        /// <summary>
        /// LoadSettings' bool result is discarded here, so if loading fails the fields just keep
        /// their initial default values and no error reaches the code that first touched the class.
        /// </summary>
        static PumpSettings()
        {
            LoadSettings();
        }

        public static CacheKey MaxMotorCurrent 
        {
            set 
            {
                maxMotorCurrent = value; 
            }
            get 
            {
                return maxMotorCurrent; 
            }
        }
        public static double VCVPTerm { set { vcvPTerm = value; } get { return vcvPTerm; } }
        public static double VCVITerm { set { vcvITerm = value; } get { return vcvITerm; } }
        public static double PCVPTerm { set { pcvPTerm = value; } get { return pcvPTerm; } }
        public static double PCVITerm { set { pcvITerm = value; } get { return pcvITerm; } }
        
        public static Anchor MotorCurrentMax
        {
            set { motorCurrentMax = value; }
            get { return motorCurrentMax; }
        }

        public static Anchor MotorCurrentMin
        {
            set { motorCurrentMin = value; }
            get { return motorCurrentMin; }
        }
        
        public static uint VCVPolarity
        {
            set { vcvPolarity = value; }
            get { return vcvPolarity; }
        }

        public static CacheKey VCVCurrentMax
        {
            set { vcvCurrentMax = value; }
            get { return vcvCurrentMax; }
        }

        public static CacheKey VCVCurrentMin
        {
            set { vcvCurrentMin = value; }
            get { return vcvCurrentMin; }
        }

        public static CacheKey VCVCurrent2000BarStep
        {
            set { vcvCurrent2000BarStep = value; }
            get { return vcvCurrent2000BarStep; }
        }

        public static CacheKey VCVCurrent0BarStep
        {
            set { vcvCurrent0BarStep = value; }
            get { return vcvCurrent0BarStep; }
        }

        public static uint PumpControlMode
        {
            set { pumpControlMode = value; }
            get { return pumpControlMode; }
        }

        /// <summary>
        /// Returns whether every value was read; callers besides the static constructor can use it
        /// to reload and check the outcome.
        /// </summary>
        public static bool LoadSettings()
        {
            // Captured before anything changes so the finally block can restore it on every path,
            // including exceptions.
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            // This initial value is what the method returns on any path that does not finish
            // reading all values: a failed Read, a profile mismatch or an exception.
            bool loaded = ResourceLookup.GetFlag(48576) != 0;
            try
            {
                SettingsFile file = new SettingsFile(Licensing.FilePath, (FileAccessMode)ResourceLookup.GetFlag(48580));
                IConfigReader reader = file;
                ProfileRecord profile = new ProfileRecord();
                // When Read returns false, neither branch runs: no values are read, no dialog is
                // shown and the initial loaded value is returned silently.
                if (profile.Read(reader))
                {
                    // Parses the file's numbers in the culture the profile records, so a decimal
                    // separator written under one locale is read back correctly under another.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(ProfileRecord.GetCultureName(profile.Culture));
                    // Accepts the file only if its profile carries the same type and version
                    // strings that SaveSettings stores in ProfileType and ProfileVersion; changing
                    // either string in one method without the other makes every existing file be
                    // rejected.
                    if (profile.Matches(StringTable.GetString(12531), StringTable.GetString(40567)))
                    {
                        // Each setting is looked up by a key string paired with a fallback built
                        // from ResourceLookup; the keys must stay identical to the ones
                        // SaveSettings writes, or saved values are never found again.
                        MaxMotorCurrent = reader.GetValue<CacheKey>(StringTable.GetString(40610), new CacheKey(ResourceLookup.GetDouble(48584), (CacheKey.BindingMode)ResourceLookup.GetFlag(48592)));
                        VCVPTerm = reader.GetValue<double>(StringTable.GetString(40641), ResourceLookup.GetDouble(48596));
                        VCVITerm = reader.GetValue<double>(StringTable.GetString(40658), ResourceLookup.GetDouble(48604));
                        PCVPTerm = reader.GetValue<double>(StringTable.GetString(40675), ResourceLookup.GetDouble(48612));
                        PCVITerm = reader.GetValue<double>(StringTable.GetString(40692), ResourceLookup.GetDouble(48620));
                        MotorCurrentMax = reader.GetValue<Anchor>(StringTable.GetString(40709), new Anchor(ResourceLookup.GetDouble(48628), (Anchor.AnnotationKind)ResourceLookup.GetFlag(48636)));
                        MotorCurrentMin = reader.GetValue<Anchor>(StringTable.GetString(40746), new Anchor(ResourceLookup.GetDouble(48640), (Anchor.AnnotationKind)ResourceLookup.GetFlag(48648)));
                        VCVPolarity = reader.GetValue<uint>(StringTable.GetString(40783), (uint)ResourceLookup.GetFlag(48652));
                        VCVCurrentMax = reader.GetValue<CacheKey>(StringTable.GetString(40806), new CacheKey(ResourceLookup.GetDouble(48656), (CacheKey.BindingMode)ResourceLookup.GetFlag(48664)));
                        VCVCurrentMin = reader.GetValue<CacheKey>(StringTable.GetString(40833), new CacheKey(ResourceLookup.GetDouble(48668), (CacheKey.BindingMode)ResourceLookup.GetFlag(48676)));
                        VCVCurrent2000BarStep = reader.GetValue<CacheKey>(StringTable.GetString(40860), new CacheKey(ResourceLookup.GetDouble(48680), (CacheKey.BindingMode)ResourceLookup.GetFlag(48688)));
                        VCVCurrent0BarStep = reader.GetValue<CacheKey>(StringTable.GetString(40903), new CacheKey(ResourceLookup.GetDouble(48692), (CacheKey.BindingMode)ResourceLookup.GetFlag(48700)));
                        PumpControlMode = reader.GetValue<uint>(StringTable.GetString(40940), (uint)ResourceLookup.GetFlag(48704));
                        // Set only after all reads succeed. If one read throws, control jumps to
                        // the catch, and the properties assigned before it keep their new values
                        // while the rest stay as before, so a partial load is possible.
                        loaded = ResourceLookup.GetFlag(48708) != 0;
                    }
                    else
                    {
                        // Reached when the profile does not match; the user is told the file could
                        // not be used, with HostInfo2.FilePath appended to the message, and none
                        // of the values are changed.
                        ConfirmDialog dialog = new ConfirmDialog(
                            Converter2.Translate(StringTable.GetString(38416)),
                            string.Concat(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.FilePath),
                            null,
                            (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48712),
                            (ConfirmDialog.Category)ResourceLookup.GetFlag(48716));
                        dialog.Log();
                        DialogResult result = dialog.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from opening the file, reading the profile or converting any
                // value, and shows the full exception text so the cause is visible; the method
                // then returns the initial loaded value.
                ConfirmDialog dialog = new ConfirmDialog(
                    ex.ToString(),
                    string.Concat(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.FilePath),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48720),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(48724));
                dialog.Log();
                DialogResult result = dialog.ShowDialog();
            }
            finally
            {
                // Runs on success, mismatch and exception alike, so the caller's thread never
                // keeps the profile culture.
                Thread.CurrentThread.CurrentCulture = previousCulture;
            }
            return loaded;
        }

        /// <summary>
        /// Writes every property under the same keys LoadSettings reads, wrapped in a profile that
        /// LoadSettings will accept on the next load.
        /// </summary>
        public static void SaveSettings()
        {
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            // Fixes the culture while the doubles and uints below are turned to text with
            // ToString, so the output does not depend on the user's regional settings.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(StringTable.GetString(38457));
            try
            {
                // The original attributes are saved so they can be restored after writing; the
                // file is given different attributes first so it can be opened for writing.
                FileAttributes attributes = File.GetAttributes(Licensing.FilePath);
                File.SetAttributes(Licensing.FilePath, (FileAttributes)ResourceLookup.GetFlag(48728));
                SettingsFile file = new SettingsFile(Licensing.FilePath, (FileAccessMode)ResourceLookup.GetFlag(48732));
                ISettingsWriter writer = file;
                writer.WriteHeader(StringTable.GetString(40971));
                writer.Indented = ResourceLookup.GetFlag(48736) != 0;
                // ProfileType and ProfileVersion take the exact strings that Matches checks in
                // LoadSettings.
                ProfileRecord profile = new ProfileRecord();
                profile.ProfileType = StringTable.GetString(12531);
                profile.ProfileVersion = StringTable.GetString(40567);
                profile.Description = StringTable.GetString(38727);
                // CacheKey and Anchor values are written through their own Serialize, and plain
                // numbers through ToString under the culture set above.
                writer.SetValue(StringTable.GetString(40610), MaxMotorCurrent.Serialize());
                writer.SetValue(StringTable.GetString(40641), VCVPTerm.ToString());
                writer.SetValue(StringTable.GetString(40658), VCVITerm.ToString());
                writer.SetValue(StringTable.GetString(40675), PCVPTerm.ToString());
                writer.SetValue(StringTable.GetString(40692), PCVITerm.ToString());
                writer.SetValue(StringTable.GetString(40709), MotorCurrentMax.Serialize());
                writer.SetValue(StringTable.GetString(40746), MotorCurrentMin.Serialize());
                writer.SetValue(StringTable.GetString(40783), VCVPolarity.ToString());
                writer.SetValue(StringTable.GetString(40806), VCVCurrentMax.Serialize());
                writer.SetValue(StringTable.GetString(40833), VCVCurrentMin.Serialize());
                writer.SetValue(StringTable.GetString(40860), VCVCurrent2000BarStep.Serialize());
                writer.SetValue(StringTable.GetString(40903), VCVCurrent0BarStep.Serialize());
                writer.SetValue(StringTable.GetString(40940), PumpControlMode.ToString());
                // The profile is written after the values and before Close, so the file is only
                // complete once Close returns.
                profile.Write(writer);
                writer.Close();
                // The saved attributes are combined with two more flags and reapplied only when
                // the write succeeded; if anything above throws, the file keeps the attributes set
                // before opening.
                attributes = attributes | (FileAttributes)ResourceLookup.GetFlag(48740) | (FileAttributes)ResourceLookup.GetFlag(48744);
                File.SetAttributes(Licensing.FilePath, attributes);
            }
            catch (Exception ex)
            {
                // The message names Licensing.FilePath, the file that failed to save, and the
                // exception is not rethrown, so the caller cannot tell that the save failed.
                ConfirmDialog dialog = new ConfirmDialog(
                    ex.ToString(),
                    string.Concat(Converter2.Translate(StringTable.GetString(41004)), StringTable.GetString(5981), Licensing.FilePath),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48748),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(48752));
                dialog.Log();
                DialogResult result = dialog.ShowDialog();
            }
            finally
            {
                // Restores the caller's culture whether or not the save succeeded.
                Thread.CurrentThread.CurrentCulture = previousCulture;
            }
        }
    }
}
