using System;
using System.Linq;

namespace App
{
    /// <summary>
    /// Switches given on the command line as -name or /name.
    /// </summary>
    public static class CommandLine
    {
        public static readonly Switch Demo = new Switch("demo");
        public static readonly Switch Watermark = new Switch("watermark");

        public sealed class Switch
        {
            private readonly string name;

            public Switch(string name)
            {
                this.name = name;
            }

            public bool IsSet => Environment.GetCommandLineArgs().Skip(1).Any(a => a.TrimStart('-', '/').Equals(name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
