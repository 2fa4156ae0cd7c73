/*
 * Walks each matching subfolder of a download folder under a working folder, loads the job files
 * found there, rewrites entries that are in a given state and saves them, and returns one combined
 * status. HasMatchingFiles is a read-only check for pending files. ScanFolder and ScanAndTransfer
 * both pass each file to fLoadingFile; ScanAndTransfer also moves each handled file up one folder.
 * Both scan methods set m_bSendFB before their first message, so progress text goes out only for a
 * call that asked for it.
 */
using System;
using System.IO;
using HXmlDatRw;
using HDiagnostics;

namespace App.Messages
{
    /// <summary>下載目錄作業檔處理
    /// 
    /// </summary>
    internal sealed class FolderScanner
    {
        internal delegate void LogHandler(string msg);
        /// <summary>
        /// Raised with progress and error text during a scan, but only while m_bSendFB is true.
        /// </summary>
        internal event LogHandler OnProgressMsg;
        /// <summary>
        /// Set at the start of every ScanFolder or ScanAndTransfer call and kept until the next
        /// one, so it reflects the most recent scan request.
        /// </summary>
        private bool m_bSendFB;

        public FolderScanner()
        {
        }

        /// <summary>
        /// Drops the message when feedback was not requested or nothing is subscribed, so the scan
        /// loops can report freely without checking either condition.
        /// </summary>
        private void fOnProgressMsg(string msg)
        {
            if (m_bSendFB)
                if (OnProgressMsg != null)
                {
                    OnProgressMsg(msg);
                }
        }

        /// <summary>檢查下載目錄內是否有任何待處理的檔案
        /// 
        /// </summary>
        /// <param name="sMyPath">作業目錄</param>
        /// <returns>True:有待處理檔案/False:無任何待處理檔案</returns>
        public static bool HasMatchingFiles(string sMyPath)
        {

            int cnt = 0;
            // Directory.GetDirectories throws if the download folder does not exist, so callers
            // must handle a missing folder themselves.
            string[] dirs = Directory.GetDirectories(Path.Combine(sMyPath, ResourceStringReader.ReadInternedString(96)), ResourceStringReader.ReadInternedString(115), SearchOption.TopDirectoryOnly);
            string sPattern = ResourceStringReader.ReadInternedString(245);
            foreach (String dir in dirs)
            {
                // Looks two levels down in each subfolder (data folder, then its subfolder), the
                // same place ScanAndTransfer reads from.
                string path = Path.Combine(Path.Combine(dir, ResourceStringReader.ReadInternedString(118)), ResourceStringReader.ReadInternedString(256));
                if (Directory.Exists(path))
                {
                    string[] files = Directory.GetFiles(path, sPattern, SearchOption.TopDirectoryOnly);
                    // Counts every match but only needs one; a subfolder without the nested path
                    // adds nothing.
                    cnt += files.Length;
                }
            }

            // Returns false when there are no subfolders, no nested folders or no matching files.
            return (cnt > 0);
        }


