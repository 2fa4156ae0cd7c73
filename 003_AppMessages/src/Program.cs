using System;
namespace App.Messages
{
    internal sealed class Program
    {
        /// <summary>
        /// -all|-ALL scans every job file of the data folders again (ScanFolder); otherwise the new
        /// files are scanned and moved up (ScanAndTransfer). The data folder is then imported.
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
            FolderScanner scanner = new FolderScanner();
            scanner.OnProgressMsg += Console.WriteLine;
            if (all)
            {
                scanner.ScanFolder(paths[0], true);
            }
            else
            {
                scanner.ScanAndTransfer(paths[0], true);
            }
            Logger logger = new Logger();
            logger.LogWritten += Console.WriteLine;
            logger.ScanFiles(paths[0], true);
        }
    }
}
