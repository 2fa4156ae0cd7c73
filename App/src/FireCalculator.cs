/*
 * Builds a parameter block from a bridge object and a dictionary of per-step charge lists, passes
 * it to a native calculation, and logs both the inputs and the outcome to files. RunCalculation
 * fills a table, an expected-value copy and a tolerance table, takes a snapshot, writes the input
 * log and calls CalcPhase3. A nonzero code leads to RecoverCalculation, then a tolerance check of
 * the table against the expected values, then CalcPhase3Retry if the code is still nonzero. All
 * calls share one static input log, which stays open between writes until a call asks for it to be
 * closed. Separate grid helpers keep a per-instance cell grid, whose row and column are chosen
 * from an orientation and gridVariant.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
namespace App
{
	internal sealed partial class FireCalculator
	{
		/// <summary>
		/// Argument block passed by reference to the native routines. Its fields are marshalled in
		/// declaration order, so reordering or inserting fields changes what the native side reads.
		/// </summary>
		public struct CalcParameters
		{
			/// <summary>
			/// Copied from bridge.CalcMode in RunCalculation.
			/// </summary>
			public int Mode;

			/// <summary>
			/// RunCalculation stores bridge.Total minus bridge.Reference here, each converted with
			/// ToUnit, rather than a value read directly from the bridge.
			/// </summary>
			public double Latitude;

			public double Longitude;

			public double Altitude;

			/// <summary>
			/// Bridge time minus a constant from ResourceLookup; for example, a time of 100.0 with
			/// a constant of 40.0 gives 60.0.
			/// </summary>
			public double TimeOffset;

			public double Speed;

			/// <summary>
			/// WindX, WindY and Pressure each come from the Demand of one element of a particular
			/// step's list. Each stays at its default of zero when that step is not processed.
			/// </summary>
			public double WindX;

			public double WindY;

			public double Pressure;

			/// <summary>
			/// Marshalled as an inline block of 16 doubles, so the array created for it in
			/// RunCalculation is tied to that size on the native side.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public double[,] Table;
		}

		/// <summary>
		/// One entry of the cells grid; InitializeCells resets every field except Weight.
		/// </summary>
		private struct GridCell
		{
			public CalcBridge.CellState Terrain;

			public int Level;

			public int Zone;

			public int Class;

			public int Code;

			public double Range;

			public double Bearing;

			public double Height;

			public double Weight;
		}

		/// <summary>
		/// Row and column pair, returned by GetGridIndex and filled by FindFirstCell.
		/// </summary>
		private struct GridIndex
		{
			public int Row;

			public int Column;
		}

		/// <summary>
		/// Per-instance grid indexed [row, column]. The loop bounds in InitializeCells and
		/// FindFirstCell come from ResourceLookup, so they must fit this array's dimensions.
		/// </summary>
		private FireCalculator.GridCell[,] cells;

		/// <summary>
		/// Decides which alternate row and column GetGridIndex returns for several orientations.
		/// </summary>
		private int gridVariant;

		/// <summary>
		/// Shared by all instances and calls. It is created on the first WriteInputLog, reused for
		/// later blocks, and set back to null only after a write that closes it.
		/// </summary>
		private static EventWriter inputLog;

		/// <summary>
		/// Native calculation: it reads the parameter block by reference and writes text into
		/// message. RunCalculation treats a zero return as success.
		/// </summary>
		[DllImport("DELPHI_C4I_DLL.dll", EntryPoint = "C4IDDAC4ICalcPh3")]
		public static extern int CalcPhase3(ref FireCalculator.CalcParameters parameters, StringBuilder message);

		/// <summary>
		/// Second native entry point. It is called only when the code is still nonzero after
		/// recovery, and it takes the code by reference along with a separate result block.
		/// </summary>
		[DllImport("DELPHI_C4I_DLL.dll", EntryPoint = "C4IDDAC4ICalcPh3Retry")]
		public static extern int CalcPhase3Retry(ref FireCalculator.CalcParameters parameters, ref int code, StringBuilder message, ref FireCalculator.CalcParameters result);

		/// <summary>
		/// Picks between two flags. Orientation zero, or an orientation whose difference from a
		/// base value is 0 or 18 through 34, yields the flag read at the end; any other orientation
		/// keeps the first flag. For example, with a base of 10, orientation 30 gives a difference
		/// of 20 and takes the later flag, while 15 gives 5 and keeps the first.
		/// </summary>
		private bool IsCodedOrientation(CalcBridge.Orientation orientation)
		{
			bool result = ResourceLookup.GetFlag(69468) != 0;
			// Zero skips the range test and goes straight to the later flag.
			if ((int)orientation != 0)
			{
				switch ((int)orientation - ResourceLookup.GetFlag(69472))
				{
					case 0:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 31:
					case 32:
					case 33:
					case 34:
						// Matching differences leave the switch and reach the later flag below.
						break;
					default:
						return result;
				}
			}
			result = (ResourceLookup.GetFlag(69476) != 0);
			return result;
		}

		/// <summary>
		/// Sets every cell the loops visit to the same default terrain, level, zone, code, class,
		/// range, bearing and height. Bounds and step sizes come from ResourceLookup, and Weight is
		/// left unchanged.
		/// </summary>
		private void InitializeCells()
		{
			for (int row = ResourceLookup.GetFlag(69480); row < ResourceLookup.GetFlag(69544); row += ResourceLookup.GetFlag(69540))
			{
				for (int column = ResourceLookup.GetFlag(69484); column < ResourceLookup.GetFlag(69536); column += ResourceLookup.GetFlag(69532))
				{
					this.cells[row, column].Terrain = (CalcBridge.CellState)ResourceLookup.GetFlag(69488);
					this.cells[row, column].Level = ResourceLookup.GetFlag(69492);
					this.cells[row, column].Zone = ResourceLookup.GetFlag(69496);
					this.cells[row, column].Code = ResourceLookup.GetFlag(69500);
					this.cells[row, column].Class = ResourceLookup.GetFlag(69504);
					this.cells[row, column].Range = ResourceLookup.GetDouble(69508);
					this.cells[row, column].Bearing = ResourceLookup.GetDouble(69516);
					this.cells[row, column].Height = ResourceLookup.GetDouble(69524);
				}
			}
		}

		/// <summary>
		/// Maps an orientation to a grid position. It starts from a default pair and replaces it
		/// when the difference from a base value is 0, 1 or 3 through 16; several of those cases
		/// also check gridVariant. Any other difference, including 2, keeps the default.
		/// </summary>
		private FireCalculator.GridIndex GetGridIndex(CalcBridge.Orientation orientation)
		{
			FireCalculator.GridIndex result;
			result.Row = ResourceLookup.GetFlag(69548);
			result.Column = ResourceLookup.GetFlag(69552);
			switch ((int)orientation - ResourceLookup.GetFlag(69556))
			{
				case 0:
					result.Row = ResourceLookup.GetFlag(69560);
					result.Column = ResourceLookup.GetFlag(69564);
					break;
				case 1:
					result.Row = ResourceLookup.GetFlag(69568);
					result.Column = ResourceLookup.GetFlag(69572);
					break;
				case 3:
					result.Row = ResourceLookup.GetFlag(69576);
					result.Column = ResourceLookup.GetFlag(69580);
					break;
				case 4:
					result.Row = ResourceLookup.GetFlag(69584);
					result.Column = ResourceLookup.GetFlag(69588);
					// A matching gridVariant replaces the pair just set with an alternate pair for
					// this orientation.
					if (this.gridVariant == ResourceLookup.GetFlag(69592))
					{
						result.Row = ResourceLookup.GetFlag(69596);
						result.Column = ResourceLookup.GetFlag(69600);
					}
					break;
				case 5:
					result.Row = ResourceLookup.GetFlag(69604);
					result.Column = ResourceLookup.GetFlag(69608);
					if (this.gridVariant == ResourceLookup.GetFlag(69612))
					{
						result.Row = ResourceLookup.GetFlag(69616);
						result.Column = ResourceLookup.GetFlag(69620);
					}
					break;
				case 6:
					result.Row = ResourceLookup.GetFlag(69624);
					result.Column = ResourceLookup.GetFlag(69628);
					if (this.gridVariant == ResourceLookup.GetFlag(69632))
					{
						result.Row = ResourceLookup.GetFlag(69636);
						result.Column = ResourceLookup.GetFlag(69640);
					}
					break;
				case 7:
					result.Row = ResourceLookup.GetFlag(69644);
					result.Column = ResourceLookup.GetFlag(69648);
					// These two variant checks are exclusive, so only the first one that matches
					// applies.
					if (this.gridVariant == ResourceLookup.GetFlag(69652))
					{
						result.Row = ResourceLookup.GetFlag(69656);
						result.Column = ResourceLookup.GetFlag(69660);
					}
					else if (this.gridVariant == ResourceLookup.GetFlag(69664))
					{
						result.Row = ResourceLookup.GetFlag(69668);
						result.Column = ResourceLookup.GetFlag(69672);
					}
					break;
				case 8:
					result.Row = ResourceLookup.GetFlag(69676);
					result.Column = ResourceLookup.GetFlag(69680);
					if (this.gridVariant == ResourceLookup.GetFlag(69684))
					{
						result.Row = ResourceLookup.GetFlag(69688);
						result.Column = ResourceLookup.GetFlag(69692);
					}
					break;
				case 9:
					result.Row = ResourceLookup.GetFlag(69696);
					result.Column = ResourceLookup.GetFlag(69700);
					if (this.gridVariant == ResourceLookup.GetFlag(69704))
					{
						result.Row = ResourceLookup.GetFlag(69708);
						result.Column = ResourceLookup.GetFlag(69712);
					}
					// This is not an else branch: if this value also matches, it overrides the
					// pair set just above.
					if (this.gridVariant == ResourceLookup.GetFlag(69716))
					{
						result.Row = ResourceLookup.GetFlag(69720);
						result.Column = ResourceLookup.GetFlag(69724);
					}
					break;
				case 10:
					result.Row = ResourceLookup.GetFlag(69728);
					result.Column = ResourceLookup.GetFlag(69732);
					if (this.gridVariant == ResourceLookup.GetFlag(69736))
					{
						result.Row = ResourceLookup.GetFlag(69740);
						result.Column = ResourceLookup.GetFlag(69744);
					}
					// Each of these variant checks runs independently, so when several match, the
					// last matching pair wins.
					if (this.gridVariant == ResourceLookup.GetFlag(69748))
					{
						result.Row = ResourceLookup.GetFlag(69752);
						result.Column = ResourceLookup.GetFlag(69756);
					}
					if (this.gridVariant == ResourceLookup.GetFlag(69760))
					{
						result.Row = ResourceLookup.GetFlag(69764);
						result.Column = ResourceLookup.GetFlag(69768);
					}
					break;
				case 11:
					result.Row = ResourceLookup.GetFlag(69772);
					result.Column = ResourceLookup.GetFlag(69776);
					break;
				case 12:
					result.Row = ResourceLookup.GetFlag(69780);
					result.Column = ResourceLookup.GetFlag(69784);
					break;
				case 13:
					result.Row = ResourceLookup.GetFlag(69788);
					result.Column = ResourceLookup.GetFlag(69792);
					if (this.gridVariant == ResourceLookup.GetFlag(69796))
					{
						result.Row = ResourceLookup.GetFlag(69800);
						result.Column = ResourceLookup.GetFlag(69804);
					}
					break;
				case 14:
					result.Row = ResourceLookup.GetFlag(69808);
					result.Column = ResourceLookup.GetFlag(69812);
					break;
				case 15:
					result.Row = ResourceLookup.GetFlag(69816);
					result.Column = ResourceLookup.GetFlag(69820);
					break;
				case 16:
					result.Row = ResourceLookup.GetFlag(69824);
					result.Column = ResourceLookup.GetFlag(69828);
					break;
			}
			return result;
		}

		/// <summary>
		/// Scans row by row and stops at the first cell whose Terrain equals a flag value. It
		/// writes that position into index and returns the success flag. If no cell matches, index
		/// is left untouched and the other flag is returned.
		/// </summary>
		private bool FindFirstCell(ref FireCalculator.GridIndex index)
		{
			for (int row = ResourceLookup.GetFlag(69832); row < ResourceLookup.GetFlag(69860); row += ResourceLookup.GetFlag(69856))
			{
				for (int column = ResourceLookup.GetFlag(69836); column < ResourceLookup.GetFlag(69852); column += ResourceLookup.GetFlag(69848))
				{
					if ((int)this.cells[row, column].Terrain == ResourceLookup.GetFlag(69840))
					{
						index.Row = row;
						index.Column = column;
						return ResourceLookup.GetFlag(69844) != 0;
					}
				}
			}
			return ResourceLookup.GetFlag(69864) != 0;
		}

		/// <summary>
		/// Appends one block describing the parameters and a code to the shared input log, opening
		/// the file on first use. When close is set, the writer is closed, passed to
		/// SingletonHolder004 and the field cleared, so the next call starts a new file.
		/// </summary>
		private static void WriteInputLog(FireCalculator.CalcParameters parameters, int code, bool close)
		{
			// Date and time come from two separate clock reads, so they can differ by the time
			// that passes between the two calls.
			DateTime now = InstanceHolder0612.Invoke();
			string date = Holder0102.Invoke(ref now, StringTable.GetString(7881));
			now = InstanceHolder0612.Invoke();
			string time = Holder0102.Invoke(ref now, StringTable.GetString(7898));
			if (FireCalculator.inputLog == null)
			{
				int suffix = ResourceLookup.GetFlag(69868);
				string[] parts = new string[ResourceLookup.GetFlag(69872)];
				parts[ResourceLookup.GetFlag(69876)] = HostInfo2.LogFolder;
				parts[ResourceLookup.GetFlag(69880)] = StringTable.GetString(65317);
				parts[ResourceLookup.GetFlag(69884)] = date;
				parts[ResourceLookup.GetFlag(69888)] = StringTable.GetString(7933);
				parts[ResourceLookup.GetFlag(69892)] = time;
				// The base name joins the log folder, a prefix, the date, a separator and the
				// time.
				string baseName = ArgumentList.Invoke(parts);
				string fileName = baseName;
				// While the test on the candidate name plus extension returns true, the next
				// candidate is the base name joined with the separator and the current suffix, and
				// the suffix grows by a fixed step. For example, a suffix starting at s with step
				// d tries s, then s+d, and so on.
				while (SingletonHolder0892.Invoke(Formatter.Invoke(fileName, StringTable.GetString(65326))))
				{
					fileName = Holder1302.Invoke(baseName, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref suffix));
					suffix += ResourceLookup.GetFlag(69896);
				}
				// Opened with an access mode from ResourceLookup; the same writer then takes every
				// later block until one closes it.
				FireCalculator.inputLog = new EventWriter(Formatter.Invoke(fileName, StringTable.GetString(65326)), (FileAccessMode)ResourceLookup.GetFlag(69900));
			}
			string separator = StringTable.GetString(65335);
			FireCalculator.inputLog.WriteLine(Holder0082.Invoke(date, StringTable.GetString(7933), time, StringTable.GetString(65354)));
			FireCalculator.inputLog.WriteLine(StringTable.GetString(65522));
			// This is the code passed in: the first call from RunCalculation passes a fixed value,
			// and the call in its finally block passes the final result code.
			FireCalculator.inputLog.WriteLine(Holder0652.Invoke(StringTable.GetString(65668), InstanceHolder0332.Invoke(ref code)));
			object[] header = new object[ResourceLookup.GetFlag(69904)];
			// Header line: mode, latitude, longitude and altitude, filled into one format string.
			header[ResourceLookup.GetFlag(69908)] = InstanceHolder0332.Invoke(ref parameters.Mode);
			header[ResourceLookup.GetFlag(69912)] = Holder1392.Invoke(ref parameters.Latitude);
			header[ResourceLookup.GetFlag(69916)] = Holder1392.Invoke(ref parameters.Longitude);
			header[ResourceLookup.GetFlag(69920)] = Holder1392.Invoke(ref parameters.Altitude);
			FireCalculator.inputLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(65703), header));
			FireCalculator.inputLog.WriteLine(InstanceHolder110.Invoke(StringTable.GetString(65792), Holder1392.Invoke(ref parameters.WindX), Holder1392.Invoke(ref parameters.WindY), Holder1392.Invoke(ref parameters.Pressure)));
			FireCalculator.inputLog.WriteLine(Holder0652.Invoke(StringTable.GetString(65895), Holder1392.Invoke(ref parameters.TimeOffset)));
			// Writes two table entries on one line, then three row lines of four entries each,
			// every entry formatted with the separator above.
			FireCalculator.inputLog.WriteLine(SingletonHolder111.Invoke(StringTable.GetString(65922), (object)Holder0112.Invoke(parameters.Table, ResourceLookup.GetFlag(69924), ResourceLookup.GetFlag(69928)), (object)Holder0112.Invoke(parameters.Table, ResourceLookup.GetFlag(69932), ResourceLookup.GetFlag(69936))));
			object[] firstRow = new object[ResourceLookup.GetFlag(69940)];
			firstRow[ResourceLookup.GetFlag(69944)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(69948), ResourceLookup.GetFlag(69952)], separator);
			firstRow[ResourceLookup.GetFlag(69956)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(69960), ResourceLookup.GetFlag(69964)], separator);
			firstRow[ResourceLookup.GetFlag(69968)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(69972), ResourceLookup.GetFlag(69976)], separator);
			firstRow[ResourceLookup.GetFlag(69980)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(69984), ResourceLookup.GetFlag(69988)], separator);
			FireCalculator.inputLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(65979), firstRow));
			object[] secondRow = new object[ResourceLookup.GetFlag(69992)];
			secondRow[ResourceLookup.GetFlag(69996)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70000), ResourceLookup.GetFlag(70004)], separator);
			secondRow[ResourceLookup.GetFlag(70008)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70012), ResourceLookup.GetFlag(70016)], separator);
			secondRow[ResourceLookup.GetFlag(70020)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70024), ResourceLookup.GetFlag(70028)], separator);
			secondRow[ResourceLookup.GetFlag(70032)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70036), ResourceLookup.GetFlag(70040)], separator);
			FireCalculator.inputLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66096), secondRow));
			object[] thirdRow = new object[ResourceLookup.GetFlag(70044)];
			thirdRow[ResourceLookup.GetFlag(70048)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70052), ResourceLookup.GetFlag(70056)], separator);
			thirdRow[ResourceLookup.GetFlag(70060)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70064), ResourceLookup.GetFlag(70068)], separator);
			thirdRow[ResourceLookup.GetFlag(70072)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70076), ResourceLookup.GetFlag(70080)], separator);
			thirdRow[ResourceLookup.GetFlag(70084)] = SingletonHolder119.Invoke(ref parameters.Table[ResourceLookup.GetFlag(70088), ResourceLookup.GetFlag(70092)], separator);
			FireCalculator.inputLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66213), thirdRow));
			FireCalculator.inputLog.WriteLine(StringTable.GetString(66330));
			// Without close, the file stays open so the next call's block lands in the same file.
			if (close)
			{
				FireCalculator.inputLog.Close();
				SingletonHolder004.Call(FireCalculator.inputLog);
				FireCalculator.inputLog = null;
			}
		}

		/// <summary>
		/// Writes a separate result file on every call. It uses the same naming scheme as the input
		/// log with its own prefix, records the code, message and table entries, and closes the
		/// file before returning. Entries are written as read from the table, without the separator
		/// the input log uses.
		/// </summary>
		private static void WriteResultLog(int code, string message, double[,] table)
		{
			EventWriter resultLog = null;
			DateTime now = InstanceHolder0612.Invoke();
			string date = Holder0102.Invoke(ref now, StringTable.GetString(7881));
			now = InstanceHolder0612.Invoke();
			string time = Holder0102.Invoke(ref now, StringTable.GetString(7898));
			int suffix = ResourceLookup.GetFlag(70096);
			string[] parts = new string[ResourceLookup.GetFlag(70100)];
			parts[ResourceLookup.GetFlag(70104)] = HostInfo2.LogFolder;
			parts[ResourceLookup.GetFlag(70108)] = StringTable.GetString(66530);
			parts[ResourceLookup.GetFlag(70112)] = date;
			parts[ResourceLookup.GetFlag(70116)] = StringTable.GetString(7933);
			parts[ResourceLookup.GetFlag(70120)] = time;
			string baseName = ArgumentList.Invoke(parts);
			string fileName = baseName;
			while (SingletonHolder0892.Invoke(Formatter.Invoke(fileName, StringTable.GetString(65326))))
			{
				fileName = Holder1302.Invoke(baseName, StringTable.GetString(7933), InstanceHolder0332.Invoke(ref suffix));
				suffix += ResourceLookup.GetFlag(70124);
			}
			resultLog = new EventWriter(Formatter.Invoke(fileName, StringTable.GetString(65326)), (FileAccessMode)ResourceLookup.GetFlag(70128));
			resultLog.WriteLine(Holder0082.Invoke(date, StringTable.GetString(7933), time, StringTable.GetString(65354)));
			resultLog.WriteLine(StringTable.GetString(66541));
			resultLog.WriteLine(Holder0652.Invoke(StringTable.GetString(66691), (object)code));
			resultLog.WriteLine(Holder0652.Invoke(StringTable.GetString(66722), message));
			resultLog.WriteLine(SingletonHolder111.Invoke(StringTable.GetString(66739), (object)Holder0112.Invoke(table, ResourceLookup.GetFlag(70132), ResourceLookup.GetFlag(70136)), (object)Holder0112.Invoke(table, ResourceLookup.GetFlag(70140), ResourceLookup.GetFlag(70144))));
			object[] firstRow = new object[ResourceLookup.GetFlag(70148)];
			firstRow[ResourceLookup.GetFlag(70152)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70156), ResourceLookup.GetFlag(70160));
			firstRow[ResourceLookup.GetFlag(70164)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70168), ResourceLookup.GetFlag(70172));
			firstRow[ResourceLookup.GetFlag(70176)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70180), ResourceLookup.GetFlag(70184));
			firstRow[ResourceLookup.GetFlag(70188)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70192), ResourceLookup.GetFlag(70196));
			resultLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66784), firstRow));
			object[] secondRow = new object[ResourceLookup.GetFlag(70200)];
			secondRow[ResourceLookup.GetFlag(70204)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70208), ResourceLookup.GetFlag(70212));
			secondRow[ResourceLookup.GetFlag(70216)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70220), ResourceLookup.GetFlag(70224));
			secondRow[ResourceLookup.GetFlag(70228)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70232), ResourceLookup.GetFlag(70236));
			secondRow[ResourceLookup.GetFlag(70240)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70244), ResourceLookup.GetFlag(70248));
			resultLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66877), secondRow));
			object[] thirdRow = new object[ResourceLookup.GetFlag(70252)];
			thirdRow[ResourceLookup.GetFlag(70256)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70260), ResourceLookup.GetFlag(70264));
			thirdRow[ResourceLookup.GetFlag(70268)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70272), ResourceLookup.GetFlag(70276));
			thirdRow[ResourceLookup.GetFlag(70280)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70284), ResourceLookup.GetFlag(70288));
			thirdRow[ResourceLookup.GetFlag(70292)] = Holder0112.Invoke(table, ResourceLookup.GetFlag(70296), ResourceLookup.GetFlag(70300));
			resultLog.WriteLine(SingletonHolder100.Invoke(StringTable.GetString(66978), thirdRow));
			resultLog.WriteLine(StringTable.GetString(66330));
			resultLog.Close();
		}

		/// <summary>
		/// Builds the parameter block, runs the native calculation with recovery and retry, and
		/// returns the final code. Both logs are written in the finally block even when a call
		/// throws, and the caught exception is thrown on.
		/// </summary>
		public int RunCalculation(Dictionary<int, List<PageSource.Charge>> steps, CalcBridge bridge, StringBuilder message)
		{
			FireCalculator.CalcParameters structLookupData = default(FireCalculator.CalcParameters);
			// Three arrays: the table sent to the native call, the expected values used in the
			// tolerance check, and a tolerance for each entry.
			structLookupData.Table = SingletonHolder081.Invoke(ResourceLookup.GetFlag(70304), ResourceLookup.GetFlag(70308));
			double[,] expected = SingletonHolder081.Invoke(ResourceLookup.GetFlag(70312), ResourceLookup.GetFlag(70316));
			double[,] tolerance = SingletonHolder081.Invoke(ResourceLookup.GetFlag(70320), ResourceLookup.GetFlag(70324));
			Holder0922.Call(message);
			// Starting code; the finally block logs this value if CalcPhase3 throws before code is
			// assigned.
			int code = ResourceLookup.GetFlag(70328);
			FireCalculator.CalcParameters retryResult = default(FireCalculator.CalcParameters);
			CalcBridge.WriteLogLine(StringTable.GetString(67079));
			structLookupData.Mode = bridge.CalcMode;
			CalcBridge.WriteLogLine(StringTable.GetString(67148));
			double offset = ResourceLookup.GetDouble(70332);
			structLookupData.TimeOffset = bridge.Time - offset;
			CalcBridge.WriteLogLine(StringTable.GetString(67165));
			structLookupData.Longitude = bridge.Longitude;
			structLookupData.Altitude = bridge.Altitude;
			string text = StringTable.GetString(67182);
			// highestStep is used only for this log line; the loop below computes the same largest
			// key again.
			int highestStep = LargestKey.Invoke(SingletonHolder0872.Call(steps));
			CalcBridge.WriteLogLine(Formatter.Invoke(text, InstanceHolder0332.Invoke(ref highestStep)));
			// Steps are visited from the largest key down to a lower bound, so steps below that
			// bound are never read. A step is processed only when the check on the dictionary
			// passes.
			for (int step = LargestKey.Invoke(SingletonHolder0872.Call(steps)); step >= ResourceLookup.GetFlag(70416); step -= ResourceLookup.GetFlag(70412))
			{
				CalcBridge.WriteLogLine(Formatter.Invoke(StringTable.GetString(67245), InstanceHolder0332.Invoke(ref step)));
				if (Holder044.Call(steps, step))
				{
					List<PageSource.Charge> list = SingletonHolder025.Call(steps, step);
					for (int i = ResourceLookup.GetFlag(70340); i < Holder046.Call(list); i += ResourceLookup.GetFlag(70372))
					{
						CalcBridge.WriteLogLine(Formatter.Invoke(StringTable.GetString(67270), InstanceHolder0332.Invoke(ref i)));
						// The table row is the step minus a fixed base and the column is the
						// position in the list. The value is Measured minus Offset after unit
						// conversion: for example, 12.5 measured and 2.0 offset give 10.5. The
						// same value seeds expected, and Weight sets that entry's tolerance.
						Holder022.Invoke(structLookupData.Table, step - ResourceLookup.GetFlag(70344), i, ListIndexer.Call(list, i).Measured.Value.ToUnit((Label2.TokenKind)ResourceLookup.GetFlag(70348)) - ListIndexer.Call(list, i).Offset.Value.ToUnit((Label2.TokenKind)ResourceLookup.GetFlag(70352)));
						Holder022.Invoke(expected, step - ResourceLookup.GetFlag(70356), i, Holder0112.Invoke(structLookupData.Table, step - ResourceLookup.GetFlag(70360), i));
						Holder022.Invoke(tolerance, step - ResourceLookup.GetFlag(70364), i, ListIndexer.Call(list, i).Weight.Value.ToUnit((Label2.TokenKind)ResourceLookup.GetFlag(70368)));
					}
					// Three particular steps also supply Pressure, WindY and WindX, each from the
					// Demand of one fixed element in that step's list.
					if (step == ResourceLookup.GetFlag(70376))
					{
						structLookupData.Pressure = ListIndexer.Call(list, ResourceLookup.GetFlag(70380)).Demand.Value.ToUnit((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(70384));
					}
					else if (step == ResourceLookup.GetFlag(70388))
					{
						structLookupData.WindY = ListIndexer.Call(list, ResourceLookup.GetFlag(70392)).Demand.Value.ToUnit((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(70396));
					}
					else if (step == ResourceLookup.GetFlag(70400))
					{
						structLookupData.WindX = ListIndexer.Call(list, ResourceLookup.GetFlag(70404)).Demand.Value.ToUnit((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(70408));
					}
				}
			}
			CalcBridge.WriteLogLine(StringTable.GetString(67287));
			// After the loop, one table entry and one tolerance entry are copied from other
			// positions, and another table entry is set to a constant.
			Holder022.Invoke(structLookupData.Table, ResourceLookup.GetFlag(70420), ResourceLookup.GetFlag(70424), Holder0112.Invoke(structLookupData.Table, ResourceLookup.GetFlag(70428), ResourceLookup.GetFlag(70432)));
			Holder022.Invoke(tolerance, ResourceLookup.GetFlag(70436), ResourceLookup.GetFlag(70440), Holder0112.Invoke(tolerance, ResourceLookup.GetFlag(70444), ResourceLookup.GetFlag(70448)));
			Holder022.Invoke(structLookupData.Table, ResourceLookup.GetFlag(70452), ResourceLookup.GetFlag(70456), ResourceLookup.GetDouble(70460));
			// Stores the summed amounts back into the bridge as Total, then uses Total minus
			// Reference as Latitude.
			bridge.Total = CalcBridge.SumAmounts(steps);
			structLookupData.Latitude = bridge.Total.ToUnit((Label2.TokenKind)ResourceLookup.GetFlag(70468)) - bridge.Reference.ToUnit((Label2.TokenKind)ResourceLookup.GetFlag(70472));
			// snapshot and expected both receive the current table values over the ranges this
			// loop covers. snapshot later replaces the table after the native call.
			double[,] snapshot = SingletonHolder081.Invoke(ResourceLookup.GetFlag(70476), ResourceLookup.GetFlag(70480));
			for (int j = ResourceLookup.GetFlag(70484); j < ResourceLookup.GetFlag(70504); j += ResourceLookup.GetFlag(70500))
			{
				for (int k = ResourceLookup.GetFlag(70488); k < ResourceLookup.GetFlag(70496); k += ResourceLookup.GetFlag(70492))
				{
					Holder022.Invoke(snapshot, j, k, Holder0112.Invoke(structLookupData.Table, j, k));
					Holder022.Invoke(expected, j, k, Holder0112.Invoke(structLookupData.Table, j, k));
				}
			}
			int result;
			try
			{
				// Logs the inputs before the call, with a code and a close flag taken from
				// ResourceLookup.
				FireCalculator.WriteInputLog(structLookupData, ResourceLookup.GetFlag(70508), ResourceLookup.GetFlag(70512) != 0);
				CalcBridge.WriteLogLine(StringTable.GetString(67298));
				Holder0922.Call(message);
				// Parameters pass by reference, so the native side can rewrite fields. The next
				// line puts the pre-call table copy back.
				code = FireCalculator.CalcPhase3(ref structLookupData, message);
				// From here structLookupData.Table and snapshot are the same array, so any change
				// made through one shows in the other, including in the result log.
				structLookupData.Table = snapshot;
				if (code != 0)
				{
					// RecoverCalculation receives the table restored from snapshot. A zero result
					// is accepted only if the check below finds no entry outside its tolerance.
					code = RecoverCalculation(ref structLookupData, message, ref code);
					if (code == 0)
					{
						for (int l = ResourceLookup.GetFlag(70516); l < ResourceLookup.GetFlag(70540); l += ResourceLookup.GetFlag(70536))
						{
							for (int m = ResourceLookup.GetFlag(70520); m < ResourceLookup.GetFlag(70532); m += ResourceLookup.GetFlag(70528))
							{
								// An entry whose difference from expected, passed through
								// MathHelper, exceeds its tolerance sets code to a value from
								// ResourceLookup; later entries within tolerance do not reset it.
								if (MathHelper.Invoke(Holder0112.Invoke(expected, l, m) - Holder0112.Invoke(structLookupData.Table, l, m)) > Holder0112.Invoke(tolerance, l, m))
								{
									code = ResourceLookup.GetFlag(70524);
								}
							}
						}
					}
				}
				if (code != 0)
				{
					// The retry works on a copy of the struct, but the copy still refers to the
					// same Table array.
					FireCalculator.CalcParameters retryInput = structLookupData;
					FireCalculator.CalcPhase3Retry(ref retryInput, ref code, message, ref retryResult);
				}
				result = code;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Runs on success and on failure. It appends the final code to the input log with
				// a close flag from ResourceLookup, then writes a result file with the message and
				// the snapshot table.
				FireCalculator.WriteInputLog(structLookupData, code, ResourceLookup.GetFlag(70544) != 0);
				FireCalculator.WriteResultLog(code, InstanceHolder0502.Call(message), snapshot);
			}
			return result;
		}
	}
}
