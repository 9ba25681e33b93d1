/*
 * Converts XML argument nodes into .NET values: scalars, strings, bitmaps, indexed string arrays,
 * string tables and arrays of tables. A node's type is judged by its element name against TN
 * constants. Most scalar readers accept either the typed node itself or a wrapper whose first
 * child is that node. Collections are rebuilt from child entries placed by their numeric TN.X_ID
 * attribute, and xml2TableArray reuses xml2Table for each entry. A node of the wrong shape raises
 * IOException through CreateException, while a null-typed node gives null or an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace GlobeSpotterAPI
{
    internal class Parser
    {
        //
        // Field declaration
        //

        public static readonly Func<XmlNode, Object> VOID = x => null;

        //
        // Public methods
        //

        public static Bitmap xml2Bitmap(XmlNode arg)
        {
            // A missing or null-typed node yields null rather than an empty image.
            Bitmap result = null;

            // xml2String throws IOException here if the node is neither null-typed nor a string.
            string base64 = arg == null ? null : xml2String(arg);

            if (base64 != null)
            {
                // Text that is not valid base64 throws FormatException before any bitmap is made.
                byte[] bytes = Convert.FromBase64String(base64);

                // The stream stays open, as the bitmap reads from it for as long as it is used.
                result = new Bitmap(new MemoryStream(bytes));
            }

            return result;
        }

        public static bool xml2Bool(XmlNode arg)
        {
            // The value is read from an element name, not from text, so a wrapper holding <true/>
            // gives true. A wrapper whose first child is a text node is tested by that node's
            // name, fails the parse and throws.
            if (arg.FirstChild != null)
            {
                arg = arg.FirstChild;
            }

            bool result;

            if(!Boolean.TryParse(arg.Name, out result))
                throw CreateException("'bool'", arg);

            return result;
        }

        public static String xml2String(XmlNode arg)
        {
            String result;

            // The null test runs before the string test, so a null-typed node returns null instead
            // of throwing.
            if (TypeNameCheck(TN.NULL, arg))
            {
                result = null;
            }
            else if (!TypeNameCheck(TN.STR, arg))
            {
                throw CreateException("'string'", arg);
            }
            else
            {
                // InnerText joins the text of all descendants, so both the wrapper and the typed
                // node give the same string.
                result = arg.InnerText;
            }

            return result;
        }

        public static int xml2Int(XmlNode arg)
        {
            // Empty text counts as zero, and NumberStyles.Any with the invariant culture accepts
            // group separators, so "1,000" gives 1000.
            string num = arg.InnerText == String.Empty ? "0" : arg.InnerText;

            int result;

            // The type check short-circuits, so a node that is not numeric throws without being
            // parsed.
            if (!TypeNameCheck(TN.NUM, arg) ||
                !Int32.TryParse(num, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                throw CreateException("'int'", arg);

            return result;
        }

        public static uint xml2Uint(XmlNode arg)
        {
            string num = arg.InnerText == "" ? "0" : arg.InnerText;

            uint result;

            // Negative text such as "-1" fails the unsigned parse and throws.
            if (!TypeNameCheck(TN.NUM, arg) ||
                !UInt32.TryParse(num, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                throw CreateException("'uint'", arg);

            return result;
        }

        public static double xml2Double(XmlNode arg)
        {
            string num = arg.InnerText == String.Empty ? "0" : arg.InnerText;

            double result;

            // The invariant culture makes "1.5" parse as 1.5 whatever the machine's locale.
            if (!TypeNameCheck(TN.NUM, arg) ||
                !Double.TryParse(num, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                throw CreateException("'number'", arg);

            return result;
        }

        public static string[] xml2Array(XmlNode arg)
        {
            // With isReturnValue true, the list is expected as the first child of a wrapper node.
            return xml2Array(arg, true);
        }

        public static int[] xml2IntArray(XmlNode arg)
        {
            string[] strings = xml2Array(arg, true);
            int[] ret = new int[strings.Length];
            for (int i = 0; i < strings.Length; i++)
            {
                // The parse uses the current culture and ignores failure, so an entry that does
                // not parse, including a gap left null, becomes 0.
                int.TryParse(strings[i], out ret[i]);
            }
            return ret;
        }

        public static uint[] xml2UintArray(XmlNode arg)
        {
            string[] strings = xml2Array(arg, true);
            uint[] ret = new uint[strings.Length];
            for (int i = 0; i < strings.Length; i++)
            {
                // Same as the int version: unparseable entries and gaps become 0.
                uint.TryParse(strings[i], out ret[i]);
            }
            return ret;
        }

        public static Dictionary<string, string> xml2Table(XmlNode arg)
        {
            return xml2Table(arg, true);
        }

        public static string[] xml2Array(XmlNode arg, bool isReturnValue)
        {
            // A null node, or an answer of null, gives an empty array, never null.
            if (TypeNameCheck(TN.NULL, arg))
            {
                return new string[0];
            }
            // In wrapper mode the first child must be the list, and a wrapper with no children
            // throws NullReferenceException here.
            if ((isReturnValue && !arg.FirstChild.Name.Equals(TN.LST)) ||
                (!isReturnValue && !arg.Name.Equals(TN.LST)))
            {
                throw CreateException("'array' or 'null'", arg);
            }

            if (isReturnValue) {
                // The indexer steps into the first child element named TN.LST.
                arg = arg[TN.LST];
            }
            
            string[] returnValue = null;
            if (arg != null && !arg.HasChildNodes)
            {
                returnValue = new string[0];
            }
            else if (arg != null)
            {
                XmlNodeList entries = arg.ChildNodes;
                int maxIndex = 0;
                for (int i = 0; i < entries.Count; i++)
                {
                    // The array is sized by the largest id, not by the entry count, so ids 0 and 2
                    // give length 3 with index 1 left null. A missing id attribute throws
                    // NullReferenceException, and a negative id makes the later assignment throw.
                    maxIndex = Math.Max(maxIndex, Int32.Parse(entries[i].Attributes[TN.X_ID].InnerText, CultureInfo.InvariantCulture));
                }
                returnValue = new string[maxIndex + 1];

                for (int i = 0; i < entries.Count; i++)
                {
                    int index = Int32.Parse(entries[i].Attributes[TN.X_ID].InnerText, CultureInfo.InvariantCulture);
                    bool dummy;
                    // A boolean travels as an element name and any other value as text. For
                    // example, a child <false/> gives "false", while a text-bearing child gives
                    // its text. A repeated id keeps the later value.
                    returnValue[index] = Boolean.TryParse(entries[i].FirstChild.Name, out dummy) ? entries[i].FirstChild.Name : entries[i].FirstChild.InnerText;
                }
            }
            return returnValue;
        }

        public static Dictionary<String, String> xml2Table(XmlNode arg, bool isReturnValue)
        {
            // One level of wrapper is removed only in return-value mode and only when the node is
            // not already the object.
            if (isReturnValue &&
                arg.FirstChild != null &&
                !arg.Name.Equals(TN.OBJ))
            {
                // xml
                //   (returnValue|·) node
                //     |- tableType node
                arg = arg.FirstChild;
            }

            Dictionary<String, String> map;
            // A null-typed node gives an empty table, never null.
            if (arg.Name.Equals(TN.NULL))
            {
                map = new Dictionary<string, string>();
            }
            else
            {
                // A second level of wrapping is tolerated before the object node is required.
                if (!arg.Name.Equals(TN.OBJ)) {
                    if (arg.FirstChild != null) {
                        arg = arg.FirstChild;
                    }

                    if (!arg.Name.Equals(TN.OBJ))
                        throw CreateException("'object' or 'null'", arg);
                }

                map = new Dictionary<string, string>();

                XmlNodeList entries = arg.ChildNodes;

                bool dummy;

                foreach (XmlNode entry in entries) {
                    // Keys come from each entry's TN.X_ID attribute, and the indexer assignment
                    // lets a repeated key overwrite the earlier one without error.
                    map[entry.Attributes[TN.X_ID].InnerText] = Boolean.TryParse(entry.FirstChild.Name, out dummy) ? entry.FirstChild.Name : entry.FirstChild.InnerText;
                }
            }

            return map;
        }

        public static Dictionary<String, String>[] xml2TableArray(XmlNode arg)
        {
            Dictionary<String, String>[] result = null;

            if (TypeNameCheck(TN.NULL, arg))
            {
                result = new Dictionary<string, string>[0];
            }
            else
            {
                // Accepts either a wrapper holding a list or the list node itself; any other node
                // with no children throws NullReferenceException here.
                if (!arg.Name.Equals(TN.LST) &&
                    !arg.FirstChild.Name.Equals(TN.LST))
                    throw CreateException("'array' or 'null'", arg);

                XmlNodeList entries = null;

                // Prefers a nested list with entries, then falls back to the list's own children.
                if (arg[TN.LST] != null && arg[TN.LST].HasChildNodes)
                {
                    entries = arg[TN.LST].ChildNodes;
                }
                else if (arg.Name.Equals(TN.LST) && arg.HasChildNodes)
                {
                    entries = arg.ChildNodes;
                }
                else
                {
                    result = new Dictionary<string, string>[0];
                }

                if (result == null)
                {
                    int maxIndex = 0;
                    for (int i = 0; i < entries.Count; i++)
                    {
                        maxIndex = Math.Max(maxIndex, Int32.Parse(entries[i].Attributes[TN.X_ID].InnerText, CultureInfo.InvariantCulture));
                    }
                    result = new Dictionary<string, string>[maxIndex + 1];

                    for (int i = 0; i < entries.Count; i++)
                    {
                        int index = Int32.Parse(entries[i].Attributes[TN.X_ID].InnerText, CultureInfo.InvariantCulture);
                        // Each entry goes through xml2Table in return-value mode, so the entry
                        // node is unwrapped to its object child. Ids not present stay null in the
                        // result.
                        result[index] = xml2Table(entries[i]);
                    }
                }
            }

            return result;
        }

        //
        // Static helpers
        //

        private static Boolean TypeNameCheck(string typeName, XmlNode arg)
        {
            // Looks only at the node and its first child, one level deep.
            return arg.Name.Equals(typeName) ||
                (arg.FirstChild != null && arg.FirstChild.Name.Equals(typeName));
        }

        private static IOException CreateException(String type, XmlNode arg)
        {
            // The offending node's inner XML goes into the message to show what was received
            // instead.
            return new IOException(
                string.Format(
                    "GlobeSpotter did not provide a(n) xml {0} when expected, instead provided {1}",
                    type,
                    arg.InnerXml)
                );
        }
    }
}
