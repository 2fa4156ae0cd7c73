/*
 * Writes short diagnostic entries to new files under HostInfo2.DataFolder, and exposes three
 * properties backed by value holders. Each logging method first takes two strings from the current
 * time and joins them with the folder and fixed pieces into a base name. It then retries with a
 * numbered variant of that name until the check on name plus suffix returns false. Then it opens
 * an EventWriter on that name, writes a header, a body and a closing line, and closes it. The
 * three methods share no state.
 */
using System;
using System.Linq;
using System.Text;

namespace App
{
	public sealed partial class CalcBridge : TestStep
	{
		
		/// <summary>
		/// Reads and writes go straight through to minCount.Value, so this property holds no copy
		/// of its own.
		/// </summary>
		public int MinCount {
			get { return minCount.Value; }
			set { minCount.Value = value; }
		}
		
		/// <summary>
		/// Forwards to nameValue.Value.
		/// </summary>
		public string Name {
			get { return nameValue.Value; }
			set { nameValue.Value = value; }
		}
		
		/// <summary>
		/// Forwards to bodySlot.Value.
		/// </summary>
		public string Body {
			get { return bodySlot.Value; }
			set { bodySlot.Value = value; }
		}
		
		/// <summary>
		/// Writes one entry holding the number d and the text e.
		/// </summary>
		public static void LogMessage(int d, string e) {
			// The time source is read once here and again before g, so f and g each come from
			// their own read.
			System.DateTime now = InstanceHolder0612.Invoke();
			string f = Holder0102.Invoke(ref now, StringTable.GetString(7881));
			now = InstanceHolder0612.Invoke();
			string g = Holder0102.Invoke(ref now, StringTable.GetString(7898));
			// Start of the counter that numbers retry names.
			int index = ResourceLookup.GetFlag(70932);
			string[] q = new string[ResourceLookup.GetFlag(70936)];
			q[ResourceLookup.GetFlag(70940)] = HostInfo2.DataFolder;
			q[ResourceLookup.GetFlag(70944)] = StringTable.GetString(66530);
			q[ResourceLookup.GetFlag(70948)] = f;
			q[ResourceLookup.GetFlag(70952)] = StringTable.GetString(7933);
			q[ResourceLookup.GetFlag(70956)] = g;
			// i is the base name built from the five pieces in q; j is the name actually tried.
			string i = ArgumentList.Invoke(q);
			string j = i;
			// Each retry rebuilds j from the base i plus a separator and the current counter, so
			// numbers never pile up on one another. If the first check is already false, the
			// unnumbered base name is used and the counter is not touched.
			while (SingletonHolder0892.Invoke(Formatter.Invoke(j, StringTable.GetString(65326))))
			{
				j = Holder1302.Invoke(i, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref index));
				index += ResourceLookup.GetFlag(70960);
			}

			// The same suffix used in the loop check is added here, so the file opened is the name
			// that last failed the check.
			EventWriter ad = new EventWriter(Formatter.Invoke(j, StringTable.GetString(65326)), (FileAccessMode)ResourceLookup.GetFlag(70964));
			// The header repeats both time strings, f and g, joined by the same separator used in
			// the file name.
			ad.WriteLine(Holder0082.Invoke(f, StringTable.GetString(7933), g, StringTable.GetString(65354)));
			ad.WriteLine(StringTable.GetString(67717));
			ad.WriteLine(Holder0652.Invoke(StringTable.GetString(66691), d));
			ad.WriteLine(Holder0652.Invoke(StringTable.GetString(66722), e));
			ad.WriteLine(StringTable.GetString(66330));
			// Closing the writer is the last step.
			ad.Close();
		}
		
