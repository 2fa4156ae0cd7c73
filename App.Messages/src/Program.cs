using System;
using System.IO;
namespace App.Messages
{
    internal sealed class Program
    {
        /// <summary>
        /// -all|-ALL scans every job file of the data folders again (ScanFolder); otherwise the new
        /// files are scanned and moved up (ScanAndTransfer). The data folder is then imported, and the
        /// results go to ResultPath (by default the folder above DataPath).
        /// </summary>
        private static void Main(string[] args)
        {
            bool all = Array.Exists(args, a => a == "-all" || a == "-ALL");
            string[] paths = Array.FindAll(args, a => !a.StartsWith("-"));
            if (paths.Length == 0)
            {
                Console.WriteLine(MessageHost.UiText.FirstText + MessageHost.UiText.SecondText);
                Console.WriteLine(MessageHost.UiText.ThirdText);
                Console.WriteLine(MessageHost.UiText.FourthText);
                Console.WriteLine(MessageHost.UiText.FifthText);
                Console.WriteLine(MessageHost.UiText.SixthText);
                Console.WriteLine(MessageHost.UiText.SeventhText);
                return;
            }
            string resultPath = paths.Length > 1 ? paths[1] : paths[0] + MessageHost.UiText.NinthText;
            MessageHost.WorkerState scanned;
            FolderScanner scanner = new FolderScanner();
            scanner.OnProgressMsg += Console.WriteLine;
            if (all)
            {
                scanned = scanner.ScanFolder(paths[0], true);
            }
            else
            {
                scanned = scanner.ScanAndTransfer(paths[0], true);
            }
            Logger logger = new Logger();
            logger.LogWritten += Console.WriteLine;
            MessageHost.WorkerState imported = logger.ScanFiles(paths[0], true);
            WriteResults(resultPath, scanned, imported, FolderScanner.HasMatchingFiles(paths[0]));
        }

        /// <summary>
        /// result.csv holds the scan's and the import's WorkerState as one comma-separated line;
        /// sls.csv holds "1" while job files still wait in the download folders, otherwise nothing.
        /// </summary>
        internal static void WriteResults(string resultPath, MessageHost.WorkerState scanned, MessageHost.WorkerState imported, bool waiting)
        {
            File.WriteAllText((resultPath + MessageHost.UiText.EighthText).Replace('\\', Path.DirectorySeparatorChar), waiting ? MessageHost.UiText.EleventhText : string.Empty);
            File.WriteAllText((resultPath + MessageHost.UiText.TenthText).Replace('\\', Path.DirectorySeparatorChar), (int)scanned + "," + (int)imported);
        }
    }
}
