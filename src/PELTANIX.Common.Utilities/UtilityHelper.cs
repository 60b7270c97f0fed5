using System;
using System.Configuration;

namespace PELTANIX.Common.Utilities
{
    /// <summary>The Utility Helper that contains the utility methods</summary>
    public static class UtilityHelper
    {
        /// <summary> Gets the string value from the value specified. if nothing found, 
        /// returns a blank string</summary>
        /// <param name="obj">The object.</param>
        /// <returns>The valid string</returns>
        public static string GetValidString(object obj)
        {
            return GetValidString(obj, string.Empty);
        }

        /// <summary>Gets the string value from the value specified. if nothing found, returns the default value
        /// that is sent.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The valid string</returns>
        public static string GetValidString(object obj, string defaultValue)
        {
            try
            {
                // DBNull.Value is checked alongside null so that values read from data rows and
                // readers also fall back to the default.
                if (obj == DBNull.Value || obj == null)
                {
                    return defaultValue;
                }

                // An empty string is returned as is, not replaced by the default.
                return obj.ToString();
            }
            catch
            {
                // If ToString throws, the default is returned instead of the exception
                // propagating.
                return defaultValue;
            }
        }

        /// <summary>Gets the configuration value from the configuration file (web.config or app.config).
        /// If not found, then returns a blank string</summary>
        /// <param name="appSettingKey">The application setting key.</param>
        /// <returns>The valid string value from the configuration file</returns>
        public static string GetConfigValue(string appSettingKey)
        {
            // A missing key yields null from AppSettings, which becomes an empty string.
            return GetValidString(ConfigurationManager.AppSettings[appSettingKey]);
        }

        /// <summary>Gets the configuration value from the configuration file (web.config or app.config).
        /// If not found, then returns the "default value"</summary>
        /// <param name="appSettingKey">The application setting key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The valid string value from the configuration file</returns>
        public static string GetConfigValue(string appSettingKey, string defaultValue)
        {
            // The default applies only when the key is missing. A key that is present but empty
            // returns "".
            return GetValidString(ConfigurationManager.AppSettings[appSettingKey], defaultValue);
        }

        /// <summary>
        /// Determines whether [is core system type] [the specified type].
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>boolean</returns>
        public static bool IsCoreSystemType(Type type)
        {
            // Matches are by exact type, so byte, char, TimeSpan and DateTimeOffset are excluded.
            // Nullable enums are also excluded, since IsEnum is false for Nullable<T>. A null type
            // throws at IsEnum.
            return (type == typeof (string) || type == typeof (short) || type == typeof(short?) || 
                type == typeof (int) || type == typeof(int?) || 
                type == typeof (long) || type == typeof(long?) || 
                type == typeof (decimal) || type == typeof(decimal?) || 
                type == typeof (double) || type == typeof(double?) || 
                type == typeof(DateTime) || type == typeof(DateTime?) || 
                type == typeof(Guid) || type == typeof(Guid?) || 
                type == typeof(bool) || type == typeof(bool?) || 
                type == typeof(float) || type == typeof(float?) || 
                type.IsEnum);
        }
    }
}
