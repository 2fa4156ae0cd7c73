/*
 * Runs start-up initialisation, then obtains a Mutex from a call that also sets a flag by
 * reference, and starts MainForm only when that flag comes back true.
 */
namespace App
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Launcher
    {
        private static Mutex instanceMutex;

        [STAThread]
        private static void Main(string[] args)
        {
            Bootstrap.Initialize();
            Holder023.Invoke();
            Holder004.Invoke(ResourceLookup.GetFlag(0xf6ec) != 0);
            bool e = false;
            instanceMutex = InstanceHolder1032.Invoke(ResourceLookup.GetFlag(0xf6f0) != 0, StringTable.GetString(0xd96f), ref e);
            if (e)
            {
                StaticHolder07.Invoke(new MainForm());
            }
        }
    }
}
