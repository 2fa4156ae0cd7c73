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

        internal event LogHandler LogWritten;

        private bool writeLog;
        /// <summary>
        /// インポートフォルダのファイルを読み込んで、出力ファイルに書き出します.
        /// </summary>
        /// <param name="importPath">インポートパス</param>
        /// <param name="outputLog">ログ出力有無</param>
        /// <returns>処理結果</returns>
        internal MessageHost.WorkerState ScanFiles(string importPath, bool outputLog)
        {
            // Starting result; it is replaced by the success value after the output is written, or
            // by the failure value if anything inside the try block throws.
            MessageHost.WorkerState result = (MessageHost.WorkerState)ResourceBlobReader.ReadInt32(0);
            // Must be set before the first WriteLog call below, since WriteLog reads this field.
            writeLog = outputLog;
            string workFolder = SettingsHolder.cc597f04714932fd2a1eaca27aad7fc0f(Nimbus.cc597f04714932fd2a1eaca27aad7fc0f(importPath), ResourceStringReader.ReadInternedString(1));
            var sourcePath = importPath;
            var outputFolder = workFolder;
            var filePrefix = ResourceStringReader.ReadInternedString(20);
            string outputFile;
            string[] fileNames; // ファイル名の配列
            DateTime now = Pebble.cc597f04714932fd2a1eaca27aad7fc0f();
            outputFile = Falcon.cc597f04714932fd2a1eaca27aad7fc0f(Kelp.cc597f04714932fd2a1eaca27aad7fc0f(sourcePath, Opal.cc597f04714932fd2a1eaca27aad7fc0f(outputFolder, filePrefix, Willow.cc597f04714932fd2a1eaca27aad7fc0f(ref now, ResourceStringReader.ReadInternedString(37)))), ResourceStringReader.ReadInternedString(66));
            WriteLog(SettingsHolder.cc597f04714932fd2a1eaca27aad7fc0f(ResourceStringReader.ReadInternedString(73), outputFile));
            // Runs before the try block, so an exception while listing the import folder reaches
            // the caller instead of becoming a failure result.
            fileNames = Arbor.cc597f04714932fd2a1eaca27aad7fc0f(Kelp.cc597f04714932fd2a1eaca27aad7fc0f(importPath, ResourceStringReader.ReadInternedString(96)), ResourceStringReader.ReadInternedString(115), (SearchOption)ResourceBlobReader.ReadInt32(4));
            try
            {
                c6db08df9f3096cc61b415c4015adeed2 importer;
                importer = new c6db08df9f3096cc61b415c4015adeed2();
                importer.c5319cb177d6ef994925c3df60404e6c3 = importPath; // インポート対象の DataSet 名
                string tableName; // テーブル名
                string[] files = fileNames;
                for (int index = ResourceBlobReader.ReadInt32(8); index < files.Length; index += ResourceBlobReader.ReadInt32(16))
                {
                    tableName = Kelp.cc597f04714932fd2a1eaca27aad7fc0f(files[index], ResourceStringReader.ReadInternedString(118));
                    // Names that fail this check are only logged and skipped; the loop still goes
                    // on to the next file.
                    if (Delta.cc597f04714932fd2a1eaca27aad7fc0f(tableName))
                    {
                        WriteLog(SettingsHolder.cc597f04714932fd2a1eaca27aad7fc0f(ResourceStringReader.ReadInternedString(135), tableName));
                        importer.c5f1b00e789955bf21f3630fb5c6585e6(Kelp.cc597f04714932fd2a1eaca27aad7fc0f(tableName, ResourceStringReader.ReadInternedString(164)), ResourceBlobReader.ReadInt32(12) != 0);
                    }
                    else
                    {
                        WriteLog(SettingsHolder.cc597f04714932fd2a1eaca27aad7fc0f(ResourceStringReader.ReadInternedString(171), tableName));
                    }
                }
                // Written once, after every file has been handled, so one table's failure leaves
                // no partial output from this run.
                importer.cb61864bc566e6d6b824cb81fbb56ba23(outputFile);
                WriteLog(ResourceStringReader.ReadInternedString(214));
                result = (MessageHost.WorkerState)ResourceBlobReader.ReadInt32(20);
            }
            catch (Exception e)
            {
                // Every exception is caught here, but its message reaches listeners only when
                // logging was requested.
                WriteLog(c2025d775b4895d395c22f1b9666ce521.c40fdb25c4ba9e29e8bae0f9eb2e52b82(e));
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
            // Messages are dropped when logging is off or no handler has subscribed.
            if (writeLog)
            {
                // 進捗管理
                if (LogWritten != null)
                {
                    TimerHolder.c20a4ea397dbca3700b6aaa0e46d7d341(LogWritten, message);
                }
            }
        }
    }

    /// <summary>アセンブリバーションチェック用のアトリビュート</summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        /// <summary>
        /// The argument is not stored.
        /// </summary>
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
