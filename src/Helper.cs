namespace melterel
{
    using System;
    using System.Text;

    /// <summary>
    ///  Helper methods
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Returns the name of a RegValueType
        /// </summary>
        /// <param name="regValueType">RegValueType</param>
        /// <returns>Type name, or an empty string if unknown</returns>
        public static string GetRegistryValueTypeString(RegValueType regValueType)
        {
            if (regValueType == RegValueType.REG_BINARY)
            {
                return "REG_BINARY";
            };
            if (regValueType == RegValueType.REG_DWORD)
            {
                return "REG_DWORD";
            };
            if (regValueType == RegValueType.REG_EXPAND_SZ)
            {
                return "REG_EXPAND_SZ";
            };
            if (regValueType == RegValueType.REG_MULTI_SZ)
            {
                return "REG_MULTI_SZ";
            };
            if (regValueType == RegValueType.REG_SZ)
            {
                return "REG_SZ";
            };

            // UNKNOWN and any type not listed here have no name.
            return string.Empty;
        }

        /// <summary>
        /// Returns a RegValueType based on the numeric value
        /// </summary>
        /// <param name="type">Numeric value</param>
        /// <returns>RegValueType</returns>
        public static RegValueType GetRegistryValueType(uint type)
        {
            // These are the standard Windows registry type codes. Any other code, such as 11, maps
            // to UNKNOWN.
            if (type == 3)
            {
                return RegValueType.REG_BINARY;
            };
            if (type == 4)
            {
                return RegValueType.REG_DWORD;
            };
            if (type == 2)
            {
                return RegValueType.REG_EXPAND_SZ;
            };
            if (type == 7)
            {
                return RegValueType.REG_MULTI_SZ;
            };
            if (type == 1)
            {
                return RegValueType.REG_SZ;
            };

            return RegValueType.UNKNOWN;
        }

        /// <summary>
        /// Converts an object to a hex dump string e.g. "00 A0 11 99 CC"
        /// </summary>
        /// <param name="data">the data</param>
        /// <returns>hex string</returns>
        public static string HexDump(object data)
        {
            try
            {
                // Casting a null object to byte[] succeeds, so null input reaches the check below.
                // Any other non-byte[] object throws here and is handled by the catch.
                byte[] ba = (byte[])data;
                StringBuilder sb = new StringBuilder();

                if (data == null)
                {
                    return string.Empty;
                }

                for (int i = 0; i < ba.Length; i++)
                {
                    sb.Append(ba[i].ToString("x2"));

                    // A space goes between bytes only, so { 0x00, 0xA0 } gives "00 a0" with no
                    // trailing space. "x2" gives lowercase digits.
                    if (i + 1 != ba.Length)
                    {
                        sb.Append(" ");
                    }
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                if (data == null)
                {
                    return string.Empty;
                }

                // The data was not a byte array, so its own string form is shown instead of a hex
                // dump.
                return data.ToString();
            }
        }

        /// <summary>
        /// Removes the "CMI-CreateHive{...}" part of the string
        /// </summary>
        /// <param name="name">the registry key name string</param>
        /// <returns>cleanedup key name</returns>
        public static string RemoveHivePrefix(string name)
        {
            // See if we need to do a search and replace
            int idx = name.IndexOf("CMI-CreateHive{");
            if (idx == 0)
            {
                // The prefix is at index 0, so this first "}" closes the hive name.
                idx = name.IndexOf("}");

                if (idx + 1 == name.Length)
                {
                    // The name was only the prefix, so the result is an empty string.
                    return name.Substring(idx + 1);
                }
                else
                {
                    // Accounts for the \ before the rest of the string
                    return name.Substring(idx + 2);
                }
            }

            // Registry stored under a file name but no path has been provided
            idx = name.IndexOf("$$$PROTO.HIV");
            // Only a prefix at the very start is stripped. A match elsewhere leaves the name
            // unchanged.
            if (idx == 0)
            {
                if (name.Length == "$$$PROTO.HIV".Length)
                {
                    return name.Substring(idx + "$$$PROTO.HIV".Length);
                }
                else
                {
                    // accounts for trailing "\"
                    return name.Substring(idx + "$$$PROTO.HIV".Length + 1);
                }
            }

            return name;
        }

        /// <summary>
        /// Removes all null characters from the string
        /// </summary>
        /// <param name="data">the data</param>
        /// <returns>data without null characters</returns>
        public static string ReplaceNulls(string data)
        {
            return data.Replace("\0", string.Empty);
        }

        /// <summary>
        /// Removes nulls from the end of the byte array
        /// </summary>
        /// <param name="data">the data</param>
        /// <returns>data with without trailing nulls</returns>
        public static byte[] ReplaceNulls(byte[] data)
        {
            int i;
            // This stops at the last non-zero byte. If every byte is zero or the array is empty, i
            // ends at -1.
            for (i = data.Length - 1; i >= 0 && data[i] == 0; i--) { };
            // With i = -1 this is a zero-length array. For example, { 1, 0, 2, 0, 0 } becomes { 1,
            // 0, 2 }, because inner zeros are kept.
            byte[] b = new byte[i + 1];
            Array.Copy(data, b, i + 1);
            return b;
        }

        /// <summary>
        /// Formats the datetime
        /// </summary>
        /// <param name="dateTime">UTC date/time</param>
        /// <param name="timeZoneInfo">time zone to convert to, or null for UTC</param>
        /// <returns>formatted date/time string</returns>
        public static string FormatDateTime(DateTime dateTime, TimeZoneInfo timeZoneInfo)
        {
            try
            {
                // MinValue marks a missing timestamp and is shown as blank.
                if (dateTime == DateTime.MinValue)
                {
                    return string.Empty;
                }

                if (timeZoneInfo == null)
                {
                    // HH is the 24-hour clock. The value is printed as given, with no conversion
                    // applied.
                    return dateTime.ToLongDateString() + " " + dateTime.ToString("HH:mm:ss") + " Z (UTC)";
                }

                // ConvertTimeFromUtc throws when the value's Kind is Local. That exception is
                // caught below.
                DateTime localDateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZoneInfo);
                return localDateTime.ToLongDateString() + " " + localDateTime.ToString("HH:mm:ss") + " " + timeZoneInfo.DisplayName;
            }
            catch (Exception ex)
            {
                // A formatting failure is written to the console and turns into an empty string,
                // so callers never see the exception.
                Console.WriteLine(ex);
                return string.Empty;
            }
        }
    }
}
