using System;
using System.IO;

namespace App
{
    /// <summary>
    /// Names, folders and file paths of the running program. Settings files sit in the program
    /// folder; data and logs in a per-user folder named after the program, created on first use.
    /// </summary>
    public static class HostInfo2
    {
        public static readonly string ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ApplicationName = System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
        public static readonly string[] Names = { Environment.MachineName, Environment.UserName, ApplicationName };

        public static readonly string DataFolder = Folder("Data");
        public static string DataDirectory => DataFolder;
        public static readonly string LogFolder = Folder("Log");
        public static string LogDirectory => LogFolder;
        public static readonly string TracePath = LogFolder + "Trace.log";
        public static readonly string DataFilePath = DataFolder + "TrialTracker.xml";

        public static readonly string ConfigPath = InProgramFolder("Config.xml");
        public static readonly string Path = InProgramFolder("ControlSettings.xml");
        public static readonly string FilePath = InProgramFolder("PumpSettings.xml");
        public static readonly string FileName = InProgramFolder("DocumentStore.xml");
        public const string SettingsFileName = "Settings.xml";
        public static readonly string SettingsPath = InProgramFolder(SettingsFileName);
        public static readonly string SettingsFilePath = InProgramFolder("ServiceConfig.xml");
        public static readonly string ConfigFilePath = InProgramFolder("ProgramSettings.xml");
        public static readonly string CalibrationFilePath = InProgramFolder("Calibration.xml");

        public static readonly string ImageGuidePath = InProgramFolder("Media", "Guide.jpg");
        public static readonly string StartVideoPath = InProgramFolder("Media", "Start.wmv");
        public static readonly string MeasureVideoPath = InProgramFolder("Media", "Measure.wmv");
        public static readonly string FinishVideoPath = InProgramFolder("Media", "Finish.wmv");
        public static readonly string VideoFile = InProgramFolder("Media", "Video.wmv");

        public const string Connecting = "Connecting";
        public const string Running = "Running";
        public const string Finished = "Finished";

        /// <summary>
        /// Seconds between registration prompts, and the distance RegistrationManager reports.
        /// </summary>
        public const int RepeatInterval = 3600;
        public const double Distance = 0;

        /// <summary>
        /// Milliseconds between UsageTracker's runs of ActiveSession.Poll, ClientInfo.Verify and the
        /// preferences' save and load.
        /// </summary>
        public const double SessionInterval = 1000, VerifyInterval = 60000, SaveInterval = 60000, LoadInterval = 60000;

        /// <summary>
        /// The licence tiers' info, trial info and title texts. InfoText1-8 (TrialInfoText* in the
        /// trial tier) fill the report's fields 1-8 through Licensing.InfoText1-8 (MainForm3); the
        /// title texts are read by Licensing.TitleText1-4. The texts are not in this source, so they
        /// stay empty (README).
        /// </summary>
        public static readonly string InfoText1 = "", InfoText2 = "", InfoText3 = "", InfoText4 = "", InfoText5 = "", InfoText6 = "", InfoText7 = "", InfoText8 = "",
            TrialInfoText1 = "", TrialInfoText2 = "", TrialInfoText4 = "", TrialInfoText5 = "", TrialInfoText6 = "", TrialInfoText7 = "",
            TitleText1 = "", TitleText2 = "", TitleText3 = "", TitleText4 = "",
            WatermarkTitleText1 = "", WatermarkTitleText2 = "", WatermarkTitleText3 = "", WatermarkTitleText4 = "";

        private static string InProgramFolder(params string[] parts) => System.IO.Path.Combine(ApplicationDirectory, System.IO.Path.Combine(parts));

        private static string Folder(string name) => Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationName, name)).FullName + System.IO.Path.DirectorySeparatorChar;
    }
}
