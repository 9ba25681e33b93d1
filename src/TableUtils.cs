using System;
using System.Collections.Generic;
using System.Globalization;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// Helper methods for accessing xml2Table results for <see cref="IAPIClient"/>s.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Only intended for internal use.
    /// </para>
    /// </remarks>
    internal static class TableUtils
    {
        /// <summary>
        /// Create and parse an int value from a string value in a table
        /// </summary>
        /// <param name="table">A table (returned from xml2Table) containing a string to parse</param>
        /// <param name="entry">The index of the data to parse in the table</param>
        /// <param name="ifNotFound">The value if a key is not found or the string cannot be parsed.</param>
        /// <returns>The solution from parsing the table entry as an int or the supplied ifNotFound value.</returns>
        public static int GetInt(Dictionary<String, String> table, String entry, int ifNotFound)
        {
            int val = 0;
            // The lookup and the parse share one fallback, so a missing key and bad text both give
            // ifNotFound.
            bool success =  table.ContainsKey(entry) && int.TryParse(table[entry], NumberStyles.Any, CultureInfo.InvariantCulture, out val);
            if (!success)
            {
                return ifNotFound;
            }
            return val;
        }

        /// <summary>
        /// Create and parse an uint value from a string value in a table
        /// </summary>
        /// <param name="table">A table (returned from xml2Table) containing a string to parse</param>
        /// <param name="entry">The index of the data to parse in the table</param>
        /// <param name="ifNotFound">The value if a key is not found or the string cannot be parsed.</param>
        /// <returns>The result from parsing the table entry as an uint or the supplied ifNotFound value.</returns>
        public static uint GetUint(Dictionary<String, String> table, String entry, uint ifNotFound)
        {
            uint val = 0;
            // A negative value fails to parse and returns ifNotFound.
            bool success = table.ContainsKey(entry) && uint.TryParse(table[entry], NumberStyles.Any, CultureInfo.InvariantCulture, out val);
            if (!success)
            {
                return ifNotFound;
            }
            return val;
        }

        /// <summary>
        /// Create and parse a double value from a string value in a table
        /// </summary>
        /// <param name="table">A table (returned from xml2Table) containing a string to parse</param>
        /// <param name="entry">The index of the data to parse in the table</param>
        /// <param name="ifNotFound">The value if a key is not found or the string cannot be parsed.</param>
        /// <returns>The solution from parsing the table entry as a double or the supplied ifNotFound value.</returns>
        public static double GetDouble(Dictionary<String, String> table, String entry, double ifNotFound)
        {
            double val = 0;
            // NumberStyles.Any with the invariant culture means a comma is read as a group
            // separator, so "1,5" parses as 15.
            bool success = table.ContainsKey(entry) && double.TryParse(table[entry], NumberStyles.Any, CultureInfo.InvariantCulture, out val);
            if (!success)
            {
                return ifNotFound;
            }
            return val;
        }

        /// <summary>
        /// Get a string value from a table
        /// </summary>
        /// <param name="table">A table (returned from xml2Table) containing string entries</param>
        /// <param name="entry">The index of the data in the table</param>
        /// <param name="ifNotFound">The value if a key in not found.</param>
        /// <returns>The solution from parsing the table entry as a string or the supplied ifNotFound value.</returns>
        public static string GetString(Dictionary<String, String> table, String entry, string ifNotFound)
        {
            // A key that is present keeps its stored value, even when that value is null or empty.
            if (!table.ContainsKey(entry)) 
            {
                return ifNotFound;
            }
            return table[entry];
        }

        /// <summary>
        /// Create and parse a boolean value from a string value in a table
        /// </summary>
        /// <param name="table">A table (returned from xml2Table) containing a string to parse</param>
        /// <param name="entry">The index of the data to parse in the table</param>
        /// <param name="ifNotFound">The value if a key is not found or the string cannot be parsed.</param>
        /// <returns>The solution from parsing the table entry as a Bool or the supplied ifNotFound value.</returns>
        public static bool GetBool(Dictionary<string, string> table, string entry, bool ifNotFound)
        {
            bool val = false;
            // Only "true" or "false", in any case and with surrounding whitespace, parse; "1" or
            // "yes" give ifNotFound.
            bool success = table.ContainsKey(entry) && bool.TryParse(table[entry], out val);
            if (!success)
            {
                return ifNotFound;
            }
            return val;
        }
    }
}
