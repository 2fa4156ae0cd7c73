using System.IO;

namespace App
{
    /// <summary>
    /// A log sink that appends each line to the file it was opened on.
    /// </summary>
    public sealed class Uploader : ILogSink
    {
        private TextWriter writer;

        public Uploader(string path)
        {
            StreamWriter file = File.AppendText(path);
            file.AutoFlush = true;
            writer = TextWriter.Synchronized(file);
        }

        bool ILogSink.IsConnected => writer != null;

        void ILogSink.Open(string text) => writer.WriteLine(text);

        void ILogSink.Write(string text) => writer.Write(text);

        void ILogSink.WriteLine(string text) => writer.WriteLine(text);

        void ILogSink.Log(string text) => writer.WriteLine(text);

        void ILogSink.Warn(string text) => writer.WriteLine(text);

        void ILogSink.Send(string text) => writer.WriteLine(text);

        void ILogSink.Close()
        {
            writer.Close();
            writer = null;
        }
    }
}
