/*
 * Checks UtilityHelper's fallbacks for null, DBNull and failing conversions, its configuration
 * lookup, and which types it treats as core system types.
 */
using System;
using Xunit;

namespace PELTANIX.Common.Utilities.Tests
{
    /// <summary>Tests of the UtilityHelper class</summary>
    public class UtilityHelperTests
    {
        /// <summary>A value whose ToString fails</summary>
        private class Unprintable
        {
            /// <summary>
            /// Throwing here lets the test check that GetValidString falls back to the default
            /// instead of passing the exception on.
            /// </summary>
            public override string ToString()
            {
                throw new InvalidOperationException();
            }
        }

        [Fact]
        public void ValidStringIsValueTextOrDefault()
        {
            // Without a default argument the fallback is an empty string.
            Assert.Equal(string.Empty, UtilityHelper.GetValidString(null));
            Assert.Equal("default", UtilityHelper.GetValidString(DBNull.Value, "default"));
            Assert.Equal("default", UtilityHelper.GetValidString(new Unprintable(), "default"));
            Assert.Equal("42", UtilityHelper.GetValidString(42, "default"));
        }

        [Fact]
        public void ConfigValueIsReadFromAppSettingsOrDefault()
        {
            // Needs TestSetting set to configured in the test project's configuration file.
            Assert.Equal("configured", UtilityHelper.GetConfigValue("TestSetting"));
            Assert.Equal(string.Empty, UtilityHelper.GetConfigValue("MissingSetting"));
            Assert.Equal("default", UtilityHelper.GetConfigValue("MissingSetting", "default"));
        }

        [Fact]
        public void CoreSystemTypesAreTheListedTypesTheirNullablesAndEnums()
        {
            Assert.True(UtilityHelper.IsCoreSystemType(typeof(string)));
            // A nullable of a listed type and an enum such as DayOfWeek count too. Object and
            // arrays do not.
            Assert.True(UtilityHelper.IsCoreSystemType(typeof(DateTime?)));
            Assert.True(UtilityHelper.IsCoreSystemType(typeof(DayOfWeek)));
            Assert.False(UtilityHelper.IsCoreSystemType(typeof(object)));
            Assert.False(UtilityHelper.IsCoreSystemType(typeof(byte[])));
        }
    }
}
