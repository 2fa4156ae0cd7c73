using System.Configuration;

namespace App
{
    /// <summary>
    /// The user settings kept between runs.
    /// </summary>
    internal sealed class Preferences : ApplicationSettingsBase
    {
        public static Preferences Default { get; } = (Preferences)Synchronized(new Preferences());

        public static Preferences Instance => Default;

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DeviceOpen
        {
            get => (bool)this[nameof(DeviceOpen)];
            set => this[nameof(DeviceOpen)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserName
        {
            get => (string)this[nameof(UserName)];
            set => this[nameof(UserName)] = value;
        }

        public void Load() => Reload();
    }
}
