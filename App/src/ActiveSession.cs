using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The session with the connected unit and the record read from it. Poll marks the session
    /// active while the unit is connected and reads the record on the first poll that finds it.
    /// </summary>
    public static class ActiveSession
    {
        public static CalibrationRecord Current { get; private set; }

        public static CalibrationRecord Record => Current;

        public static CalibrationRecord Configuration => Current;

        public static bool IsActive { get; set; }

        public static bool IsDirty { get; set; }

        public static string MachineName => Environment.MachineName;

        public static string SerialNumber => AppState.SerialNumber;

        public static string ProductName => Application.ProductName;

        public static string Version => Application.ProductVersion;

        public static void Poll()
        {
            IsActive = ControlHost.GetInstance().IsConnected;
            if (IsActive && Current == null)
            {
                Current = new CalibrationRecord();
                Current.Load();
            }
        }
    }
}
