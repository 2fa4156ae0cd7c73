/*
 * Keeps process-wide connection and service settings in static fields and moves them to and from a
 * settings file. The static constructor allocates the parameter array, loads the file once, and
 * hands OnSaveParameters to ExitNotifier so the values can be written back later. LoadParameters
 * and SaveParameters each swap the current culture for the duration of the file access and restore
 * it in a finally block. Both methods report failures through a ConfirmDialog instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;


namespace App
{


    public static class ServiceConfig
    {
        public static Location[] ParameterList;

        private static string ipAddress;
        private static int netPort;
        private static bool logAcb3Coms;
        private static Label2 electricalDuration;
        private static Label2 servicePeriod;
        private static int rollingAvDeliveryPoints;


        /// <summary>
        /// The array must be allocated before LoadParameters runs, because loading writes two
        /// Location entries into it by index through ex_Ports.
        /// </summary>
        static ServiceConfig()
		{
			ServiceConfig.ParameterList = new Location[ResourceLookup.GetFlag(66396)];
			LoadParameters();
			ExitNotifier.Invoke(new EventHandler(OnSaveParameters));
        }

        /// <summary>
        /// Returns the flag-66216 value unless the profile in the file loads and matches, in which
        /// case it returns the flag-66340 value. A failed Load, a mismatch or any exception all
        /// leave the initial value.
        /// </summary>
        public static bool LoadParameters()
		{
			// Remembered so the finally block can put the caller's culture back even when reading
			// throws.
			CultureInfo previousCulture = SingletonHolder0842.Invoke(InstanceHolder023.Run());
			bool current = ResourceLookup.GetFlag(66216) != 0;
			try
			{
				SettingsFile localInfoFileStream = new SettingsFile(HostInfo2.SettingsFilePath, (FileAccessMode)ResourceLookup.GetFlag(66220));
				ProfileRecord localInfo = new ProfileRecord();
				if (localInfo.Load((IConfigReader)localInfoFileStream))
				{
					// Values below are read under the culture named by the file's own language
					// entry.
					SingletonHolder1212.Invoke(InstanceHolder023.Run(), SingletonHolder029.Run(ProfileRecord.GetLanguage(localInfo.Language)));
					// SaveParameters writes this same name and kind into the profile, so a file it
					// produced passes this check on the next load.
					if (localInfo.IsMatch(StringTable.GetString(12531), StringTable.GetString(59102)))
					{
						// Each GetValue call supplies a default, so a missing key yields that
						// default rather than failing.
						ServiceConfig.ex_Ports[ResourceLookup.GetFlag(66224)] = ((IConfigReader)localInfoFileStream).GetValue<Location>(StringTable.GetString(53227), new Location(ResourceLookup.GetValue(66228), (Location.OutputLine)ResourceLookup.GetFlag(66236)));
						ServiceConfig.ex_Ports[ResourceLookup.GetFlag(66240)] = ((IConfigReader)localInfoFileStream).GetValue<Location>(StringTable.GetString(52936), new Location(ResourceLookup.GetValue(66244), (Location.OutputLine)ResourceLookup.GetFlag(66252)));
						InstanceHolder091.Run(((IConfigReader)localInfoFileStream).GetValue<string>(StringTable.GetString(59129), StringTable.GetString(59148)));
						SingletonHolder009.Run(((IConfigReader)localInfoFileStream).GetValue<int>(StringTable.GetString(59175), ResourceLookup.GetFlag(66256)));
						InstanceHolder0282.Run(((IConfigReader)localInfoFileStream).GetValue<bool>(StringTable.GetString(59190), ResourceLookup.GetFlag(66260) != 0));
						InstanceHolder134.Run(((IConfigReader)localInfoFileStream).GetValue<Label2>(StringTable.GetString(59213), new Label2(ResourceLookup.GetValue(66264), (Label2.TokenKind)ResourceLookup.GetFlag(66272))));
						// The value read back through Holder0942.Run() is compared against a
						// reference Label2. When Check returns true it is replaced by a fixed
						// value.
						if (Label2.Check(Holder0942.Run(), new Label2(ResourceLookup.GetValue(66276), (Label2.TokenKind)ResourceLookup.GetFlag(66284))))
						{
							InstanceHolder134.Run(new Label2(ResourceLookup.GetValue(66288), (Label2.TokenKind)ResourceLookup.GetFlag(66296)));
                        }
						// Same read-then-replace pattern as the electrical duration above, using
						// Holder0522.Run() and different constants.
						ServicePeriodSetter.Run(((IConfigReader)localInfoFileStream).GetValue<Label2>(StringTable.GetString(59250), new Label2(ResourceLookup.GetValue(66300), (Label2.TokenKind)ResourceLookup.GetFlag(66308))));
						if (Label2.Check(Holder0522.Run(), new Label2(ResourceLookup.GetValue(66312), (Label2.TokenKind)ResourceLookup.GetFlag(66320))))
						{
							ServicePeriodSetter.Run(new Label2(ResourceLookup.GetValue(66324), (Label2.TokenKind)ResourceLookup.GetFlag(66332)));
                        }
						SingletonHolder052.Run(((IConfigReader)localInfoFileStream).GetValue<int>(StringTable.GetString(59277), ResourceLookup.GetFlag(66336)));
						current = ResourceLookup.GetFlag(66340) != 0;
					}
					else
					{
						// On a name or kind mismatch nothing is assigned, so every setting keeps
						// its earlier value. The dialog shows the settings path.
						ConfirmDialog assertException = new ConfirmDialog(Converter2.Convert(StringTable.GetString(38416)), Holder1302.Run(Converter2.Convert(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.SettingsFilePath), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(66344), (ConfirmDialog.Category)ResourceLookup.GetFlag(66348));
						InstanceHolder011.Invoke(assertException);
						DialogResult e = SingletonHolder0522.Invoke(assertException);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from opening, loading or reading ends up here. The message is
				// built from the exception, and the method still returns its initial value.
				ConfirmDialog assertException = new ConfirmDialog(StaticHolder19.Invoke(ex), Holder1302.Run(Converter2.Convert(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.SettingsFilePath), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(66352), (ConfirmDialog.Category)ResourceLookup.GetFlag(66356));
				InstanceHolder011.Invoke(assertException);
				SingletonHolder0522.Invoke(assertException);
			}
			finally
			{
				SingletonHolder1212.Invoke(InstanceHolder023.Run(), previousCulture);
            }
			return current;
		}
        /// <summary>
        /// Writes under a fixed culture taken from the string table, so the file's number and date
        /// text does not depend on the user's locale. Keys match those read in LoadParameters.
        /// </summary>
        public static void SaveParameters()
		{
			CultureInfo previousCulture = SingletonHolder0842.Invoke(InstanceHolder023.Run());
			SingletonHolder1212.Invoke(InstanceHolder023.Run(), SingletonHolder029.Run(StringTable.GetString(38457)));
			try
			{
				// The file's attributes are saved first, then replaced with a fixed set before the
				// file is opened for writing. The originals are only reapplied after Close.
				FileAttributes fileAttributes = SingletonHolder0812.Run(HostInfo2.SettingsFilePath);
				SingletonHolder0762.Run(HostInfo2.SettingsFilePath, (FileAttributes)ResourceLookup.GetFlag(66360));
				SettingsFile localInfoFileStream = new SettingsFile(HostInfo2.SettingsFilePath, (FileAccessMode)ResourceLookup.GetFlag(66364));
				((ISettingsWriter)localInfoFileStream).SetHeader(StringTable.GetString(59324));
				((ISettingsWriter)localInfoFileStream).Enabled = ResourceLookup.GetFlag(66368) != 0;
				ProfileRecord localInfo = new ProfileRecord();
				localInfo.Name = StringTable.GetString(12531);
				localInfo.Kind = StringTable.GetString(59102);
				localInfo.Description = StringTable.GetString(38727);
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(53227), ServiceConfig.ex_Ports[ResourceLookup.GetFlag(66372)].Serialize());
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(52936), ServiceConfig.ex_Ports[ResourceLookup.GetFlag(66376)].Serialize());
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59129), Holder1242.Run());
				// The int and bool are copied into locals because the formatting helpers take them
				// by ref, which needs a variable and cannot take a method's return value.
				int num = InstanceHolder0082.Run();
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59175), InstanceHolder0332.Run(ref num));
				bool flag = Holder020.Run();
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59190), InstanceHolder107.Run(ref flag));
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59213), Holder0942.Run().Serialize());
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59250), Holder0522.Run().Serialize());
				num = InstanceHolder090.Run();
				((ISettingsWriter)localInfoFileStream).SetValue(StringTable.GetString(59277), InstanceHolder0332.Run(ref num));
				localInfo.Save((ISettingsWriter)localInfoFileStream);
				((ISettingsWriter)localInfoFileStream).Close();
				// The original attributes are restored with two extra flag bits OR'd in. For
				// example, if the original value has bit 1 set and the flags add bit 32, the
				// result keeps both bits.
				fileAttributes = (FileAttributes)((int)fileAttributes | ResourceLookup.GetFlag(66380) | ResourceLookup.GetFlag(66384));
				SingletonHolder0762.Run(HostInfo2.SettingsFilePath, fileAttributes);
			}
			catch (Exception ex)
			{
				// A failure at any step is reported with the settings path, and the culture is
				// still restored.
				ConfirmDialog assertException = new ConfirmDialog(StaticHolder19.Invoke(ex), Holder1302.Run(Converter2.Convert(StringTable.GetString(41352)), StringTable.GetString(5981), HostInfo2.SettingsFilePath), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(66388), (ConfirmDialog.Category)ResourceLookup.GetFlag(66392));
				InstanceHolder011.Invoke(assertException);
				SingletonHolder0522.Invoke(assertException);
			}
			finally
			{
				SingletonHolder1212.Invoke(InstanceHolder023.Run(), previousCulture);
            }
		}
        /// <summary>
        /// Ignores sender and args and performs a full save each time it is raised.
        /// </summary>
        private static void OnSaveParameters(object sender, EventArgs e)
        {
            SaveParameters();
        }
        //
        // Summary:
        //     Get or set IP address
        //
        public static string IPAddress
        {
            get
            {
				return ServiceConfig.ipAddress;
			}
            set
            {
				ServiceConfig.ipAddress = value;
			}
        }

        /// <summary>
        /// Plain static storage with no range check, so any int, including zero or a negative
        /// value, is kept as given.
        /// </summary>
        public static int NetPort
        {
            get
            {
				return ServiceConfig.netPort;
			}
            set
            {
				ServiceConfig.netPort = value;
			}
        }

        //
        // Summary:
        //     Get or set Log ACB3 Coms
        //
        public static bool LogACB3Coms
        {
            get
            {
				return ServiceConfig.logAcb3Coms;
			}
            set
            {
				ServiceConfig.logAcb3Coms = value;
			}
        }

        /// <summary>
        /// Reads and writes the same array as ParameterList. A replacement array must still be long
        /// enough for the indices SaveParameters uses.
        /// </summary>
        public static Location[] ex_Ports
        {
            get
            {
				return ServiceConfig.ParameterList;
			}
            set
            {
				ServiceConfig.ParameterList = value;
			}
        }

        /// <summary>
        /// Returns the live array itself, not a copy, so changes made through it also change
        /// ex_Ports.
        /// </summary>
        public static Location[] Defaults => ex_Ports;

        public static Label2 ElectricalDuration
        {
            get
            {
				return ServiceConfig.electricalDuration;
			}
            set
            {
				ServiceConfig.electricalDuration = value;
			}
        }

        /// <summary>
        /// Plain storage. LoadParameters may substitute a fixed value here after reading it.
        /// </summary>
        public static Label2 ServicePeriod
        {
            get
            {
				return ServiceConfig.servicePeriod;
			}
            set
            {
				ServiceConfig.servicePeriod = value;
			}
        }

        /// <summary>
        /// Plain storage with no validation. Its value is saved under key 59277 as text.
        /// </summary>
        public static int RollingAvDeliveryPoints
        {
            get
            {
				return ServiceConfig.rollingAvDeliveryPoints;
			}
            set
            {
				ServiceConfig.rollingAvDeliveryPoints = value;
			}
        }
    }
}
