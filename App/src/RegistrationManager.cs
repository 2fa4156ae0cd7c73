/*
 * Reads a registration record from a key under HKEY_CURRENT_USER into a lazily created singleton,
 * then works out a transfer status and the seconds elapsed since the last recorded put date.
 * LoadRegistration is the entry point. It calls Reset to clear state and to reread distance and
 * interval from HostInfo2, then fills the paths, status and date from registry values.
 * PromptRegistration reloads before deciding, so each reminder sees current registry data, and
 * shows a modal dialog once the elapsed time reaches the repeat interval. Each load also appends
 * diagnostic lines to a log file whose name includes the formatted current date.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using AxWMPLib;
using AxAcroPDFLib;
using HClsGenFn;
using HXmlDatRw;
using HTxtDatRw;
using System.Security.Cryptography;

namespace App
{
    public sealed class RegistrationManager
    {
        #region define
            /// <summary>
            /// Members keep their default values 0 to 4 in declaration order, which ConvertToStatus
            /// relies on when it maps a name's array position to a value.
            /// </summary>
            public enum TransferStatus
            {
                Unknown,
                Disconnected,
                Connected,
                DateFault,
                NotInstalled,
            }
        #endregion
        #region 定数-データ送信用
            private TransferStatus status;
            private string propertyPath;
            private string assistantPath;
            private string dataFilePath;
            private DateTime lastPutDate;
            /// <summary>
            /// Seconds from lastPutDate to the moment of the last load, clamped to the int range.
            /// </summary>
            private int elapsedSeconds;
            private double distance;
            /// <summary>
            /// Seconds between reminders. PromptRegistration compares elapsedSeconds against this
            /// value.
            /// </summary>
            private int repeatInterval;
            /// <summary>
            /// Declared volatile so the unlocked null check in Instance sees a fully assigned
            /// reference.
            /// </summary>
            private static volatile RegistrationManager instance;
        #endregion
        #region constructor
            /// <summary>
            /// Private, so the only way to get an instance is the Instance property.
            /// </summary>
            private RegistrationManager()
            {
                this.Reset();
            }
            
            // NOTE: Singleton pattern: http://msdn.microsoft.com/en-us/library/ff650849.aspx
            private static object syncRoot = new object();
        #endregion
        #region プロパティ
            public TransferStatus Status
            {
                get
                {
                    return status;
                }
            }

            public string PropertyPath
            {
                get
                {
                    return propertyPath;
                }
            }

            public string AssistantPath
            {
                get
                {
                    return assistantPath;
                }
            }

            public string DataFilePath
            {
                get
                {
                    return dataFilePath;
                }
            }

            public DateTime LastPutDate
            {
                get
                {
                    return lastPutDate;
                }
            }

            public int ElapsedSeconds
            {
                get
                {
                    return elapsedSeconds;
                }
            }
            
            /// <summary>
            /// True when all three registry paths are non-empty, whatever the status is.
            /// </summary>
            public bool IsAvailable
            {
                get
                {
                    return IsComplete();
                }
            }
            
            public double Distance
            {
                get
                {
                    return distance;
                }
            }

            /// <summary>
            /// Milliseconds between UsageTracker's PromptRegistration runs: the repeat interval.
            /// </summary>
            public double PromptInterval
            {
                get
                {
                    return repeatInterval * 1000.0;
                }
            }
        #endregion
        #region public関数
            private void WriteLog(string text)
            {
                System.IO.StreamWriter stream = null;
                string date;
                string dateTime;
                string time;
                System.DateTime now = DateTime.Now;
                date = now.ToString(StringTable.GetString(7872));
                now = DateTime.Now;
                dateTime = now.ToString(StringTable.GetString(7881));
                now = DateTime.Now;
                time = now.ToString(StringTable.GetString(7898));
                // Opens the file in append mode, so repeated loads add lines to the same file for
                // a given date name.
                stream = new StreamWriter(HostInfo2.LogDirectory + StringTable.GetString(7915) + date + StringTable.GetString(7924), true);
                stream.WriteLine(dateTime + StringTable.GetString(7933) + time + StringTable.GetString(7936) + text);
                stream.Close();
            }
            
            public bool LoadRegistration()
            {
                bool result = false;
                string dateText;
                string statusText;
                Microsoft.Win32.RegistryKey key;
                string keyPath;
                
                keyPath = StringTable.GetString(7943);
                // Reset must run first so values from an earlier load do not survive when a
                // registry value is missing, because missing values fall back to empty strings.
                this.Reset();
                // Connected is only provisional. It remains only if the status value is a valid
                // name and the date parses.
                status = TransferStatus.Connected;

                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                
                if (key != null)
                {
                    this.propertyPath = (string)key.GetValue(StringTable.GetString(8000), string.Empty);
                    this.assistantPath = (string)key.GetValue(StringTable.GetString(8017), string.Empty);
                    this.dataFilePath = (string)key.GetValue(StringTable.GetString(8038), string.Empty);
                    dateText = (string)key.GetValue(StringTable.GetString(8067), string.Empty);
                    statusText = (string)key.GetValue(StringTable.GetString(8084), string.Empty);
                    
                    this.status = ConvertToStatus(statusText);
                    // Runs after ConvertToStatus, so a date that fails to parse overrides the
                    // stored status with DateFault.
                    this.lastPutDate = ConvertToDateTime(dateText);
                    this.elapsedSeconds = CalcElapsedSeconds(this.lastPutDate);
                    
                    this.WriteLog(StringTable.GetString(8097) + dateText);
                    this.WriteLog(StringTable.GetString(8128) + this.lastPutDate);
                    this.WriteLog(StringTable.GetString(8159) + this.elapsedSeconds);
                    this.WriteLog(StringTable.GetString(8190) + (this.elapsedSeconds / 60));
                    this.WriteLog(StringTable.GetString(8221));
                    // The return value reflects path completeness only. A DateFault or Unknown
                    // status can still return true.
                    result = this.IsComplete();
                }
                else
                {
                    // A missing key leaves every path empty, so the method returns false.
                    status = TransferStatus.NotInstalled;
                }
                return result;
            }

            public void PromptRegistration()
            {
                // The boolean result is ignored. The check below goes through IsAvailable, which
                // asks the same completeness question.
                this.LoadRegistration();
                if (this.IsAvailable)
                {
                    // Example: with repeatInterval 600 and elapsedSeconds 750, the dialog appears
                    // and minutes is 12 because integer division truncates.
                    if (elapsedSeconds >= repeatInterval)
                    {
                        int minutes = elapsedSeconds / 60;
                        string minutesText = minutes.ToString();
                        string message = Converter2.GetMessage(StringTable.GetString(8296));
                        // When the age passes the resource flag's limit, for example after a
                        // failed date parse, where the age clamps to int.MaxValue, the placeholder
                        // gets a fixed replacement text instead of a minute count.
                        if (Math.Abs(elapsedSeconds) > ResourceLookup.GetFlag(10328))
                        {
                            message = message.Replace(StringTable.GetString(8345), StringTable.GetString(8354));
                        }
                        else
                        {
                            message = message.Replace(StringTable.GetString(8345), minutesText);
                        }
                        var dialog = new ConfirmDialog(message,
                            StringTable.GetString(8363),
                            null,
                            (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(10332),
                            (ConfirmDialog.Category)ResourceLookup.GetFlag(10336));
                        // TopMost is set before ShowDialog so the modal reminder appears above
                        // other windows. ShowDialog blocks the calling thread until it is closed.
                        dialog.BringToFront();
                        dialog.TopMost = true;
                        dialog.ShowDialog();
                    }
                }
            }
        #endregion
        #region private関数
            /// <summary>
            /// Rereads distance and repeatInterval from HostInfo2 on every call, so settings
            /// changes take effect at the next load.
            /// </summary>
            private void Reset()
            {
                distance = HostInfo2.Distance;
                repeatInterval = HostInfo2.RepeatInterval;
                propertyPath = string.Empty;
                assistantPath = string.Empty;
                dataFilePath = string.Empty;
                lastPutDate = DateTime.MinValue;
                status = TransferStatus.Disconnected;
                // Measuring from DateTime.MinValue gives about 6.3e10 seconds, which clamps to
                // int.MaxValue.
                elapsedSeconds = CalcElapsedSeconds(lastPutDate);
            }
            private TransferStatus ConvertToStatus(string text)
            {
                int index = (int)TransferStatus.Unknown;
                string[] names = Enum.GetNames(typeof(TransferStatus));
                
                for (int i = 0; i < names.Length; i++)
                {
                    // Uses exact, case-sensitive comparison. Empty or unmatched text leaves the
                    // index at 0, which is Unknown.
                    if (names[i] == text)
                    {
                        index = i;
                        break;
                    }
                }
                return (TransferStatus)index;
            }
            private DateTime ConvertToDateTime(string text)
            {
                var result = DateTime.MinValue;
                
                // On failure TryParse sets result to DateTime.MinValue, and the elapsed time then
                // clamps to int.MaxValue.
                if (DateTime.TryParse(text, out result) == false)
                {
                    status = TransferStatus.DateFault;
                }
                return result;
            }
            private int CalcElapsedSeconds(DateTime date)
            {
                var span = DateTime.Now - date;
                // Clamping before the cast keeps very old dates from overflowing. A future date
                // gives a negative count.
                return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, span.TotalSeconds));
            }
            private bool IsComplete()
            {
                return (propertyPath.Length > 0) && (assistantPath.Length > 0) &&
                        (dataFilePath.Length > 0);
            }
        #endregion
        #region インスタンス関数
            public static RegistrationManager Instance
            {
                get
                {
                    // Double-checked locking: the lock is taken only while no instance exists, and
                    // the second check stops two threads from each creating one.
                    if (instance == null)
                    {
                        lock (syncRoot)
                        {
                            if (instance == null)
                            {
                                instance = new RegistrationManager();
                            }
                        }
                    }
                    return instance;
                }
            }
        #endregion
    }
}
