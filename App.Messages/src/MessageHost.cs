/*
 * Defines a worker state enum whose later members reuse earlier values as result codes, plus
 * static text fragments for usage help and file name suffixes.
 */
namespace App.Messages
{
    internal sealed class MessageHost
    {
        internal enum WorkerState : int
        {
            Idle = 0,
            Starting = 1,
            Running = 2,
            Paused = 3,
            Stopping = 4,
            Stopped = 5,
            Faulted = 999,
            /// <summary>
            /// Result aliases share numbers with lifecycle states: Success equals Idle (0) and
            /// Unknow equals Faulted (999), so a value alone cannot tell them apart.
            /// </summary>
            Success = Idle,
            UploadFail = Starting,
            Exception = Running,
            NoExistDir = Paused,
            Unknow = Faulted
        }
        internal struct UiText
        {
            /// <summary>
            /// These fields are static but not readonly, so any code can reassign them.
            /// </summary>
            internal static string FirstText = @"Usage: ";
            internal static string SecondText = @"  a.exe [ArgKeys] DataPath [ResultPath]";
            internal static string ThirdText = "\n    where [ArgKeys] = [ArgKey [ArgKey ..]]";
            internal static string FourthText = "\n      and ArgKey = -all|-ALL: indicates that ..";
            internal static string FifthText = @"                       need to rebuild ..";
            internal static string SixthText = @"                       need to provide DataPath dir ..";
            internal static string SeventhText = "\n      and DataPath is a valid directory that ..";
            /// <summary>
            /// The verbatim @ keeps the backslash as a literal path separator, while "\n" in the
            /// non-verbatim strings is a newline.
            /// </summary>
            internal static string EighthText = @"\sls.csv";
            internal static string NinthText = @"\..";
            internal static string TenthText = @"\result.csv";
            internal static string EleventhText = "1";
        }
    }
}
