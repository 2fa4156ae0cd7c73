/*
 * Starts a program from the configured path and brings its window to the front, unless this object
 * is already attached to one. The IsAvailable property depends on RegistrationManager's status, so
 * attachment alone is not enough to report availability. The initialized and attached fields gate
 * both members.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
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
    public sealed class ProcessFocuser
    {
        #region define
            #region DLLImport
                /// <summary>
                /// Win32 import used by BringToFront to move the newly started program's main
                /// window to the foreground.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("User32.dll")]
                private static extern bool SetForegroundWindow(IntPtr windowHandle);
            #endregion 
        #endregion

        #region 定数
            #region フィールド
                StateStore          stateStore   = null;  //!< Configオブジェクト
                AppSettings2        settings     = null;
                RegistrationManager registration = null;  //!< Transferオブジェクト
                bool initialized                 = false; //!< 初回起動判定
                bool attached                    = false;
                
            #endregion
        #endregion

        #region プロパティ
            // ---------------------------------------------------------- 
            // 初回起動判定結果取得
            // ---------------------------------------------------------- 
            public bool IsInitialized
            {
                get
                {
                    return initialized;
                }
            }

            public bool IsAvailable
            {
                get
                {
                    // Reports true only while attached and while the registration object's status
                    // is Connected. Any other status, such as DateFault or NotInstalled, gives
                    // false.
                    if (attached)
                    {
                        return registration.Status == RegistrationManager.TransferStatus.Connected;
                    }
                    else
                    {
                        return false;   //失敗
                    }
                }
            }
        #endregion

        #region 関数
            /// <summary>
            /// Returns false whenever initialized is false. Otherwise it returns true either when
            /// already attached, without starting or focusing anything, or when Process.Start
            /// returned a process.
            /// </summary>
            public bool BringToFront()
            {
                bool r_ret = false;
                
                if (initialized)
                {
                    r_ret = attached;
                    
                    if (r_ret == false)
                    {
                        var appProcess = Process.Start(settings.ProgramPath + StringTable.GetString(8390));
                        r_ret = (appProcess != null);
                        
                        if (r_ret)
                        {
                            // The process object is disposed only after its window handle has been
                            // read. Disposing releases the local handle and does not end the
                            // started program.
                            SetForegroundWindow(appProcess.MainWindowHandle);
                            appProcess.Dispose();
                        }
                    }
                }
                
                return r_ret;
            }
        #endregion
    }
}
