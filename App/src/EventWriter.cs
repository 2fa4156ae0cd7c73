using System.IO;

namespace App
{
    /// <summary>
    /// Text log file of the calculators; Open appends to the file, any other mode starts it anew.
    /// </summary>
    public sealed class EventWriter : StreamWriter
    {
        public EventWriter(string path, FileAccessMode mode) : base(path, mode == FileAccessMode.Open)
        {
        }
    }
}
