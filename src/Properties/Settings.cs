/*
 * Keeps four per-user strings for frmNew through the .NET settings system. Each property reads and
 * writes the settings store under a key equal to its own name and starts as an empty string. All
 * code shares the one synchronized instance returned by Default, and changes stay in memory until
 * Save is called on that instance.
 */
using System.Configuration;

namespace VelveVio.Properties
{
    /// <summary>
    /// The paths frmNew keeps between runs, saved per user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key must match the property name exactly, because the indexer throws on a
        /// key it does not know.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string path1
        {
            get { return (string)this["path1"]; }
            set { this["path1"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string path_ref
        {
            get { return (string)this["path_ref"]; }
            set { this["path_ref"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string path_point
        {
            get { return (string)this["path_point"]; }
            set { this["path_point"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string field_target
        {
            get { return (string)this["field_target"]; }
            set { this["field_target"] = value; }
        }
    }
}
