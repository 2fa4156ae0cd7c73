using System.Diagnostics;

namespace App
{
    /// <summary>
    /// The program's log: each entry goes to the trace listeners with its title as category.
    /// </summary>
    public sealed class Logger
    {
        private static readonly Logger instance = new Logger();

        private Logger()
        {
        }

        public static Logger GetInstance(string name)
        {
            return instance;
        }

        public void Write(string title, string text)
        {
            Trace.WriteLine(text, title);
        }
    }
}
