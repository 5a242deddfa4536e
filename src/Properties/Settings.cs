/*
 * Keeps the user's language and last firmware file name between runs; each property reaches its
 * value through an indexer key that must match the property's own name.
 */
using System.Configuration;

namespace CableTester.Properties
{
    /// <summary>
    /// The user's settings, kept between runs: the chosen language and the last firmware file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps one shared instance, so every caller of Default gets the same object
        /// and access from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public byte Language
        {
            get { return (byte)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DefaultProgramFileName
        {
            get { return (string)this["DefaultProgramFileName"]; }
            set { this["DefaultProgramFileName"] = value; }
        }
    }
}
