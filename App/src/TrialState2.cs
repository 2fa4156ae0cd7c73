using System;
using System.Globalization;
using System.IO;

namespace App
{
    public static class TrialState2
    {
        private static DateTime checkDate1;
        private static DateTime checkDate2;
        private static DateTime checkDate3;
        private static DateTime checkDate4;
        private static DateTime checkDate5;
        private static Label2 longLimit;
        private static Label2 mediumLimit;
        private static Label2 shortLimit;

        static TrialState2()
        {
            // All three limits are built before TryLoadState runs and before any property can be
            // read, because the overdue checks and BuildNotice compare against them.
            longLimit = new Label2(ResourceLookup.GetNumber(47844), (Label2.TokenKind)ResourceLookup.GetFlag(47852));
            mediumLimit = new Label2(ResourceLookup.GetNumber(47856), (Label2.TokenKind)ResourceLookup.GetFlag(47864));
            shortLimit = new Label2(ResourceLookup.GetNumber(47868), (Label2.TokenKind)ResourceLookup.GetFlag(47876));
            TryLoadState();
        }

        /// <summary>
        /// The assigned value is not used. Setting this stores today plus TrialGuard.FirstInterval
        /// and saves at once. Dates 2 to 5 follow the same pattern with their own intervals.
        /// </summary>
        public static DateTime Date1
        {
            get
            {
                return DateReader.Invoke(ref checkDate1);
            }
            set
            {
                checkDate1 = OffsetFromToday(TrialGuard.FirstInterval);
                SaveState();
            }
        }

        /// <summary>
        /// Set-only, and the value is ignored. It resets date 1 to a fixed offset from today and
        /// saves.
        /// </summary>
        public static DateTime ResetDate1
        {
            set
            {
                checkDate1 = OffsetFromToday(InstanceHolder0622.Invoke(ResourceLookup.GetNumber(47584)));
                SaveState();
            }
        }

        /// <summary>
        /// Here the assigned number is used. It is converted to an interval from today before
        /// saving.
        /// </summary>
        public static int Date1Offset
        {
            set
            {
                checkDate1 = OffsetFromToday(InstanceHolder0622.Invoke(value));
                SaveState();
            }
        }

        public static bool IsDate1Current
        {
            get
            {
                return Label2.IsLess(Elapsed1, new Label2(ResourceLookup.GetNumber(47592), (Label2.TokenKind)ResourceLookup.GetFlag(47600)));
            }
        }

        /// <summary>
        /// Date 1 is judged against longLimit; dates 2 to 5 use shortLimit.
        /// </summary>
        public static bool IsDate1Overdue
        {
            get
            {
                return Label2.IsGreater(ElapsedSince(checkDate1), longLimit);
            }
        }

        public static Label2 Elapsed1
        {
            get
            {
                return ElapsedSince(checkDate1);
            }
        }

        public static DateTime Date2
        {
            get
            {
                return DateReader.Invoke(ref checkDate2);
            }
            set
            {
                checkDate2 = OffsetFromToday(TrialGuard.SecondInterval);
                SaveState();
            }
        }

        public static DateTime ResetDate2
        {
            set
            {
                checkDate2 = OffsetFromToday(InstanceHolder0622.Invoke(ResourceLookup.GetNumber(47604)));
                SaveState();
            }
        }

        public static bool IsDate2Current
        {
            get
            {
                // Inside the period, the result depends on the licence level. Outside it, a fixed
                // flag is returned whatever the licence.
                if (Label2.IsLess(Elapsed2, new Label2(ResourceLookup.GetNumber(47612), (Label2.TokenKind)ResourceLookup.GetFlag(47620))))
                {
                    return (int)Licensing.Level == ResourceLookup.GetFlag(47624);
                }
                return ResourceLookup.GetFlag(47628) != 0;
            }
        }

        public static bool IsDate2Overdue
        {
            get
            {
                if (Label2.IsGreater(ElapsedSince(checkDate2), shortLimit))
                {
                    return (int)Licensing.Level == ResourceLookup.GetFlag(47632);
                }
                return ResourceLookup.GetFlag(47636) != 0;
            }
        }