		/// <summary>
		/// Writes the statistics and weight cells held in d. The naming steps match LogMessage, but
		/// the second name piece comes from a different table entry.
		/// </summary>
		public static void LogRecord(CalcBridge.ErrorDetails d) {
			EventWriter e = null;
			System.DateTime now = InstanceHolder0612.Invoke();
			string f = Holder0102.Invoke(ref now, StringTable.GetString(7881));
			now = InstanceHolder0612.Invoke();
			string g = Holder0102.Invoke(ref now, StringTable.GetString(7898));
			int index = ResourceLookup.GetFlag(70968);
			string[] r = new string[ResourceLookup.GetFlag(70972)];
			r[ResourceLookup.GetFlag(70976)] = HostInfo2.DataFolder;
			r[ResourceLookup.GetFlag(70980)] = StringTable.GetString(65317);
			r[ResourceLookup.GetFlag(70984)] = f;
			r[ResourceLookup.GetFlag(70988)] = StringTable.GetString(7933);
			r[ResourceLookup.GetFlag(70992)] = g;
			string i = ArgumentList.Invoke(r);
			string j = i;
			while (SingletonHolder0892.Invoke(Formatter.Invoke(j, StringTable.GetString(65326))))
			{
				j = Holder1302.Invoke(i, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref index));
				index += ResourceLookup.GetFlag(70996);
			}
			
