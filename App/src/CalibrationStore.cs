/*
 * Holds two calibration numbers, offset and slope, in static fields, loads them from a settings
 * file the first time the class is touched, and writes them back on request. Loading reads a
 * profile record and switches the thread culture to the one the record names. It checks the
 * record's identifier and revision, then passes two doubles from the file to outside calls. A
 * mismatch or an exception shows a confirm dialog rather than throwing. Both methods put the
 * caller's thread culture back in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public static class CalibrationStore
    {
        private static double offset;
        private static double slope;

        /// <summary>
        /// The static constructor runs once, before the first use of any member. The bool from
        /// LoadCalibration is thrown away, so a failed load is only seen through its dialog, and
        /// the fields keep their default of zero unless something assigns them.
        /// </summary>
        static CalibrationStore()
        {
            LoadCalibration();
        }

        public static double Offset
        {
            get => offset;
            set => offset = value;
        }

        public static double Slope
        {
            get => slope;
            set => slope = value;
        }

        /// <summary>
        /// Reads the calibration file and applies its offset and slope when the stored record matches.
        /// </summary>
        public static bool LoadCalibration()
        {
            // Parsing doubles depends on the culture's decimal separator. The caller's culture is
            // saved here so the finally block can restore it on every path.
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            // This is the value returned unless the matching-record branch below replaces it.
            bool result = ResourceLookup.GetFlag(49488) != 0;

            try
            {
                SettingsFile streamReader =
                    new SettingsFile(
                        Licensing.CalibrationFileName,
                        (FileAccessMode)ResourceLookup.GetFlag(49492));

                ProfileRecord csv =
                    new ProfileRecord();

                // If Read returns false, no dialog is shown, the culture is left alone and the
                // initial result is returned.
                if (csv.Read((IConfigReader)streamReader))
                {
                    // The file is parsed under the culture named in the record, so numbers written
                    // under that culture read back with the same separators.
                    Thread.CurrentThread.CurrentCulture =
                        SingletonHolder029.Invoke(ProfileRecord.GetCultureName(csv.CultureCode));

                    // These are the same two strings SaveCalibration assigns to Identifier and
                    // Revision, so a file written by this class passes the check.
                    if (csv.Matches(StringTable.GetString(12531), StringTable.GetString(41393)))
                    {
                        // Each GetValue takes a key plus a fallback number. The keys are the ones
                        // SaveCalibration writes its first and second values under.
                        InstanceHolder1152.Invoke(((IConfigReader)streamReader).GetValue<double>(StringTable.GetString(41422), ResourceLookup.GetNumber(49496)));
                        Holder012.Invoke(((IConfigReader)streamReader).GetValue<double>(StringTable.GetString(41435), ResourceLookup.GetNumber(49504)));

                        result = ResourceLookup.GetFlag(49512) != 0;
                    }
                    else
                    {
                        // On a mismatch, a dialog is shown and result keeps its initial value.
                        ConfirmDialog arg = new ConfirmDialog(
                            Converter2.Convert(StringTable.GetString(39627)),
                            Holder1302.Invoke(Converter2.Convert(StringTable.GetString(34133)), StringTable.GetString(5981), Licensing.CalibrationFileName),
                            null,
                            (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49516),
                            (ConfirmDialog.Category)ResourceLookup.GetFlag(49520));
                        InstanceHolder011.Execute(arg);
                        DialogResult DialogResult = SingletonHolder0522.Execute(arg);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception while opening or reading lands here. The dialog text comes from
                // the exception, and nothing is rethrown.
                ConfirmDialog arg = new ConfirmDialog(
                    StaticHolder19.Execute(exception),
                    Holder1302.Invoke(Converter2.Convert(StringTable.GetString(34133)), StringTable.GetString(5981), Licensing.CalibrationFileName),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49524),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(49528));
                InstanceHolder011.Execute(arg);
                DialogResult DialogResult = SingletonHolder0522.Execute(arg);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previousCulture;
            }

            return result;
        }

        /// <summary>
        /// Writes offset and slope to the calibration file, then sets its attributes again.
        /// </summary>
        public static void SaveCalibration()
        {
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = SingletonHolder029.Invoke(StringTable.GetString(38457));

            try
            {
                // The attributes are saved before being replaced with a fixed set, so they can be
                // reapplied once the write is done.
                FileAttributes currentAttrs = File.GetAttributes(Licensing.CalibrationFileName);
                File.SetAttributes(Licensing.CalibrationFileName, (FileAttributes)ResourceLookup.GetFlag(49532));

                SettingsFile sw =
                    new SettingsFile(
                        Licensing.CalibrationFileName,
                        (FileAccessMode)ResourceLookup.GetFlag(49536));

                ((ISettingsWriter)sw).Create(StringTable.GetString(41446));
                ((ISettingsWriter)sw).Overwrite = ResourceLookup.GetFlag(49540) != 0;

                ProfileRecord csv = new ProfileRecord
                {
                    Identifier = StringTable.GetString(12531),
                    Revision = StringTable.GetString(41393)
                };

                // The first stored value comes from InstanceHolder069.Invoke(), while the second
                // reads Slope. Both use the same format string under the culture set above.
                double value = InstanceHolder069.Invoke();
                ((ISettingsWriter)sw).WriteValue(
                    StringTable.GetString(41422),
                    value.ToString(StringTable.GetString(41477)));

                value = Slope;
                ((ISettingsWriter)sw).WriteValue(
                    StringTable.GetString(41435),
                    value.ToString(StringTable.GetString(41477)));

                // The record is written after both values, then the writer is closed.
                csv.Write((ISettingsWriter)sw);
                ((ISettingsWriter)sw).Close();

                // The saved attributes are combined with two extra flags, so this step can only
                // add attribute bits.
                File.SetAttributes(Licensing.CalibrationFilePath,
                    currentAttrs | (FileAttributes)ResourceLookup.GetFlag(49544) | (FileAttributes)ResourceLookup.GetFlag(49548));
            }
            catch (Exception ex)
            {
                // A failed save shows a dialog and returns normally, so the caller cannot tell
                // that it failed.
                ConfirmDialog arg = new ConfirmDialog(
                    StaticHolder19.Execute(ex),
                    Holder1302.Invoke(Converter2.Convert(StringTable.GetString(39674)), StringTable.GetString(5981), Licensing.CalibrationFileName),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49552),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(49556));
                InstanceHolder011.Execute(arg);
                SingletonHolder0522.Execute(arg);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previousCulture;
            }
        }
    }
}
