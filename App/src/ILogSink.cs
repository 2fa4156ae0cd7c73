namespace App
{
    /// <summary>
    /// Where status and trace lines go: a status view or a log file.
    /// </summary>
    public interface ILogSink
    {
        bool IsConnected { get; }

        void Open(string text);

        void Write(string text);

        void WriteLine(string text);

        void Log(string text);

        void Warn(string text);

        void Send(string text);

        void Close();
    }
}
