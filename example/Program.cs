/*
 * Runs each Helper method on a few sample inputs and writes each input beside its result to the
 * console. The blocks are independent, and no state passes from one to the next.
 */
namespace melterel.Example
{
    using System;

    /// <summary>
    ///  Prints what each Helper method gives back for a few inputs
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // Code 11 has no named type, so it shows the UNKNOWN fallback, which the tests expect
            // to print as an empty name.
            foreach (uint code in new uint[] { 1, 4, 11 })
            {
                RegValueType type = Helper.GetRegistryValueType(code);
                Console.WriteLine("GetRegistryValueType({0}) = {1}; GetRegistryValueTypeString = \"{2}\"",
                    code, type, Helper.GetRegistryValueTypeString(type));
            }

            // The null and the boxed int cover the inputs that are not byte arrays; the tests
            // expect an empty string and "42" for them.
            foreach (object data in new object[] { new byte[] { 0xDE, 0xAD, 0x00 }, null, 42 })
            {
                Console.WriteLine("HexDump = \"{0}\"", Helper.HexDump(data));
            }

            // The last name carries no hive prefix, so it shows the name passing through
            // unchanged.
            foreach (string name in new[] { @"CMI-CreateHive{1234}\Software\A", @"$$$PROTO.HIV\Software", @"Software\A" })
            {
                Console.WriteLine("RemoveHivePrefix(\"{0}\") = \"{1}\"", name, Helper.RemoveHivePrefix(name));
            }

            Console.WriteLine("ReplaceNulls(\"a\\0b\\0\") = \"{0}\"", Helper.ReplaceNulls("a\0b\0"));
            Console.WriteLine("ReplaceNulls({{ 1, 0, 2, 0, 0 }}) = {{ {0} }}",
                string.Join(", ", Helper.ReplaceNulls(new byte[] { 1, 0, 2, 0, 0 })));

            DateTime utc = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            // A fixed two-hour offset keeps the output the same on every machine, so 03:04:05 UTC
            // shows as 05:04:05.
            TimeZoneInfo zone = TimeZoneInfo.CreateCustomTimeZone("UTC+2", TimeSpan.FromHours(2), "UTC+02:00", "UTC+02:00");
            Console.WriteLine("FormatDateTime(MinValue) = \"{0}\"", Helper.FormatDateTime(DateTime.MinValue, null));
            Console.WriteLine("FormatDateTime(UTC) = \"{0}\"", Helper.FormatDateTime(utc, null));
            Console.WriteLine("FormatDateTime(UTC+2) = \"{0}\"", Helper.FormatDateTime(utc, zone));
        }
    }
}