        /// <summary>依序處理下載目錄內各子目錄的作業檔
        ///
        /// </summary>
        /// <param name="sMyPath">作業目錄</param>
        /// <param name="bSendFB">是否傳送進度訊息?true:傳送/false:不傳送</param>
        /// <returns>處理結果</returns>
        internal MessageHost.WorkerState ScanFolder(string sMyPath, bool bSendFB)
        {
            // Unknow is returned unchanged when the download folder has no matching subfolders.
            MessageHost.WorkerState r = MessageHost.WorkerState.Unknow;
            m_bSendFB = bSendFB;
            string sDownload = Path.Combine(sMyPath, ResourceStringReader.ReadInternedString(96));
            string[] dirs = Directory.GetDirectories(sDownload, ResourceStringReader.ReadInternedString(115), SearchOption.TopDirectoryOnly);
            // The folder listing on the line above runs outside any try block, so a missing
            // download folder throws to the caller instead of producing a status.
            fOnProgressMsg(ResourceStringReader.ReadInternedString(273) + sDownload);
            string sPattern = ResourceStringReader.ReadInternedString(245);
            foreach (String dir in dirs)
            {
                fOnProgressMsg(ResourceStringReader.ReadInternedString(300) + Path.GetFileName(dir));
                string sDirData = Path.Combine(dir, ResourceStringReader.ReadInternedString(118));
                if (Directory.Exists(sDirData))
                {
                    string[] filesData = Directory.GetFiles(sDirData, sPattern, SearchOption.TopDirectoryOnly);
                    // Success is set for a folder that has a data folder only when no file failure
                    // was recorded before, so an earlier failure is kept.
                    if (r == MessageHost.WorkerState.Unknow || r == MessageHost.WorkerState.NoExistDir)
                        r = MessageHost.WorkerState.Success;
                    foreach (string sfile in filesData)
                    {
                        // Each file has its own try block, so an exception on one file is reported
                        // and recorded, and the loop goes on to the next file.
                        try
                        {
                            fOnProgressMsg(ResourceStringReader.ReadInternedString(331) + Path.GetFileName(sfile));
                            // Here the files are read from the data folder itself, not its nested
                            // subfolder, and they are left in place.
                            if (!fLoadingFile(sfile, ResourceBlobReader.ReadInt32(76) != 0))
                            {
                                fOnProgressMsg(ResourceStringReader.ReadInternedString(356));
                                // The last failure wins. If a later file throws, the status
                                // becomes Exception; a later successful file does not reset it.
                                r = MessageHost.WorkerState.UploadFail;
                            }
                        }
                        catch (Exception e)
                        {
                            fOnProgressMsg(ResourceStringReader.ReadInternedString(389) + ErrWarn.ExpSimpleStr(e));
                            r = MessageHost.WorkerState.Exception;
                        }
                    }
                }
                else
                {
                    fOnProgressMsg(ResourceStringReader.ReadInternedString(424));
                    // This overwrites any earlier status, including UploadFail or Exception.
                    // Example: folder A has a failing file and folder B has no data folder, so the
                    // result is NoExistDir.
                    r = MessageHost.WorkerState.NoExistDir;
                }
            }
            return r;
        }

