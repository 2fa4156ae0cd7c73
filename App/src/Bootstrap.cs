using System;
using System.IO;
using System.Reflection;

namespace App
{
    /// <summary>
    /// Start-up set-up, run first by Launcher.Main (as TestPlanRunner's Bootstrap.Run): an assembly that is
    /// not found is loaded from the app's embedded resource of its name, through the decoder.
    /// </summary>
    internal static class Bootstrap
    {
        internal static void Initialize()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromResource;
        }

        private static Assembly ResolveFromResource(object sender, ResolveEventArgs args)
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(args.Name.Split(',')[0]);
            return stream == null ? null : Assembly.Load(ResourceDecoder.Decode(97L, stream));
        }
    }
}
