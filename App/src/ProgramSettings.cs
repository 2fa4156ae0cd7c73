/*
 * Keeps application-wide settings in static state: owner contact details, language, results
 * scales, a machine serial, a grading flag, and the last test plan used under a manufacturer or a
 * customer profile. The static constructor creates both plan objects, loads everything once from
 * the configuration file, and hands OnApplicationExit to ExitNotifier so that SaveSettings writes
 * the state back when that handler fires. LoadSettings checks a header record before reading any
 * key. SaveSettings rewrites the whole file, including both plans, under a lock. The Last*
 * properties, and the aliases built on them, read and write whichever plan currentPlan points to.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    #region Classe que guarda dados do último Plano de testes executado
    public static class ProgramSettings
    {
        /// <summary>
        /// Only SaveSettings takes this lock, so concurrent saves are serialised but loads and
        /// property access are not.
        /// </summary>
        static Object LockObj = new Object();
        /// <summary>
        /// Both plan objects live for the whole program and are saved together. currentPlan points
        /// at one of them and routes every Last* property.
        /// </summary>
        private static ManufacturerTestPlan manufacturerPlan;
        private static CustomerTestPlan customerPlan;
        private static TestPlanBase currentPlan;

        #region Declaração de variáveis globais

        /// <summary>
        /// The nine owner fields are stored and written back as plain strings. A successful load
        /// sets each one, using an empty string when its key is absent.
        /// </summary>
        private static string ownersName;
        private static string ownersTelNum;
        private static string ownersFaxNum;
        private static string ownersEMail;
        private static string ownersAddNum;
        private static string ownersStreet;
        private static string ownersTown;
        private static string ownersPostCode;
        private static string ownersCountry;

        private static string language;

        /// <summary>
        /// Percentages for viewing and printing results. A successful load defaults them to 53.0
        /// and 84.0 when their keys are absent. They stay 0 if no load succeeds.
        /// </summary>
        private static double resultsViewPercentScale;
        private static double resultsPrintPercentScale;
        private static bool globalGradingEnable;

        private static string machineSerial;
        #endregion

        /// <summary>
        /// Runs once, before the first use of any member. MachineSerial is set first so it is an
        /// empty string rather than null even when loading fails. currentPlan defaults to the
        /// manufacturer plan and changes only when LoadSettings is told to use the customer plan.
        /// </summary>
        static ProgramSettings()
        {
            MachineSerial = "";
            customerPlan = new CustomerTestPlan();
            manufacturerPlan = new ManufacturerTestPlan();
            currentPlan = manufacturerPlan;
            LoadSettings(ResourceLookup.GetFlag(67468) != 0);
            ExitNotifier.Invoke(new EventHandler(OnApplicationExit));
        }

        public static string OwnersName
        {
            get { return ownersName; }
            set { ownersName = value; }
        }
        public static string OwnersTelNum
        {
            get { return ownersTelNum; }
            set { ownersTelNum = value; }
        }
        public static string OwnersFaxNum
        {
            get { return ownersFaxNum; }
            set { ownersFaxNum = value; }
        }
        public static string OwnersEMail
        {
            get { return ownersEMail; }
            set { ownersEMail = value; }
        }
        public static string OwnersAddNum
        {
            get { return ownersAddNum; }
            set { ownersAddNum = value; }
        }
        public static string OwnersStreet
        {
            get { return ownersStreet; }
            set { ownersStreet = value; }
        }
        public static string OwnersTown
        {
            get { return ownersTown; }
            set { ownersTown = value; }
        }
        public static string OwnersPostCode
        {
            get { return ownersPostCode; }
            set { ownersPostCode = value; }
        }
        public static string OwnersCountry
        {
            get { return ownersCountry; }
            set { ownersCountry = value; }
        }
        public static string Language
        {
            get { return language; }
            set { language = value; }
        }
        public static double ResultsViewPercentScale
        {
            get { return resultsViewPercentScale; }
            set { resultsViewPercentScale = value; }
        }
        public static double ResultsPrintPercentScale
        {
            get { return resultsPrintPercentScale; }
            set { resultsPrintPercentScale = value; }
        }
        public static string MachineSerial
        {
            get { return machineSerial; }
            set { machineSerial = value; }
        }
        public static bool GlobalGradingEnable
        {
            get { return globalGradingEnable; }
            set { globalGradingEnable = value; }
        }

        /// <summary>
        /// Returns true only when the header loads and matches the expected application and
        /// document names, and every key has been read. A header that fails to load returns false
        /// with no message. A mismatch shows an error dialog, and an exception shows its message.
        /// In all failing cases the fields keep their earlier values.
        /// </summary>
        public static bool LoadSettings(bool useCustomerPlan)
        {
            // The caller's culture is saved here and put back in the finally block, so the
            // temporary culture below never leaks out, even on an exception.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            bool readDone = false;

            try
            {
                SettingsFile configReader = new SettingsFile(HostInfo2.ConfigFilePath, FileAccessMode.Open);
                IConfigReader reader = configReader;
                ProfileRecord header = new ProfileRecord();

                if (header.Load(reader))
                {
                    // Values are parsed under the culture recorded in the file header. Numbers
                    // such as the percent scales are then read in the same format in which they
                    // were written.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(ProfileRecord.GetCultureName(header.CultureId));

                    if (header.Matches(StringTable.GetString(12531), StringTable.GetString(59102)))
                    {
                        OwnersName = reader.GetValue<string>("OwnersName", "");
                        OwnersTelNum = reader.GetValue<string>("OwnersTelNum", "");
                        OwnersFaxNum = reader.GetValue<string>("OwnersFaxNum", "");
                        OwnersEMail = reader.GetValue<string>("OwnersEMail", "");
                        OwnersAddNum = reader.GetValue<string>("OwnersAddNum", "");
                        OwnersStreet = reader.GetValue<string>("OwnersStreet", "");
                        OwnersTown = reader.GetValue<string>("OwnersTown", "");
                        OwnersPostCode = reader.GetValue<string>("OwnersPostCode", "");
                        OwnersCountry = reader.GetValue<string>("OwnersCountry", "");

                        // The second check covers a stored empty or null value, so Language is
                        // never left empty after a successful load.
                        Language = reader.GetValue<string>("Language", StringTable.GetString(42933));
                        if (string.IsNullOrEmpty(Language))
                            Language = StringTable.GetString(42933);

                        ResultsViewPercentScale = reader.GetValue<double>("ResultsViewPercentScale", 53.0);
                        ResultsPrintPercentScale = reader.GetValue<double>("ResultsPrintPercentScale", 84.0);

                        MachineSerial = reader.GetValue<string>("MachineSerial", "");
                        GlobalGradingEnable = reader.GetValue<bool>("GlobalGradingEnable", false);

                        // Each plan reads its own set of keys from the same file, so both are
                        // loaded whichever one becomes current.
                        manufacturerPlan.Load(configReader);
                        customerPlan.Load(configReader);
                        // When the flag is false, currentPlan is not touched; on a repeat call it
                        // keeps whatever it pointed to before.
                        if (useCustomerPlan)
                            currentPlan = customerPlan;

                        readDone = true;
                    }
                    else
                    {
                        DialogResult res = new ConfirmDialog(Converter2.Translate(StringTable.GetString(60661)),
                            Converter2.Translate(StringTable.GetString(34133)), null,
                            ConfirmDialog.DialogButtons.Ok, ConfirmDialog.Category.Error).ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult res = new ConfirmDialog(ex.Message, Converter2.Translate(StringTable.GetString(60698)), null,
                    ConfirmDialog.DialogButtons.Ok, ConfirmDialog.Category.Error).ShowDialog();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            return readDone;
        }

        /// <summary>
        /// Writes every setting back by recreating the file in Create mode. Settings not written
        /// here are not carried into the new file. Errors are shown in a dialog and not rethrown,
        /// so the caller cannot tell whether the save succeeded.
        /// </summary>
        public static void SaveSettings()
        {
            lock (LockObj)
            {
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // A fixed culture from the string table is used while saving, because the double
                // and bool ToString calls below follow the current culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(StringTable.GetString(38457));
                try
                {
                    // Retirar a possibilidade de ser Read Only
                    FileAttributes attribs = File.GetAttributes(HostInfo2.ConfigFilePath);
                    // The attributes are cleared so that a read-only file can be overwritten. The
                    // original attributes are kept in attribs for the restore step.
                    File.SetAttributes(HostInfo2.ConfigFilePath, FileAttributes.Normal);

                    SettingsFile configWriter = new SettingsFile(HostInfo2.ConfigFilePath, FileAccessMode.Create);
                    ISettingsWriter writer = configWriter;
                    writer.SetRootElement("SaveConfig");
                    writer.EncryptActive = false;

                    ProfileRecord header = new ProfileRecord();
                    header.ApplicationName = StringTable.GetString(12531);
                    header.DocumentType = StringTable.GetString(59102);
                    header.CultureName = StringTable.GetString(38727);

                    writer.SetValue("OwnersName", OwnersName);
                    writer.SetValue("OwnersTelNum", OwnersTelNum);
                    writer.SetValue("OwnersFaxNum", OwnersFaxNum);
                    writer.SetValue("OwnersEMail", OwnersEMail);
                    writer.SetValue("OwnersAddNum", OwnersAddNum);
                    writer.SetValue("OwnersStreet", OwnersStreet);
                    writer.SetValue("OwnersTown", OwnersTown);
                    writer.SetValue("OwnersPostCode", OwnersPostCode);
                    writer.SetValue("OwnersCountry", OwnersCountry);

                    writer.SetValue("Language", Language);

                    writer.SetValue("MachineSerial", MachineSerial);
                    // Booleans and doubles are stored as strings, which is why the culture switch
                    // above matters for the numeric values.
                    writer.SetValue("GlobalGradingEnable", GlobalGradingEnable.ToString());

                    writer.SetValue("ResultsViewPercentScale", ResultsViewPercentScale.ToString());
                    writer.SetValue("ResultsPrintPercentScale", ResultsPrintPercentScale.ToString());

                    // Both plans are always written, not only the current one, so switching
                    // profiles later finds the other plan's last values intact.
                    manufacturerPlan.Save(configWriter);
                    customerPlan.Save(configWriter);
                    // The header is added after the values but before writer.Save, so it is part
                    // of the same file write that LoadSettings checks first.
                    header.Save(writer);

                    writer.Save();

                    // Repor os atributos
                    File.SetAttributes(HostInfo2.ConfigFilePath, attribs | FileAttributes.ReadOnly | FileAttributes.Hidden);
                }
                catch (Exception ex)
                {
                    DialogResult res = new ConfirmDialog(ex.Message, Converter2.Translate(StringTable.GetString(60754)), null,
                        ConfirmDialog.DialogButtons.Ok, ConfirmDialog.Category.Error).ShowDialog();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        /// <summary>
        /// Bound to the exit notification in the static constructor; it only forwards to
        /// SaveSettings.
        /// </summary>
        private static void OnApplicationExit(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Each Last* property forwards to currentPlan. Under the customer plan, the boolean ones
        /// return resource flags and ignore assignments.
        /// </summary>
        public static string LastTestPlanName
        {
            get { return currentPlan.LastTestPlan; }
            set { currentPlan.LastTestPlan = value; }
        }
        public static int LastTPlanIndex
        {
            get { return currentPlan.TPlanIndex; }
            set { currentPlan.TPlanIndex = value; }
        }
        public static int LastManufIndex
        {
            get { return currentPlan.ManufIndex; }
            set { currentPlan.ManufIndex = value; }
        }
        public static int LastPrefixIndex
        {
            get { return currentPlan.PrefixIndex; }
            set { currentPlan.PrefixIndex = value; }
        }
        public static string LastTPlanPattern
        {
            get { return currentPlan.Pattern; }
            set { currentPlan.Pattern = value; }
        }
        public static string LastInjRef
        {
            get { return currentPlan.InjRef; }
            set { currentPlan.InjRef = value; }
        }
        public static bool LastIsManufacturer
        {
            get { return currentPlan.IsManufacturer; }
            set { currentPlan.IsManufacturer = value; }
        }
        public static bool LastIsCustomer
        {
            get { return currentPlan.IsCustomer; }
            set { currentPlan.IsCustomer = value; }
        }
        public static bool LastAbortOnFailure
        {
            get { return currentPlan.AbortOnFailure; }
            set { currentPlan.AbortOnFailure = value; }
        }
        public static bool LastAutoTest
        {
            get { return currentPlan.AutoTest; }
            set { currentPlan.AutoTest = value; }
        }
        public static bool LastEnduranceTest
        {
            get { return currentPlan.EnduranceTest; }
            set { currentPlan.EnduranceTest = value; }
        }
        public static bool LastAllowEndurance
        {
            get { return currentPlan.AllowEndurance; }
            set { currentPlan.AllowEndurance = value; }
        }
        public static bool LastFullReport
        {
            get { return currentPlan.FullReport; }
            set { currentPlan.FullReport = value; }
        }

        /// <summary>
        /// Read-only aliases over the settings above. For example, EvaluateOnChange reports
        /// LastAbortOnFailure, and FixedMode reports LastIsCustomer.
        /// </summary>
        public static string StationId => MachineSerial;
        public static bool AutoMode => LastAutoTest;
        public static bool EvaluateOnChange => LastAbortOnFailure;
        public static bool CommitOnChange => LastIsManufacturer;
        public static bool FixedMode => LastIsCustomer;
        public static bool DetailedMode => LastFullReport;
        public static bool ShowWarnings => GlobalGradingEnable;
        public static bool ExtendedMode => LastAllowEndurance;

        /// <summary>
        /// Defines the thirteen per-plan values as virtual properties. The static Last* properties
        /// can then work through one reference, while each subclass decides which values it stores
        /// and which it fixes.
        /// </summary>
        private abstract class TestPlanBase
        {
            protected TestPlanBase()
            {
            }

            public virtual int TPlanIndex { get; set; }
            public virtual int ManufIndex { get; set; }
            public virtual int PrefixIndex { get; set; }
            public virtual string Pattern { get; set; }
            public virtual string InjRef { get; set; }
            public virtual string LastTestPlan { get; set; }
            public virtual bool IsManufacturer { get; set; }
            public virtual bool IsCustomer { get; set; }
            public virtual bool AbortOnFailure { get; set; }
            public virtual bool AutoTest { get; set; }
            public virtual bool EnduranceTest { get; set; }
            public virtual bool AllowEndurance { get; set; }
            public virtual bool FullReport { get; set; }
        }

        /// <summary>
        /// Stores all thirteen values in its own auto-properties and reads and writes every one of
        /// them to the configuration file.
        /// </summary>
        private sealed class ManufacturerTestPlan : TestPlanBase
        {
            public ManufacturerTestPlan()
            {
            }

            public override int TPlanIndex { get; set; }
            public override int ManufIndex { get; set; }
            public override int PrefixIndex { get; set; }
            public override string Pattern { get; set; }
            public override string InjRef { get; set; }
            public override string LastTestPlan { get; set; }
            public override bool IsManufacturer { get; set; }
            public override bool IsCustomer { get; set; }
            public override bool AbortOnFailure { get; set; }
            public override bool AutoTest { get; set; }
            public override bool EnduranceTest { get; set; }
            public override bool AllowEndurance { get; set; }
            public override bool FullReport { get; set; }

            /// <summary>
            /// Each key has a default taken from ResourceLookup. Integer defaults are used as
            /// returned, and boolean defaults are true when the flag is non-zero. Keys read here
            /// must stay paired with the keys that Save writes.
            /// </summary>
            public void Load(SettingsFile configFile)
            {
                IConfigReader reader = configFile;
                LastTestPlan = reader.GetValue<string>(StringTable.GetString(80272), "");
                TPlanIndex = reader.GetValue<int>(StringTable.GetString(80297), ResourceLookup.GetFlag(89508));
                ManufIndex = reader.GetValue<int>(StringTable.GetString(80324), ResourceLookup.GetFlag(89512));
                PrefixIndex = reader.GetValue<int>(StringTable.GetString(80345), ResourceLookup.GetFlag(89516));
                Pattern = reader.GetValue<string>(StringTable.GetString(80368), "");
                InjRef = reader.GetValue<string>(StringTable.GetString(80383), "");
                IsManufacturer = reader.GetValue<bool>(StringTable.GetString(80396), ResourceLookup.GetFlag(89520) != 0);
                IsCustomer = reader.GetValue<bool>(StringTable.GetString(80425), ResourceLookup.GetFlag(89524) != 0);
                AbortOnFailure = reader.GetValue<bool>(StringTable.GetString(80446), ResourceLookup.GetFlag(89528) != 0);
                FullReport = reader.GetValue<bool>(StringTable.GetString(80475), ResourceLookup.GetFlag(89532) != 0);
                AllowEndurance = reader.GetValue<bool>(StringTable.GetString(80492), ResourceLookup.GetFlag(89536) != 0);
                EnduranceTest = reader.GetValue<bool>(StringTable.GetString(80519), ResourceLookup.GetFlag(89540) != 0);
                AutoTest = reader.GetValue<bool>(StringTable.GetString(80548), ResourceLookup.GetFlag(89544) != 0);
            }

            /// <summary>
            /// Uses the same key IDs as Load, one for one. Integers and booleans are written
            /// through ToString, so they follow the culture set by SaveSettings.
            /// </summary>
            public void Save(SettingsFile configFile)
            {
                ISettingsWriter writer = configFile;
                writer.SetValue(StringTable.GetString(80272), LastTestPlan);
                writer.SetValue(StringTable.GetString(80297), TPlanIndex.ToString());
                writer.SetValue(StringTable.GetString(80324), ManufIndex.ToString());
                writer.SetValue(StringTable.GetString(80345), PrefixIndex.ToString());
                writer.SetValue(StringTable.GetString(80368), Pattern);
                writer.SetValue(StringTable.GetString(80383), InjRef);
                writer.SetValue(StringTable.GetString(80396), IsManufacturer.ToString());
                writer.SetValue(StringTable.GetString(80425), IsCustomer.ToString());
                writer.SetValue(StringTable.GetString(80446), AbortOnFailure.ToString());
                writer.SetValue(StringTable.GetString(80475), FullReport.ToString());
                writer.SetValue(StringTable.GetString(80492), AllowEndurance.ToString());
                writer.SetValue(StringTable.GetString(80519), EnduranceTest.ToString());
                writer.SetValue(StringTable.GetString(80548), AutoTest.ToString());
            }
        }

        /// <summary>
        /// Stores only the six index, pattern, reference and plan-name values. The seven boolean
        /// options always come from resource flags, so customer settings cannot change them.
        /// </summary>
        private sealed class CustomerTestPlan : TestPlanBase
        {
            public CustomerTestPlan()
            {
            }

            public override int TPlanIndex { get; set; }
            public override int ManufIndex { get; set; }
            public override int PrefixIndex { get; set; }
            public override string Pattern { get; set; }
            public override string InjRef { get; set; }
            public override string LastTestPlan { get; set; }

            /// <summary>
            /// The setter discards the value; every read returns the resource flag, whatever was
            /// assigned.
            /// </summary>
            public override bool IsManufacturer
            {
                get { return ResourceLookup.GetFlag(89548) != 0; }
                set { }
            }
            public override bool IsCustomer
            {
                get { return ResourceLookup.GetFlag(89552) != 0; }
                set { }
            }
            public override bool AbortOnFailure
            {
                get { return ResourceLookup.GetFlag(89556) != 0; }
                set { }
            }
            public override bool AutoTest
            {
                get { return ResourceLookup.GetFlag(89560) != 0; }
                set { }
            }
            public override bool EnduranceTest
            {
                get { return ResourceLookup.GetFlag(89564) != 0; }
                set { }
            }
            public override bool AllowEndurance
            {
                get { return ResourceLookup.GetFlag(89568) != 0; }
                set { }
            }
            public override bool FullReport
            {
                get { return ResourceLookup.GetFlag(89572) != 0; }
                set { }
            }

            /// <summary>
            /// Reads only the six stored values. Its key IDs differ from the manufacturer plan's,
            /// so both plans can share one file without overwriting each other.
            /// </summary>
            public void Load(SettingsFile configFile)
            {
                IConfigReader reader = configFile;
                LastTestPlan = reader.GetValue<string>(StringTable.GetString(80569), "");
                TPlanIndex = reader.GetValue<int>(StringTable.GetString(80602), ResourceLookup.GetFlag(89576));
                ManufIndex = reader.GetValue<int>(StringTable.GetString(80631), ResourceLookup.GetFlag(89580));
                PrefixIndex = reader.GetValue<int>(StringTable.GetString(80660), ResourceLookup.GetFlag(89584));
                Pattern = reader.GetValue<string>(StringTable.GetString(80691), "");
                InjRef = reader.GetValue<string>(StringTable.GetString(80714), "");
            }

            /// <summary>
            /// Writes the same six keys that Load reads. The fixed boolean options are not saved
            /// because they are never taken from the file.
            /// </summary>
            public void Save(SettingsFile configFile)
            {
                ISettingsWriter writer = configFile;
                writer.SetValue(StringTable.GetString(80569), LastTestPlan);
                writer.SetValue(StringTable.GetString(80602), TPlanIndex.ToString());
                writer.SetValue(StringTable.GetString(80631), ManufIndex.ToString());
                writer.SetValue(StringTable.GetString(80660), PrefixIndex.ToString());
                writer.SetValue(StringTable.GetString(80691), Pattern);
                writer.SetValue(StringTable.GetString(80714), InjRef);
            }
        }
    }
    #endregion
}
