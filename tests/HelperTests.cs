/*
 * Checks each Helper method against fixed inputs: the name and code mappings for value types, hex
 * dumping, hive-prefix removal, null removal for strings and bytes, and date formatting with and
 * without a zone. The constructor pins the culture before every test. The shared instant and
 * custom zone keep the date results independent of the machine's own settings.
 */
namespace melterel.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using Xunit;

    /// <summary>
    ///  Tests of the Helper methods and the branches they rest on
    /// </summary>
    public class HelperTests
    {
        private static readonly DateTime Utc = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        /// <summary>
        /// A custom zone with a fixed two-hour offset and no daylight rules, so converting Utc adds
        /// exactly two hours every time.
        /// </summary>
        private static readonly TimeZoneInfo Zone =
            TimeZoneInfo.CreateCustomTimeZone("Test", TimeSpan.FromHours(2), "Test Zone", "Test Zone");

        public HelperTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one. The
            // invariant culture fixes the day and month names that the FormatDateTime assertions
            // compare against.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Theory]
        [InlineData(RegValueType.REG_SZ, "REG_SZ")]
        [InlineData(RegValueType.REG_EXPAND_SZ, "REG_EXPAND_SZ")]
        [InlineData(RegValueType.REG_BINARY, "REG_BINARY")]
        [InlineData(RegValueType.REG_DWORD, "REG_DWORD")]
        [InlineData(RegValueType.REG_MULTI_SZ, "REG_MULTI_SZ")]
        [InlineData(RegValueType.UNKNOWN, "")]
        public void GetRegistryValueTypeStringNamesEachType(RegValueType type, string name)
        {
            Assert.Equal(name, Helper.GetRegistryValueTypeString(type));
        }

        [Theory]
        [InlineData(1u, RegValueType.REG_SZ)]
        [InlineData(2u, RegValueType.REG_EXPAND_SZ)]
        [InlineData(3u, RegValueType.REG_BINARY)]
        [InlineData(4u, RegValueType.REG_DWORD)]
        [InlineData(7u, RegValueType.REG_MULTI_SZ)]
        [InlineData(11u, RegValueType.UNKNOWN)]
        public void GetRegistryValueTypeMapsCodes(uint code, RegValueType type)
        {
            Assert.Equal(type, Helper.GetRegistryValueType(code));
        }

        [Fact]
        public void HexDumpShowsBytesNullAndOtherObjects()
        {
            Assert.Equal("de ad 00", Helper.HexDump(new byte[] { 0xDE, 0xAD, 0x00 }));
            Assert.Equal(string.Empty, Helper.HexDump(null));
            Assert.Equal("42", Helper.HexDump(42));
        }

        [Theory]
        [InlineData(@"CMI-CreateHive{1234}\A\B", @"A\B")]
        [InlineData("CMI-CreateHive{1234}", "")]
        [InlineData(@"$$$PROTO.HIV\A", "A")]
        [InlineData("$$$PROTO.HIV", "")]
        [InlineData(@"Software\$$$PROTO.HIV", @"Software\$$$PROTO.HIV")]
        public void RemoveHivePrefixStripsOnlyALeadingPrefix(string name, string expected)
        {
            Assert.Equal(expected, Helper.RemoveHivePrefix(name));
        }

        [Fact]
        public void ReplaceNullsRemovesEveryNullFromAString()
        {
            Assert.Equal("ab", Helper.ReplaceNulls("\0a\0b\0"));
        }

        [Fact]
        public void ReplaceNullsTrimsOnlyTrailingZeroBytes()
        {
            Assert.Equal(new byte[] { 1, 0, 2 }, Helper.ReplaceNulls(new byte[] { 1, 0, 2, 0, 0 }));
            // An all-zero input trims down to an empty array.
            Assert.Empty(Helper.ReplaceNulls(new byte[] { 0, 0 }));
        }

        [Fact]
        public void FormatDateTimeShowsUtcOrTheZonesTime()
        {
            Assert.Equal(string.Empty, Helper.FormatDateTime(DateTime.MinValue, null));
            Assert.Equal("Friday, 02 January 2026 03:04:05 Z (UTC)", Helper.FormatDateTime(Utc, null));
            Assert.Equal("Friday, 02 January 2026 05:04:05 Test Zone", Helper.FormatDateTime(Utc, Zone));
        }

        [Fact]
        public void FormatDateTimeWritesAFailureAndGivesEmpty()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is redirected so the message written on failure can be read
            // afterwards. The finally block restores the writer even when the assertion throws.
            Console.SetOut(output);
            try
            {
                // A local-kind time passed together with a zone is the case this test treats as a
                // failure. It expects an empty result and an ArgumentException named in the
                // captured output.
                Assert.Equal(string.Empty, Helper.FormatDateTime(Utc.ToLocalTime(), Zone));
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("ArgumentException", output.ToString());
        }
    }
}
