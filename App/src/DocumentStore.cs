/*
 * Keeps three per-slot arrays of identification values plus a pressure stabilization time, loading
 * them from the settings file named by Licensing.FileName and writing them back later. The static
 * constructor sizes the arrays, calls LoadDocument, then hands eventECU_BasicInfo, which only
 * calls SaveDocument, to ExitNotifier.Invoke. Load and save loop over a range of slots, move the
 * shared _index cursor through the guarded index setter, and build each entry key from a formatted
 * slot number. Both switch the thread culture and restore it in finally. Failures are shown in a
 * ConfirmDialog instead of being rethrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;

namespace App
{
    public static class DocumentStore
    {
        #region Fields

        static private string sIndFlash;
        static private string sPgmFlash;
        static private string sBootLdr;
        static private string sProcessType;
        static private string sBtypeDev;
        static private string sECUType;
        /// <summary>
        /// Built once in the static constructor and returned by ECUIdent and Tolerance;
        /// LoadDocument and SaveDocument never touch it.
        /// </summary>
        static private CacheKey CIdentECU;
        static private int _ECUCount;
        static private string sProcessorMode;
        static private string sPressureSensor;
        /// <summary>
        /// Shared cursor: CIdent, PressureDataType and PressureSensorIdentifier all read and write
        /// the array slot at this position.
        /// </summary>
        static private int _index;
        static private string sBoxCode;
        /// <summary>
        /// Sized in the static constructor; slots keep their default value until LoadDocument
        /// assigns them.
        /// </summary>
        static private CacheKey[] CIdensECU;
        static private ChangeNotice[] PressureType;
        static private ChangeNotice[] PressureIndicator;
        public static int Revision;
        static private Label2 _pressureStabTime;
        #endregion

        static DocumentStore()
        {
            CIdentECU = new CacheKey(ResourceLookup.GetValue(48464), (CacheKey.BindingMode)ResourceLookup.GetFlag(48472));
            _index = ResourceLookup.GetFlag(48476);
            // The arrays must exist before LoadDocument runs below, because its loop writes
            // straight into them.
            CIdensECU = new CacheKey[ResourceLookup.GetFlag(48480)];
            PressureType = new ChangeNotice[ResourceLookup.GetFlag(48484)];
            PressureIndicator = new ChangeNotice[ResourceLookup.GetFlag(48488)];
            LoadDocument();
            ExitNotifier.Invoke(new EventHandler(eventECU_BasicInfo));
        }

        #region Properties

        static public int ECUCount
        {
            // Returns a lookup value, not _ECUCount and not the length of any array.
            get { return ResourceLookup.GetFlag(48316); }
        }

        static public int index
        {
            get
            {
                return _index;
            }
            set
            {
                // The lower bound is inclusive and the upper exclusive; an out-of-range value is
                // ignored and the old index kept, so with bounds 0 and 4, assigning 4 leaves
                // _index unchanged.
                _index = (value >= ResourceLookup.GetFlag(48320)) && (value < ResourceLookup.GetFlag(48324)) ? value : _index;
            }
        }
        static public Label2 PressureStabTime
        {
            set
            {
                _pressureStabTime = value;
            }
            get
            {
                return _pressureStabTime;
            }
        }
        static public CacheKey CIdent
        {
            get
            {
                // Callers must set index first; the value depends on whichever slot the cursor was
                // last moved to.
                return CIdensECU[_index];
            }
            set
            {
                CIdensECU[_index] = value;
            }
        }
        static public ChangeNotice PressureDataType
        {
            get
            {
                return PressureType[_index];
            }
            set
            {
                PressureType[_index] = value;
            }
        }
        static public ChangeNotice PressureSensorIdentifier
        {
            get
            {
                return PressureIndicator[_index];
            }
            set
            {
                PressureIndicator[_index] = value;
            }
        }
        static public CacheKey ECUIdent
        {
            get
            {
                return CIdentECU;
            }
        }
        /// <summary>
        /// Alias for ECUIdent, so both return the same object.
        /// </summary>
        static public CacheKey Tolerance => ECUIdent;
        #endregion

        /// <summary>
        /// Loads the stored identification data from the settings file.
        /// <returns>true is successfull else false</returns>
        /// </summary>
        static public bool LoadDocument()
        {
           
            CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Starts from a lookup flag and is reassigned only after the load loop completes, so a
            // failed file load, a schema mismatch or an exception returns this initial value.
            bool fSuccess = ResourceLookup.GetFlag(48328) != 0;

            try
            {
                SettingsFile loadedDll = new SettingsFile(Licensing.FileName, (FileAccessMode)ResourceLookup.GetFlag(48332));

                ProfileRecord fObj = new ProfileRecord();

                // When load_file returns false the method shows no dialog and goes straight to
                // finally.
                if (fObj.load_file((IConfigReader)loadedDll))
                {
                    // The thread switches to the culture resolved from the file's own culture
                    // field; finally restores the saved one.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(ProfileRecord.ResolveCulture(fObj.Culture));

                    // These schema strings are the ones SaveDocument writes into ProfileRecord, so
                    // files it produces pass this check.
                    if (fObj.check_Schema(StringTable.GetString(12531), StringTable.GetString(40163)))
                    {
                        // The stabilization time is passed to SingletonHolder1022.Invoke, not
                        // stored in _pressureStabTime; a default Label2 is supplied to get_Value.
                        SingletonHolder1022.Invoke(((IConfigReader)loadedDll).get_Value<Label2>(StringTable.GetString(40218), new Label2(ResourceLookup.GetValue(48336), (Label2.TokenKind)ResourceLookup.GetFlag(48344))));

                        for (int h = ResourceLookup.GetFlag(48348); h < ResourceLookup.GetFlag(48396); h += ResourceLookup.GetFlag(48392))
                        {
                            // Goes through the guarded setter, so if h fell outside its bounds
                            // _index would stay put and the three reads below would land in the
                            // previous slot.
                            index = h;

                            // The key suffix is h plus an offset, so each slot maps to its own set
                            // of keys.
                            string strIndex = string.Format(StringTable.GetString(40251), h + ResourceLookup.GetFlag(48352));

                            CIdensECU[_index] = ((IConfigReader)loadedDll).get_Value<CacheKey>(StringTable.GetString(40268) + strIndex, new CacheKey(ResourceLookup.GetValue(48356), (CacheKey.BindingMode)ResourceLookup.GetFlag(48364)));
                            PressureType[_index] = ((IConfigReader)loadedDll).get_Value<ChangeNotice>(StringTable.GetString(40289) + strIndex, new ChangeNotice(ResourceLookup.GetValue(48368), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(48376)));
                            PressureIndicator[_index] = ((IConfigReader)loadedDll).get_Value<ChangeNotice>(StringTable.GetString(40320) + strIndex, new ChangeNotice(ResourceLookup.GetValue(48380), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(48388)));
                        }
                        fSuccess = ResourceLookup.GetFlag(48400) != 0;
                    }
                    else
                    {
                        // A schema mismatch leaves the arrays unchanged and shows a message naming
                        // HostInfo2.FileName.
                        ConfirmDialog cObjDescMsg = new ConfirmDialog(Converter2.Translate(StringTable.GetString(38416)), string.Format(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.FileName), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48404), (ConfirmDialog.Category)ResourceLookup.GetFlag(48408));

                        InstanceHolder011.Run(cObjDescMsg);

                        DialogResult rslt = SingletonHolder0522.Run(cObjDescMsg);
                    }
                }
            }
            catch(Exception excInfo)
            {
                // The dialog text comes from StaticHolder19.Run(excInfo); fSuccess keeps its
                // initial value.
                ConfirmDialog cObjDescMsg = new ConfirmDialog(StaticHolder19.Run(excInfo), string.Format(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.FileName), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48412), (ConfirmDialog.Category)ResourceLookup.GetFlag(48416));

                InstanceHolder011.Run(cObjDescMsg);

                DialogResult rslt = SingletonHolder0522.Run(cObjDescMsg);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
            }

            return fSuccess;
        }
        /// <summary>
        /// Writes the identification data to the settings file.
        /// </summary>
        static public void SaveDocument()
        {
            CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Saving always uses one fixed culture from the string table, whatever the current one
            // is.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(StringTable.GetString(38457));
            try
            {
               // The original attributes are kept so they can be reapplied, with extra flags,
               // after writing.
               FileAttributes fa = File.GetAttributes(Licensing.FileName);
               // The attributes are replaced before the file is opened for writing.
               File.SetAttributes(Licensing.FileName, (FileAttributes)ResourceLookup.GetFlag(48420));

               SettingsFile fss = new SettingsFile(Licensing.FileName, (FileAccessMode)ResourceLookup.GetFlag(48424));

               ((ISettingsWriter)fss).set_Root(StringTable.GetString(40351));
               ((ISettingsWriter)fss).flag_Change = ResourceLookup.GetFlag(48428) != 0;

               ProfileRecord fop = new ProfileRecord();
               fop.strSchema = StringTable.GetString(12531);
               fop.strSchemaLocation = StringTable.GetString(40163);
               ((ISettingsWriter)fss).set_Value(StringTable.GetString(40218), PressureStabTimeReader.Invoke().ToValueString());

               for (int i = ResourceLookup.GetFlag(48432); i < ResourceLookup.GetFlag(48444); i += ResourceLookup.GetFlag(48440))
               {
                   // Moving the cursor here is what makes CIdent, PressureDataType and
                   // PressureSensorIdentifier below return slot i.
                   index = i;
                   string strIndex = string.Format(StringTable.GetString(40251), i + ResourceLookup.GetFlag(48436));

                   ((ISettingsWriter)fss).set_Value(StringTable.GetString(40268) + strIndex, CIdent.ToValueString());
                   ((ISettingsWriter)fss).set_Value(StringTable.GetString(40289) + strIndex, PressureDataType.ToValueString());
                   ((ISettingsWriter)fss).set_Value(StringTable.GetString(40320) + strIndex, PressureSensorIdentifier.ToValueString());
                   ((ISettingsWriter)fss).set_Value(StringTable.GetString(40380) + i.ToString(), StringTable.GetString(337));
               }

               // The record is saved before dispose_all releases the writer.
               fop.saveTO_file((ISettingsWriter)fss);
               ((ISettingsWriter)fss).dispose_all();
               
               // The saved attributes are OR'd with two lookup flags, so existing flags are kept
               // and the two are added.
               fa = (FileAttributes)((int)fa | ResourceLookup.GetFlag(48448) | ResourceLookup.GetFlag(48452));
                File.SetAttributes(Licensing.FileName, fa);
            }
            catch(Exception excInfo)
            {
                ConfirmDialog cObjDescMsg = new ConfirmDialog(StaticHolder19.Run(excInfo), string.Format(Converter2.Translate(StringTable.GetString(39674)), StringTable.GetString(5981), Licensing.FileName), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48456), (ConfirmDialog.Category)ResourceLookup.GetFlag(48460));

                InstanceHolder011.Run(cObjDescMsg);

                DialogResult rslt = SingletonHolder0522.Run(cObjDescMsg);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }
        /// <summary>
        /// Ignores sender and args; the static constructor passes it to ExitNotifier.Invoke.
        /// </summary>
        static private void eventECU_BasicInfo(object sender, EventArgs e)
        {
            SaveDocument();
        }
    }
}
