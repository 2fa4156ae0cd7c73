using System.Diagnostics;

namespace App
{
    /// <summary>
    /// Status lines of a pump or data run, written to the trace log under the title given to Open.
    /// </summary>
    public sealed class StatusDisplay : ILogSink
    {
        private string title;

        public StatusDisplay(object owner)
        {
        }

        bool ILogSink.IsConnected => title != null;

        void ILogSink.Open(string text) => title = text;

        void ILogSink.Write(string text) => Trace.WriteLine(text, title);

        void ILogSink.WriteLine(string text) => Trace.WriteLine(text, title);

        void ILogSink.Log(string text) => Trace.WriteLine(text, title);

        void ILogSink.Warn(string text) => Trace.WriteLine(text, title);

        void ILogSink.Send(string text) => Trace.WriteLine(text, title);

        void ILogSink.Close()
        {
            Trace.Flush();
            title = null;
        }
    }
}
