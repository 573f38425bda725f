/*
 * Exposes two list-file paths as read-only application-scoped settings and the operator's
 * control-processor and display-manager choices as read-write user-scoped settings, all through a
 * single synchronized Default instance.
 */
using System.Configuration;

namespace CydaVik.Properties
{
    /// <summary>
    /// The site's list files and the operator's last choices; the user-scoped choices are saved
    /// when the program closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Application-scoped settings have only getters, and ApplicationSettingsBase never saves
        /// them, so these paths come from the configuration file or the default below.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("ControlProcessors.txt")]
        public string ControlProcessorsFilePath => (string)this[nameof(ControlProcessorsFilePath)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("DisplayManagers.txt")]
        public string DisplayManagersFilePath => (string)this[nameof(DisplayManagersFilePath)];

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedControlProcessors
        {
            get => (string)this[nameof(SelectedControlProcessors)];
            set => this[nameof(SelectedControlProcessors)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("(Default)")]
        public string SelectedDisplayManager
        {
            get => (string)this[nameof(SelectedDisplayManager)];
            set => this[nameof(SelectedDisplayManager)] = value;
        }
    }
}
