using System.Security;
using System.Text;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// Writes values in the ExternalInterface XML that the viewer reads.
    /// </summary>
    internal static class XMLUtil
    {
        public static string bool2STR(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Appends &lt;property id="ID"&gt;&lt;TYPE&gt;value&lt;/TYPE&gt;&lt;/property&gt;; a
        /// boolean is written as its element, &lt;true/&gt; or &lt;false/&gt;.
        /// </summary>
        public static StringBuilder AppendXMLProperty(StringBuilder sb, string type, string id, string value)
        {
            sb.AppendFormat("<property id=\"{0}\">", SecurityElement.Escape(id));
            AppendValue(sb, type, value);
            return sb.Append("</property>");
        }

        /// <summary>
        /// Appends one value after its type: a null value as &lt;null/&gt;, an object as given and a
        /// list of properties inside &lt;array&gt;.
        /// </summary>
        public static StringBuilder AppendValue(StringBuilder sb, string type, string value)
        {
            if (value == null)
            {
                return sb.Append("<null/>");
            }
            switch (type)
            {
                case TN.BOOL: return sb.AppendFormat("<{0}/>", value);
                case TN.OBJ: return sb.Append(value);
                case TN.LST: return sb.AppendFormat("<{0}>{1}</{0}>", TN.LST, value);
                default: return sb.AppendFormat("<{0}>{1}</{0}>", type, SecurityElement.Escape(value));
            }
        }
    }
}