        /// <summary>
        /// At other licence levels a fixed value is returned, so date 2 then never ages.
        /// </summary>
        public static Label2 Elapsed2
        {
            get
            {
                if ((int)Licensing.Level == ResourceLookup.GetFlag(47640))
                {
                    return ElapsedSince(checkDate2);
                }
                return new Label2(ResourceLookup.GetNumber(47644), (Label2.TokenKind)ResourceLookup.GetFlag(47652));
            }
        }

        public static DateTime Date3
        {
            get
            {
                return DateReader.Invoke(ref checkDate3);
            }
            set
            {
                checkDate3 = OffsetFromToday(TrialGuard.ThirdInterval);
                SaveState();
            }
        }

        public static DateTime ResetDate3
        {
            set
            {
                checkDate3 = OffsetFromToday(InstanceHolder0622.Invoke(ResourceLookup.GetNumber(47656)));
                SaveState();
            }
        }

        public static bool IsDate3Current
        {
            get
            {
                return Label2.IsLess(Elapsed3, new Label2(ResourceLookup.GetNumber(47664), (Label2.TokenKind)ResourceLookup.GetFlag(47672)));
            }
        }

        public static bool IsDate3Overdue
        {
            get
            {
                return Label2.IsGreater(ElapsedSince(checkDate3), shortLimit);
            }
        }

        public static Label2 Elapsed3
        {
            get
            {
                return ElapsedSince(checkDate3);
            }
        }

        public static DateTime Date4
        {
            get
            {
                return DateReader.Invoke(ref checkDate4);
            }
            set
            {
                checkDate4 = OffsetFromToday(TrialGuard.FourthInterval);
                SaveState();
            }
        }

        public static DateTime ResetDate4
        {
            set
            {
                checkDate4 = OffsetFromToday(InstanceHolder0622.Invoke(ResourceLookup.GetNumber(47676)));
                SaveState();
            }
        }

        public static bool IsDate4Current
        {
            get
            {
                return Label2.IsLess(Elapsed4, new Label2(ResourceLookup.GetNumber(47684), (Label2.TokenKind)ResourceLookup.GetFlag(47692)));
            }
        }

        public static bool IsDate4Overdue
        {
            get
            {
                return Label2.IsGreater(ElapsedSince(checkDate4), shortLimit);
            }
        }

        public static Label2 Elapsed4
        {
            get
            {
                return ElapsedSince(checkDate4);
            }
        }

        public static DateTime Date5
        {
            get
            {
                return DateReader.Invoke(ref checkDate5);
            }
            set
            {
                checkDate5 = OffsetFromToday(TrialGuard.FifthInterval);
                SaveState();
            }
        }

        public static Label2 Elapsed5
        {
            get
            {
                return ElapsedSince(checkDate5);
            }
        }

        public static DateTime ResetDate5
        {
            set
            {
                checkDate5 = OffsetFromToday(InstanceHolder0622.Invoke(ResourceLookup.GetNumber(47696)));
                SaveState();
            }
        }

        public static DateTime LastTestDate { get => Date5; set => Date5 = value; }

        public static bool IsDueSoon => IsDate5Current;

        public static bool IsActive => IsDate5Current;

        public static bool Active => IsActive;

        public static DateTime Primary { set => Date1 = value; }

        public static DateTime Reference { set => Date2 = value; }

        public static DateTime Auxiliary { set => Date3 = value; }

        public static bool IsOverdue => IsDate5Overdue;

        public static ControlHost.LabelsPart Messages { get; set; }

        public static bool IsDate5Current
        {
            get
            {
                // Inside the period, this depends on ConfirmState.IsConfirmed rather than on the
                // licence.
                if (Label2.IsLess(Elapsed5, new Label2(ResourceLookup.GetNumber(47704), (Label2.TokenKind)ResourceLookup.GetFlag(47712))))
                {
                    return ConfirmState.IsConfirmed;
                }
                return ResourceLookup.GetFlag(47716) != 0;
            }
        }

        public static bool IsDate5Overdue
        {
            get
            {
                if (Label2.IsGreater(ElapsedSince(checkDate5), shortLimit))
                {
                    return ConfirmState.IsConfirmed;
                }
                return ResourceLookup.GetFlag(47720) != 0;
            }
        }

