using System.Configuration;

namespace App
{
    /// <summary>
    /// Reads the program's configured values (the appSettings of its .config file) by key.
    /// </summary>
    public sealed class StateStore
    {
        public AppSettings2 Read(string key) => new AppSettings2(ConfigurationManager.AppSettings[key]);
    }
}
