/*
 * Connects a test step to an external native calculation library and adds reporting helpers around
 * it. Two entry points in the native DLL each take a structure by reference plus a text buffer. A
 * static table of charge groups is built once and handed to a registration helper on every
 * construction. Static helpers average the valid charge amounts, append a timestamped line to a
 * log file, and export a request's header values and four parallel rows to a report file with a
 * fresh name. Instance state is set up in the constructor, and configuration entries pair a name
 * from the string table with a looked-up default.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public sealed partial class CalcBridge : TestStep
    {
        /// <summary>
        /// Per-instance session state, created fresh in the constructor.
        /// </summary>
        private SessionState3 session3;
        private static string labelA;
        private static string labelB;
        private static string labelC;
        private static string labelD;
        private static string labelE;
        private static string labelF;
        private static string labelG;
        private static string labelH;
        private static string labelI;
        private static string labelJ;
        private static string labelK;
        private static string labelL;
        private static string labelM;
        private static string labelN;
        private static string labelO;
        private static string labelP;
        public Cell2[,] Grid;
        public Cell2[] Cells;
        /// <summary>
        /// Filled in the constructor with three string-table entries, at indices taken from
        /// resource lookup.
        /// </summary>
        public string[] Labels;
        private Channel channel;
        /// <summary>
        /// Its initial capacity comes from resource lookup, so it is allocated at that size before
        /// any text is appended.
        /// </summary>
        private StringBuilder logBuilder;
        private NamedValue<bool> flagOption;
        private ValueHolder<string> nameValue;
        private ValueHolder<string> bodySlot;
        private DocState quote;
        private bool isPendingSave;
        private Label2 baseAmount;

        /// <summary>
        /// Static and built once when the type initialises, so every instance and every
        /// RegisterItems call shares this same dictionary of charge lists keyed by int.
        /// </summary>
        private static Dictionary<int, List<PageSource.Charge>> chargeGroups = InstanceHolder044.Invoke();
        /// <summary>
        /// Each configuration entry pairs a name from the string table with a default, and both are
        /// resolved during type initialisation.
        /// </summary>
        private static NamedValue<int> minCount = new NamedValue<int>(StringTable.GetString(68909), ResourceLookup.GetFlag(73664));
        private static NamedValue<int> maxCount = new NamedValue<int>(StringTable.GetString(68940), ResourceLookup.GetFlag(73668));
        private static NamedValue<int> defaultCount = new NamedValue<int>(StringTable.GetString(68973), ResourceLookup.GetFlag(73672));
        /// <summary>
        /// These Label2 defaults combine a numeric value with a token kind, both read from resource
        /// lookup.
        /// </summary>
        private static NamedValue<Label2> minAmount = new NamedValue<Label2>(StringTable.GetString(69008), new Label2(ResourceLookup.GetValue(73676), (Label2.TokenKind) ResourceLookup.GetFlag(73684)));
        private static NamedValue<Label2> anchorCell = new NamedValue<Label2>(StringTable.GetString(69043), new Label2(ResourceLookup.GetValue(73688), (Label2.TokenKind) ResourceLookup.GetFlag(73696)));
        private static NamedValue<string> defaultLabel = new NamedValue<string>(StringTable.GetString(69072), StringTable.GetString(68339));
        private static NamedValue<int> pageIndexCell = new NamedValue<int>(StringTable.GetString(69093), ResourceLookup.GetFlag(73700));
        private static NamedValue<double> lowRate = new NamedValue<double>(StringTable.GetString(69122), ResourceLookup.GetValue(73704));
        private static NamedValue<double> midRate = new NamedValue<double>(StringTable.GetString(69143), ResourceLookup.GetValue(73712));
        private static NamedValue<double> highRate = new NamedValue<double>(StringTable.GetString(69164), ResourceLookup.GetValue(73720));
        private static NamedValue<double> lowLimit = new NamedValue<double>(StringTable.GetString(69185), ResourceLookup.GetValue(73728));
        private static NamedValue<double> highLimit = new NamedValue<double>(StringTable.GetString(69206), ResourceLookup.GetValue(73736));
        private static NamedValue<double> baseFee = new NamedValue<double>(StringTable.GetString(69223), ResourceLookup.GetValue(73744));
        private static NamedValue<double> taxRate = new NamedValue<double>(StringTable.GetString(69248), ResourceLookup.GetValue(73752));

        /// <summary>
        /// ANSI marshalling applies, and the structure goes by ref so the native side can write
        /// results back into it. A StringBuilder passed to native code can only take as many
        /// characters as its capacity, so callers must size it beforehand.
        /// </summary>
        [DllImport("DELPHI_C3I_DLL.dll", CharSet=CharSet.Ansi, EntryPoint="DDAC2ICalcPh2")]
        public static extern int DDAC2ICalcPh2(ref Request p0, StringBuilder p1);
        [DllImport("DELPHI_C3I_DLL.dll", CharSet=CharSet.Ansi, EntryPoint="C3IDDAC3ICalcPh3")]
        public static extern int C3IDDAC3ICalcPh3(ref ErrorDetails p0, StringBuilder p1);

        /// <summary>
        /// Sets up the labels, log buffer, option holders and amounts from resource lookups, then
        /// registers the shared charge table.
        /// </summary>
        public CalcBridge()
        {
            string[] strArray1 = new string[ResourceLookup.GetFlag(73616)];
            strArray1[ResourceLookup.GetFlag(73620)] = StringTable.GetString(68808);
            strArray1[ResourceLookup.GetFlag(73624)] = StringTable.GetString(68815);
            strArray1[ResourceLookup.GetFlag(73628)] = StringTable.GetString(68332);
            this.Labels = strArray1;
            this.logBuilder = new StringBuilder(ResourceLookup.GetFlag(73632));
            this.flagOption = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(73636) != 0);
            this.nameValue = new ValueHolder<string>(StringTable.GetString(68851));
            this.bodySlot = new ValueHolder<string>(StringTable.GetString(68880));
            this.baseAmount = new Label2(ResourceLookup.GetValue(73640), (Label2.TokenKind) ResourceLookup.GetFlag(73648));
            this.nameValue = new ValueHolder<string>(StringTable.GetString(68851));
            this.bodySlot = new ValueHolder<string>(StringTable.GetString(68880));
            this.Threshold = new Label2(ResourceLookup.GetValue(73652), (Label2.TokenKind) ResourceLookup.GetFlag(73660));
            this.session3 = new SessionState3();
            // Runs on every construction, so the shared static table is passed to the registration
            // helper once per instance.
            RegisterItems();
        }

        /// <summary>
        /// Works on the static table rather than instance state, so it can be called without an
        /// instance.
        /// </summary>
        public static void RegisterItems()
        {
            SingletonHolder032.Execute(chargeGroups);
        }

        /// <summary>
        /// Returns an average rather than a sum. It adds the Amount of each charge whose Valid flag
        /// is true and counts those charges. If the count exceeds a looked-up threshold, it divides
        /// the total by the count; otherwise it returns the preset dvalue. For example, valid
        /// amounts 10 and 20, counted by steps of one, give 30 / 2 = 15.
        /// </summary>
        public static Label2 SumAmounts(Dictionary<int, List<PageSource.Charge>> tempCommErrCount)
        {
            int num = ResourceLookup.GetFlag(70780);
            Label2 dvalue = new Label2(ResourceLookup.GetValue(70796), (Label2.TokenKind) ResourceLookup.GetFlag(70804));
            Label2 str = new Label2(ResourceLookup.GetValue(70784), (Label2.TokenKind) ResourceLookup.GetFlag(70792));
            // The keys are walked as integers up to and including a count derived from the
            // dictionary. The check below skips any integer the helper rejects, so gaps in the key
            // range are harmless.
            for (int i = ResourceLookup.GetFlag(70808); i <= CountReader.Invoke(SingletonHolder0872.Execute(tempCommErrCount)); i += ResourceLookup.GetFlag(70824))
            {
                if (Holder044.Execute(tempCommErrCount, i))
                {
                    List<PageSource.Charge> list = StaticHolder35.Invoke();
                    list = SingletonHolder025.Execute(tempCommErrCount, i);
                    for (int j = ResourceLookup.GetFlag(70812); j < Holder046.Execute(list); j += ResourceLookup.GetFlag(70820))
                    {
                        // Only entries whose Valid flag is true add to the total and the count;
                        // invalid charges are ignored entirely.
                        if (ItemReader.Execute(list, j).Valid.Value)
                        {
                            str = Label2.Add(str, ItemReader.Execute(list, j).Amount.Value);
                            num += ResourceLookup.GetFlag(70816);
                        }
                    }
                }
            }
            // Because of this guard, empty input or input with no valid charges never reaches the
            // division.
            if (num > ResourceLookup.GetFlag(70828))
            {
                dvalue = Label2.Divide(str, (double) num);
            }
            return dvalue;
        }

        /// <summary>
        /// Appends one line that combines two formatted stamps of the current time with the given
        /// file name. The target file lives in the data directory, and its name includes the first
        /// stamp.
        /// </summary>
        public static void WriteLogLine(string sFilename)
        {
            StreamWriter writer = null;
            DateTime time = InstanceHolder0612.Invoke();
            string str = Holder0102.Invoke(ref time, StringTable.GetString(7881));
            // The clock is read a second time, so the two stamps may come from slightly different
            // instants.
            time = InstanceHolder0612.Invoke();
            string str2 = Holder0102.Invoke(ref time, StringTable.GetString(7898));
            // The boolean second argument comes from resource lookup. The writer is passed to a
            // final helper after the single write.
            writer = WriterOpener.Invoke(Formatter.Invoke(Holder1302.Invoke(HostInfo2.DataDirectory, StringTable.GetString(65317), str), StringTable.GetString(67337)), ResourceLookup.GetFlag(70832) != 0);
            string[] parts = new string[ResourceLookup.GetFlag(70836)];
            parts[ResourceLookup.GetFlag(70840)] = str;
            parts[ResourceLookup.GetFlag(70844)] = StringTable.GetString(7933);
            parts[ResourceLookup.GetFlag(70848)] = str2;
            parts[ResourceLookup.GetFlag(70852)] = StringTable.GetString(7936);
            parts[ResourceLookup.GetFlag(70856)] = sFilename;
            Holder0822.Execute(writer, ArgumentList.Invoke(parts));
            SingletonHolder040.Execute(writer);
        }

        /// <summary>
        /// Writes a request to a new report file in the data directory: a timestamp line, a header,
        /// the row, column and index counts, the scale and offset, one line per index of the four
        /// row arrays, and a closing line.
        /// </summary>
        public static void ExportReport(Request tempResult)
        {
            EventWriter writer = null;
            DateTime time = InstanceHolder0612.Invoke();
            string str = Holder0102.Invoke(ref time, StringTable.GetString(7881));
            time = InstanceHolder0612.Invoke();
            string str2 = Holder0102.Invoke(ref time, StringTable.GetString(7898));
            int index = ResourceLookup.GetFlag(70860);
            string[] parts = new string[ResourceLookup.GetFlag(70864)];
            parts[ResourceLookup.GetFlag(70868)] = HostInfo2.DataDirectory;
            parts[ResourceLookup.GetFlag(70872)] = StringTable.GetString(65317);
            parts[ResourceLookup.GetFlag(70876)] = str;
            parts[ResourceLookup.GetFlag(70880)] = StringTable.GetString(7933);
            parts[ResourceLookup.GetFlag(70884)] = str2;
            string str4 = ArgumentList.Invoke(parts);
            string str3 = str4;
            // Probes for an existing file until an unused name is found, so an earlier report is
            // never overwritten.
            while (true)
            {
                if (!SingletonHolder0892.Invoke(Formatter.Invoke(str3, StringTable.GetString(65326))))
                {
                    break;
                }
                // Each retry is built from the fixed base name str4, not from the last attempt.
                // The candidates are therefore base, then base plus separator plus index, then
                // base plus separator plus the next index, never a growing chain.
                str3 = Holder1302.Invoke(str4, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref index));
                index += ResourceLookup.GetFlag(70888);
            }
            writer = new EventWriter(Formatter.Invoke(str3, StringTable.GetString(65326)), (FileAccessMode) ResourceLookup.GetFlag(70892));
            writer.WriteLine(Holder0082.Invoke(str, StringTable.GetString(7933), str2, StringTable.GetString(65354)));
            writer.WriteLine(StringTable.GetString(67346));
            writer.WriteLine(InstanceHolder110.Invoke(StringTable.GetString(67492), InstanceHolder0332.Invoke(ref tempResult.Rows), InstanceHolder0332.Invoke(ref tempResult.Columns), InstanceHolder0332.Invoke(ref tempResult.Index)));
            writer.WriteLine(SingletonHolder111.Invoke(StringTable.GetString(67557), Holder1392.Invoke(ref tempResult.Scale), Holder1392.Invoke(ref tempResult.Offset)));
            // Row0 to Row3 are read in parallel at each index. If any of them is shorter than the
            // loop bound, the indexing throws.
            for (int i = ResourceLookup.GetFlag(70896); i < ResourceLookup.GetFlag(70928); i += ResourceLookup.GetFlag(70924))
            {
                EventWriter str5 = writer;
                string format = StringTable.GetString(67610);
                object[] args = new object[ResourceLookup.GetFlag(70900)];
                args[ResourceLookup.GetFlag(70904)] = tempResult.Row0[i];
                args[ResourceLookup.GetFlag(70908)] = tempResult.Row1[i];
                args[ResourceLookup.GetFlag(70912)] = tempResult.Row2[i];
                args[ResourceLookup.GetFlag(70916)] = tempResult.Row3[i];
                // The index itself is the last format argument, so each line records which
                // position it came from.
                args[ResourceLookup.GetFlag(70920)] = i;
                str5.WriteLine(SingletonHolder100.Invoke(format, args));
            }
            writer.WriteLine(StringTable.GetString(66330));
            writer.Close();
        }

        /// <summary>
        /// A fixed display label read from the string table.
        /// </summary>
        public sealed override string Label
        {
            get
            {
                return StringTable.GetString(19718);
            }
        }

        /// <summary>
        /// A plain accessor for the channel field.
        /// </summary>
        public Channel ActiveChannel
        {
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }
    }
}