        /// <summary>
        /// Reads all five dates from the settings file. Returns true only when every date was
        /// parsed; otherwise it returns the starting flag value. A record that does not match, or
        /// any exception, is reported in a dialog instead of being thrown.
        /// </summary>
        public static bool TryLoadState()
        {
            // The culture in force on entry is kept here and put back in the finally block. The
            // switch to the record's language then cannot outlast this call, even when an
            // exception is thrown.
            CultureInfo culture = SingletonHolder0842.Call(InstanceHolder023.Invoke());
            bool loaded = ResourceLookup.GetFlag(47724) != 0;
            try
            {
                SettingsFile file = new SettingsFile(HostInfo2.SettingsPath, (FileAccessMode)ResourceLookup.GetFlag(47728));
                IConfigReader reader = (IConfigReader)file;
                ProfileRecord record = new ProfileRecord();
                // When Load returns false, no dialog is shown and the dates keep their earlier
                // values.
                if (record.Load(reader))
                {
                    SingletonHolder1212.Call(InstanceHolder023.Invoke(), SingletonHolder029.Invoke(ProfileRecord.ToCultureName(record.Language)));
                    // On a name or version mismatch the dates are not touched, so the fields keep
                    // their earlier values (DateTime.MinValue if nothing was loaded before).
                    if (record.Matches(StringTable.GetString(12531), StringTable.GetString(38520)))
                    {
                        DateTime today = InstanceHolder0612.Invoke();
                        today = InstanceHolder021.Invoke(ref today);
                        // A missing key falls back to today's date formatted as text, so an absent
                        // entry reads as "checked today". The format string must be the same one
                        // SaveState writes with, or the values will not round-trip.
                        checkDate1 = DateParser.Invoke(reader.Read<string>(StringTable.GetString(38563), DateFormatter.Invoke(ref today)), StringTable.GetString(38570), SingletonHolder0842.Call(InstanceHolder023.Invoke()));

                        today = InstanceHolder0612.Invoke();
                        today = InstanceHolder021.Invoke(ref today);
                        checkDate2 = DateParser.Invoke(reader.Read<string>(StringTable.GetString(38609), DateFormatter.Invoke(ref today)), StringTable.GetString(38570), SingletonHolder0842.Call(InstanceHolder023.Invoke()));

                        today = InstanceHolder0612.Invoke();
                        today = InstanceHolder021.Invoke(ref today);
                        checkDate3 = DateParser.Invoke(reader.Read<string>(StringTable.GetString(38616), DateFormatter.Invoke(ref today)), StringTable.GetString(38570), SingletonHolder0842.Call(InstanceHolder023.Invoke()));

                        today = InstanceHolder0612.Invoke();
                        today = InstanceHolder021.Invoke(ref today);
                        checkDate4 = DateParser.Invoke(reader.Read<string>(StringTable.GetString(38633), DateFormatter.Invoke(ref today)), StringTable.GetString(38570), SingletonHolder0842.Call(InstanceHolder023.Invoke()));

                        today = InstanceHolder0612.Invoke();
                        today = InstanceHolder021.Invoke(ref today);
                        checkDate5 = DateParser.Invoke(reader.Read<string>(StringTable.GetString(38642), DateFormatter.Invoke(ref today)), StringTable.GetString(38570), SingletonHolder0842.Call(InstanceHolder023.Invoke()));

                        // Only reached after all five parses succeed. A parse that throws leaves
                        // earlier dates already assigned and later ones unchanged.
                        loaded = ResourceLookup.GetFlag(47732) != 0;
                    }
                    else
                    {
                        ConfirmDialog dialog = new ConfirmDialog(
                            Converter2.Translate(StringTable.GetString(38661)),
                            Holder1302.Invoke(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.SettingsFileName),
                            (ConfirmDialog.ConfirmCallback)null,
                            (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(47736),
                            (ConfirmDialog.Category)ResourceLookup.GetFlag(47740));
                        InstanceHolder011.Call(dialog);
                        SingletonHolder0522.Call(dialog);
                    }
                }
            }
            catch (Exception ex)
            {
                ConfirmDialog dialog = new ConfirmDialog(
                    StaticHolder19.Call(ex),
                    Holder1302.Invoke(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.SettingsPath),
                    (ConfirmDialog.ConfirmCallback)null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(47744),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(47748));
                InstanceHolder011.Call(dialog);
                SingletonHolder0522.Call(dialog);
            }
            finally
            {
                SingletonHolder1212.Call(InstanceHolder023.Invoke(), culture);
            }
            return loaded;
        }

        /// <summary>
        /// Rewrites the whole file with all five dates, so a change to any one date writes them
        /// all. A failure is reported in a dialog and is not rethrown.
        /// </summary>
        private static void SaveState()
        {
            CultureInfo culture = SingletonHolder0842.Call(InstanceHolder023.Invoke());
            // The culture is switched for the write and restored in finally, so the stored text
            // does not depend on the caller's culture.
            SingletonHolder1212.Call(InstanceHolder023.Invoke(), SingletonHolder029.Invoke(StringTable.GetString(38457)));
            try
            {
                // The attributes are captured first because the next line replaces them, and they
                // are re-applied after Close.
                FileAttributes attributes = SingletonHolder0812.Invoke(HostInfo2.SettingsPath);
                SingletonHolder0762.Invoke(HostInfo2.SettingsPath, (FileAttributes)ResourceLookup.GetFlag(47752));
                SettingsFile file = new SettingsFile(HostInfo2.SettingsPath, (FileAccessMode)ResourceLookup.GetFlag(47756));
                ISettingsWriter writer = (ISettingsWriter)file;
                writer.SetRoot(StringTable.GetString(38706));
                writer.Formatted = ResourceLookup.GetFlag(47760) != 0;
                ProfileRecord record = new ProfileRecord();
                record.Name = StringTable.GetString(12531);
                record.Version = StringTable.GetString(38520);
                record.Description = StringTable.GetString(38727);
                // These keys and the format string must match those read in TryLoadState.
                writer.Write(StringTable.GetString(38563), Holder0102.Invoke(ref checkDate1, StringTable.GetString(38570)));
                writer.Write(StringTable.GetString(38609), Holder0102.Invoke(ref checkDate2, StringTable.GetString(38570)));
                writer.Write(StringTable.GetString(38616), Holder0102.Invoke(ref checkDate3, StringTable.GetString(38570)));
                writer.Write(StringTable.GetString(38633), Holder0102.Invoke(ref checkDate4, StringTable.GetString(38570)));
                writer.Write(StringTable.GetString(38642), Holder0102.Invoke(ref checkDate5, StringTable.GetString(38570)));
                record.Save(writer);
                writer.Close();
                // Re-applied only after Close, with two extra flags ORed onto whatever the file
                // had before the save.
                attributes = (FileAttributes)((int)attributes | ResourceLookup.GetFlag(47764) | ResourceLookup.GetFlag(47768));
                SingletonHolder0762.Invoke(HostInfo2.SettingsPath, attributes);
            }
            catch (Exception ex)
            {
                ConfirmDialog dialog = new ConfirmDialog(
                    StaticHolder19.Call(ex),
                    Holder1302.Invoke(Converter2.Translate(StringTable.GetString(38736)), StringTable.GetString(5981), HostInfo2.SettingsPath),
                    (ConfirmDialog.ConfirmCallback)null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(47772),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(47776));
                InstanceHolder011.Call(dialog);
                SingletonHolder0522.Call(dialog);
            }
            finally
            {
                SingletonHolder1212.Call(InstanceHolder023.Invoke(), culture);
            }
        }

        /// <summary>
        /// Every date setter goes through this, so a stored date is always the adjusted current
        /// date shifted by a given interval.
        /// </summary>
        private static DateTime OffsetFromToday(TimeSpan interval)
        {
            DateTime today = InstanceHolder0612.Invoke();
            today = InstanceHolder021.Invoke(ref today);
            return Holder0162.Invoke(ref today, interval);
        }

        /// <summary>
        /// Each call reads the clock again, so two calls in the same expression can differ
        /// slightly.
        /// </summary>
        private static Label2 ElapsedSince(DateTime date)
        {
            TimeSpan span = Holder1372.Invoke(ref date, InstanceHolder0612.Invoke());
            return new Label2((double)SingletonHolder005.Invoke(ref span), (Label2.TokenKind)ResourceLookup.GetFlag(47780));
        }

        /// <summary>
        /// Returns one reminder line, or an empty string. Below the minimum and above longLimit are
        /// always reported, even with hideReminder; hideReminder only silences the medium and short
        /// bands.
        /// </summary>
        private static string BuildNotice(string label, Label2 elapsed, bool hideReminder)
        {
            string text = Converter2.Translate(label);
            Label2 minimum = new Label2(ResourceLookup.GetNumber(47784), (Label2.TokenKind)ResourceLookup.GetFlag(47792));
            if (Label2.IsLess(elapsed, minimum))
            {
                // This message shows the minimum, not the elapsed value.
                return Holder0082.Invoke(text, StringTable.GetString(38787), minimum.ToText(ResourceLookup.GetFlag(47796)), StringTable.GetString(7769));
            }
            if (Label2.IsGreater(elapsed, longLimit))
            {
                return Holder0082.Invoke(text, StringTable.GetString(38787), elapsed.ToText(ResourceLookup.GetFlag(47800)), StringTable.GetString(7769));
            }
            if (hideReminder)
            {
                return "";
            }
            // Medium is tested before short, so an elapsed value above both gets the medium text.
            if (Label2.IsGreater(elapsed, mediumLimit))
            {
                return Holder0082.Invoke(text, StringTable.GetString(38798), mediumLimit.ToText(ResourceLookup.GetFlag(47804)), StringTable.GetString(7769));
            }
            if (Label2.IsGreater(elapsed, shortLimit))
            {
                return Holder0082.Invoke(text, StringTable.GetString(38798), shortLimit.ToText(ResourceLookup.GetFlag(47808)), StringTable.GetString(7769));
            }
            return "";
        }

        /// <summary>
        /// Shows one combined dialog only when at least one date is overdue. Empty notices add
        /// nothing to the message.
        /// </summary>
        public static void ShowStatus()
        {
            if (IsDate1Overdue || IsDate2Overdue || IsDate3Overdue || IsDate4Overdue || IsDate5Overdue)
            {
                ConfirmDialog.Category category = (ConfirmDialog.Category)ResourceLookup.GetFlag(47812);
                string message = string.Empty;
                message = Formatter.Invoke(message, BuildNotice(StringTable.GetString(10830), Elapsed1, ResourceLookup.GetFlag(47816) != 0));
                message = Formatter.Invoke(message, BuildNotice(StringTable.GetString(38809), Elapsed2, ResourceLookup.GetFlag(47820) != 0));
                message = Formatter.Invoke(message, BuildNotice(StringTable.GetString(25309), Elapsed3, ResourceLookup.GetFlag(47824) != 0));
                message = Formatter.Invoke(message, BuildNotice(StringTable.GetString(25239), Elapsed4, ResourceLookup.GetFlag(47828) != 0));
                message = Formatter.Invoke(message, BuildNotice(StringTable.GetString(20996), Elapsed5, ResourceLookup.GetFlag(47832) != 0));
                // Any current date switches the dialog to a different category.
                if (IsDate1Current || IsDate2Current || IsDate3Current || IsDate4Current || IsDate5Current)
                {
                    category = (ConfirmDialog.Category)ResourceLookup.GetFlag(47836);
                }

                // Evaluated again against the clock just before the dialog is built.
                if (IsDate1Overdue || IsDate2Overdue || IsDate3Overdue || IsDate4Overdue || IsDate5Overdue)
                {
                    ConfirmDialog dialog = new ConfirmDialog(
                        Converter2.Translate(message),
                        Converter2.Translate(StringTable.GetString(19677)),
                        (ConfirmDialog.ConfirmCallback)null,
                        (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(47840),
                        category);
                    InstanceHolder011.Call(dialog);
                    SingletonHolder0522.Call(dialog);
                }
            }
        }
    }
}
