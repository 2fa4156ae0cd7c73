/*
 * Scans subdirectories under an import path, feeds a file from each one that has the expected
 * child folder into a single Importer, and writes the combined result to one timestamped output
 * file. ScanFiles drives the run. WriteLog passes progress messages to LogWritten only when
 * logging was requested for that call.
 */
using System;
using System.IO;
namespace App.Messages
{
    /// <summary>
    /// インポート DAO.
    /// </summary>
    internal sealed class Logger
    {
        /// <summary>
        /// 進捗管理データ
        /// </summary>
        internal delegate void LogHandler(string msg);

        /// <summary>
        /// Raised by WriteLog for each progress message; if nothing subscribes, the messages are
        /// dropped.
        /// </summary>
        internal event LogHandler LogWritten;

        /// <summary>
        /// Set on each ScanFiles call, so it controls logging until the next scan.
        /// </summary>
        private bool writeLog;
        /// <summary>
        /// インポートフォルダのファイルを読み込んで、出力ファイルに書き出します.
        /// </summary>
        /// <param name="importPath">インポートパス</param>
        /// <param name="outputLog">ログ出力有無</param>
        /// <returns>処理結果</returns>
        internal MessageHost.WorkerState ScanFiles(string importPath, bool outputLog)
        {
            MessageHost.WorkerState result = (MessageHost.WorkerState)ResourceBlobReader.ReadInt32(0);
            // Must be set before the first WriteLog call below, or the messages would follow the
            // previous call's setting.
            writeLog = outputLog;
            string workFolder = string.Concat(Path.GetDirectoryName(importPath), ResourceStringReader.ReadInternedString(1));
            var sourcePath = importPath;
            var outputFolder = workFolder;
            var filePrefix = ResourceStringReader.ReadInternedString(20);
            string outputFile;
            string[] fileNames; // ファイル名の配列
            DateTime now = DateTime.Now;
            // Joins a resource prefix and the current time, in a resource format, onto the work
            // folder, then combines that with the import path and changes the extension.
            outputFile = Path.ChangeExtension(Path.Combine(sourcePath, string.Concat(outputFolder, filePrefix, now.ToString(ResourceStringReader.ReadInternedString(37)))), ResourceStringReader.ReadInternedString(66));
            WriteLog(string.Concat(ResourceStringReader.ReadInternedString(73), outputFile));
            // Runs outside the try, so a failing directory search throws to the caller instead of
            // giving the error state.
            fileNames = Directory.GetDirectories(Path.Combine(importPath, ResourceStringReader.ReadInternedString(96)), ResourceStringReader.ReadInternedString(115), (SearchOption)ResourceBlobReader.ReadInt32(4));
            try
            {
                // One importer collects every table read in the loop and writes once afterwards.
                Importer importer = new Importer();
                importer.DataSetName = importPath; // インポート対象の DataSet 名
                string tableName; // テーブル名
                string[] files = fileNames;
                for (int index = ResourceBlobReader.ReadInt32(8); index < files.Length; index += ResourceBlobReader.ReadInt32(16))
                {
                    tableName = Path.Combine(files[index], ResourceStringReader.ReadInternedString(118));
                    // A folder without the expected child directory is logged and skipped instead
                    // of failing the run.
                    if (Directory.Exists(tableName))
                    {
                        WriteLog(string.Concat(ResourceStringReader.ReadInternedString(135), tableName));
                        importer.ReadFile(Path.Combine(tableName, ResourceStringReader.ReadInternedString(164)), ResourceBlobReader.ReadInt32(12) != 0);
                    }
                    else
                    {
                        WriteLog(string.Concat(ResourceStringReader.ReadInternedString(171), tableName));
                    }
                }
                // Runs only if every read succeeded, because any exception jumps to the catch.
                importer.WriteFile(outputFile);
                WriteLog(ResourceStringReader.ReadInternedString(214));
                result = (MessageHost.WorkerState)ResourceBlobReader.ReadInt32(20);
            }
            catch (Exception e)
            {
                WriteLog(e.Message);
                result = (MessageHost.WorkerState)ResourceBlobReader.ReadInt32(24);
            }
            return result;
        }
        // 機能

        /// <summary>
        /// ログを出力します.
        /// </summary>
        /// <param name="message">出力するログ</param>
        private void WriteLog(string message)
        {
            // Both checks are needed: one suppresses logging, and the other avoids invoking a null
            // event.
            if (writeLog)
            {
                // 進捗管理
                if (LogWritten != null)
                {
                    LogWritten(message);
                }
            }
        }
    }

    /// <summary>アセンブリバーションチェック用のアトリビュート</summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        /// <summary>
        /// The argument is accepted but not stored.
        /// </summary>
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