			e = new EventWriter(Formatter.Invoke(j, StringTable.GetString(65326)), (FileAccessMode)ResourceLookup.GetFlag(71000));
			e.WriteLine(Holder0082.Invoke(f, StringTable.GetString(7933), g, StringTable.GetString(65354)));
			e.WriteLine(StringTable.GetString(67867));
			// Index, Kurtosis and Minimum share one line. Each is passed by ref into its
			// formatter.
			e.WriteLine(InstanceHolder110.Invoke(StringTable.GetString(68013), InstanceHolder0332.Invoke(ref d.Index), Holder1392.Invoke(ref d.Kurtosis), Holder1392.Invoke(ref d.Minimum)));
			// Maximum, Mean, Variance and Skewness fill a four-slot array written as a single
			// line.
			object[] stats = new object[ResourceLookup.GetFlag(71004)];
			stats[ResourceLookup.GetFlag(71008)] = Holder1392.Invoke(ref d.Maximum);
			stats[ResourceLookup.GetFlag(71012)] = Holder1392.Invoke(ref d.Mean);
			stats[ResourceLookup.GetFlag(71016)] = Holder1392.Invoke(ref d.Variance);
			stats[ResourceLookup.GetFlag(71020)] = Holder1392.Invoke(ref d.Skewness);
			e.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(68070), stats));
			// The weights are written as three lines of cells: this line has two cells, and each
			// of the next two has four. Every cell is chosen by a pair of looked-up indices.
			e.WriteLine(SingletonHolder111.Invoke(StringTable.GetString(66739), Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71024), ResourceLookup.GetFlag(71028)), Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71032), ResourceLookup.GetFlag(71036))));
			object[] firstRow = new object[ResourceLookup.GetFlag(71040)];
			firstRow[ResourceLookup.GetFlag(71044)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71048), ResourceLookup.GetFlag(71052));
			firstRow[ResourceLookup.GetFlag(71056)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71060), ResourceLookup.GetFlag(71064));
			firstRow[ResourceLookup.GetFlag(71068)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71072), ResourceLookup.GetFlag(71076));
			firstRow[ResourceLookup.GetFlag(71080)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71084), ResourceLookup.GetFlag(71088));
			e.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66784), firstRow));
			object[] secondRow = new object[ResourceLookup.GetFlag(71092)];
			secondRow[ResourceLookup.GetFlag(71096)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71100), ResourceLookup.GetFlag(71104));
			secondRow[ResourceLookup.GetFlag(71108)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71112), ResourceLookup.GetFlag(71116));
			secondRow[ResourceLookup.GetFlag(71120)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71124), ResourceLookup.GetFlag(71128));
			secondRow[ResourceLookup.GetFlag(71132)] = Holder0112.Invoke(d.Weights, ResourceLookup.GetFlag(71136), ResourceLookup.GetFlag(71140));
			e.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66877), secondRow));
			// The same closing line as the other methods.
			e.WriteLine(StringTable.GetString(66330));
			e.Close();
		}
		
		/// <summary>
		/// Combines the LogMessage header and name lines (d and e) with the three weight lines from
		/// LogRecord, read from f. Its file names use the same pieces as LogMessage, so both
		/// methods draw numbered names from one shared sequence.
		/// </summary>
		public static void LogMatrix(int d, string e, double[,] f) {
			EventWriter g = null;
			System.DateTime now = InstanceHolder0612.Invoke();
			string h = Holder0102.Invoke(ref now, StringTable.GetString(7881));
			now = InstanceHolder0612.Invoke();
			string i = Holder0102.Invoke(ref now, StringTable.GetString(7898));
			int index = ResourceLookup.GetFlag(71144);
			string[] r = new string[ResourceLookup.GetFlag(71148)];
			r[ResourceLookup.GetFlag(71152)] = HostInfo2.DataFolder;
			r[ResourceLookup.GetFlag(71156)] = StringTable.GetString(66530);
			r[ResourceLookup.GetFlag(71160)] = h;
			r[ResourceLookup.GetFlag(71164)] = StringTable.GetString(7933);
			r[ResourceLookup.GetFlag(71168)] = i;
			string k = ArgumentList.Invoke(r);
			string l = k;
			// The same retry loop as above, with its own counter start and step.
			while (SingletonHolder0892.Invoke(Formatter.Invoke(l, StringTable.GetString(65326))))
			{
				l = Holder1302.Invoke(k, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref index));
				index += ResourceLookup.GetFlag(71172);
			}

			g = new EventWriter(Formatter.Invoke(l, StringTable.GetString(65326)), (FileAccessMode)ResourceLookup.GetFlag(71176));
			g.WriteLine(Holder0082.Invoke(h, StringTable.GetString(7933), i, StringTable.GetString(65354)));
			g.WriteLine(StringTable.GetString(68175));
			g.WriteLine(Holder0652.Invoke(StringTable.GetString(66691), d));
			g.WriteLine(Holder0652.Invoke(StringTable.GetString(66722), e));
			// The cell pairs come from their own lookups, so they need not match the ones in
			// LogRecord.
			g.WriteLine(SingletonHolder111.Invoke(StringTable.GetString(66739), Holder0112.Invoke(f, ResourceLookup.GetFlag(71180), ResourceLookup.GetFlag(71184)), Holder0112.Invoke(f, ResourceLookup.GetFlag(71188), ResourceLookup.GetFlag(71192))));
			object[] firstRow = new object[ResourceLookup.GetFlag(71196)];
			firstRow[ResourceLookup.GetFlag(71200)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71204), ResourceLookup.GetFlag(71208));
			firstRow[ResourceLookup.GetFlag(71212)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71216), ResourceLookup.GetFlag(71220));
			firstRow[ResourceLookup.GetFlag(71224)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71228), ResourceLookup.GetFlag(71232));
			firstRow[ResourceLookup.GetFlag(71236)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71240), ResourceLookup.GetFlag(71244));
			g.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66784), firstRow));
			object[] secondRow = new object[ResourceLookup.GetFlag(71248)];
			secondRow[ResourceLookup.GetFlag(71252)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71256), ResourceLookup.GetFlag(71260));
			secondRow[ResourceLookup.GetFlag(71264)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71268), ResourceLookup.GetFlag(71272));
			secondRow[ResourceLookup.GetFlag(71276)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71280), ResourceLookup.GetFlag(71284));
			secondRow[ResourceLookup.GetFlag(71288)] = Holder0112.Invoke(f, ResourceLookup.GetFlag(71292), ResourceLookup.GetFlag(71296));
			g.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66877), secondRow));
			g.WriteLine(StringTable.GetString(66330));
			// Closing the writer ends the entry.
			g.Close();
		}
	}
}
