using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.Programs
{
    /// <summary>
    /// App.Messages reads hidden values from its first scan on, so its result writing is reached
    /// through the program's own classes directly.
    /// </summary>
    public class ToolTests
    {
        static readonly Type Program = Type.GetType("App.Messages.Program, App.Messages", true);
        static readonly Type State = Type.GetType("App.Messages.MessageHost+WorkerState, App.Messages", true);

        static void WriteResults(string resultPath, int scanned, int imported, bool waiting)
        {
            Program.GetMethod("WriteResults", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { resultPath, Enum.ToObject(State, scanned), Enum.ToObject(State, imported), waiting });
        }

        [Fact]
        public void MessagesToolWritesBothResultsToItsResultPath()
        {
            string dir = Tests.Library.TempDir.Make();
            WriteResults(dir, 1, 999, true);
            Assert.Equal("1,999", File.ReadAllText(Path.Combine(dir, "result.csv")));
            Assert.Equal("1", File.ReadAllText(Path.Combine(dir, "sls.csv")));
        }
    }
}