        /// <summary>依序處理下載目錄內各子目錄的作業檔，處理成功的檔案移至上層目錄
        ///
        /// </summary>
        /// <param name="sMyPath">作業目錄</param>
        /// <param name="bSendFB">是否傳送進度訊息?true:傳送/false:不傳送</param>
        /// <returns>處理結果</returns>
        internal MessageHost.WorkerState ScanAndTransfer(string sMyPath, bool bSendFB)
        {
            // The status rules differ from ScanFolder. A missing nested folder is skipped without
            // changing the status, and Success replaces only Unknow.
            MessageHost.WorkerState r = MessageHost.WorkerState.Unknow;
            m_bSendFB = bSendFB;
            string sDownload = Path.Combine(sMyPath, ResourceStringReader.ReadInternedString(96));
            string[] dirs = Directory.GetDirectories(sDownload, ResourceStringReader.ReadInternedString(115), SearchOption.TopDirectoryOnly);
            fOnProgressMsg(ResourceStringReader.ReadInternedString(273) + sDownload);
            string sPattern = ResourceStringReader.ReadInternedString(245);
            foreach (String dir in dirs)
            {
                fOnProgressMsg(ResourceStringReader.ReadInternedString(300) + Path.GetFileName(dir));
                string sDirData = Path.Combine(dir, ResourceStringReader.ReadInternedString(118));
                // Files are read from this nested folder and moved one level up into sDirData on
                // success.
                string sDirSub = Path.Combine(sDirData, ResourceStringReader.ReadInternedString(256));
                if (Directory.Exists(sDirSub))
                {
                    string[] filesData = Directory.GetFiles(sDirSub, sPattern, SearchOption.TopDirectoryOnly);
                    if (r == MessageHost.WorkerState.Unknow)
                        r = MessageHost.WorkerState.Success;
                    foreach (string sfile in filesData)
                    {
                        try
                        {
                            fOnProgressMsg(ResourceStringReader.ReadInternedString(331) + Path.GetFileName(sfile));
                            // The move happens only after fLoadingFile returns true, so a file
                            // that throws stays in the nested folder and is found again on the
                            // next scan.
                            if (fLoadingFile(sfile, ResourceBlobReader.ReadInt32(124) != 0))
                            {
                                // File.Move throws if a file of that name already exists in
                                // sDirData. The catch below then records Exception, and the source
                                // file stays where it was.
                                File.Move(sfile, Path.Combine(sDirData, Path.GetFileName(sfile)));
                            }
                            else
                            {
                                fOnProgressMsg(ResourceStringReader.ReadInternedString(356));
                                r = MessageHost.WorkerState.UploadFail;
                            }
                        }
                        catch (Exception e)
                        {
                            fOnProgressMsg(ResourceStringReader.ReadInternedString(389) + ErrWarn.ExpSimpleStr(e));
                            r = MessageHost.WorkerState.Exception;
                        }
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// bValidate picks between the validating reader, opened with Open_Rd, and the plain
        /// reader. A normal return yields true. Errors in loading, reading, writing or saving
        /// propagate as exceptions to the caller's catch.
        /// </summary>
        private bool fLoadingFile(string sFile, bool bValidate)
        {
            bool bOK = false;
            int iCount = 0;
            ConfigFile xml;
            if (bValidate)
            {
                xml = new ValidatingConfigFile(sFile, ConfigOptions.Open_Rd);
            }
            else
            {
                xml = new ConfigFile(sFile);
            }
            if (xml == null)
            {
                return bOK;
            }
            bOK = true;
            // This count drives a 1-based loop over indexed entries. A count of 0 or less skips
            // the loop, so nothing is written or saved.
            iCount = xml.GetValue<int>(TagPath.Join(ResourceStringReader.ReadInternedString(471), ResourceStringReader.ReadInternedString(492)));
            for (int i = 1; i <= iCount; i++)
            {
                // Builds the entry's indexed path for i = 1..iCount. sStateKey then points at that
                // entry's state field.
                string sOrderKey = TagPath.Indexed(ResourceStringReader.ReadInternedString(513), i);
                string sStateKey = sOrderKey + ResourceStringReader.ReadInternedString(530);
                // Only entries whose state equals this value are rewritten. Entries in any other
                // state are left as they were.
                if (xml.GetValue<string>(sStateKey) == ResourceStringReader.ReadInternedString(547))
                {
                    bOK = ResourceBlobReader.ReadInt32(164) != 0;
                    // Three child items under the same parent each get the same three fields. The
                    // first field gets one shared value, and the other two get a value specific to
                    // that item.
                    string sItems = TagPath.Child(sOrderKey, ResourceStringReader.ReadInternedString(568));
                    string sItem = TagPath.Child(sItems, ResourceStringReader.ReadInternedString(581));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(606)), ResourceStringReader.ReadInternedString(625));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(652)), ResourceStringReader.ReadInternedString(659));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(676)), ResourceStringReader.ReadInternedString(659));
                    // sItem is reused for the second item, and each item's path is built from
                    // sItems.
                    sItem = TagPath.Child(sItems, ResourceStringReader.ReadInternedString(683));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(606)), ResourceStringReader.ReadInternedString(625));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(652)), ResourceStringReader.ReadInternedString(708));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(676)), ResourceStringReader.ReadInternedString(708));
                    sItem = TagPath.Child(sItems, ResourceStringReader.ReadInternedString(731));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(606)), ResourceStringReader.ReadInternedString(625));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(652)), ResourceStringReader.ReadInternedString(748));
                    ((IConfigWriter)xml).SetValue(TagPath.Join(sItem, ResourceStringReader.ReadInternedString(676)), ResourceStringReader.ReadInternedString(748));
                    ((IConfigWriter)xml).SetValue(sStateKey, ResourceStringReader.ReadInternedString(771));
                    ((IConfigWriter)xml).Save();
                    // This overrides the flag read just above, so every matching entry ends with
                    // bOK true.
                    bOK = true;
                }
            }
            return bOK;
        }

        private struct MessageTexts
        {
            internal static string Message1;
            internal static string Message2;
            internal static string Message3;
            internal static string Message4;
            internal static string Message5;
            internal static string Message6;
            internal static string Message7;
            internal static string Message8;
            internal static string Message9;
            internal static string Message10;
            internal static string Message11;
            internal static string Message12;
            internal static string Message13;
        }

        private struct PathTexts
        {
            internal static string Path1;
            internal static string Path2;
            internal static string Path3;
            internal static string Path4;
        }
    }

}
