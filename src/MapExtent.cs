/*
 * Holds a rectangular map extent as left, bottom, right and top, and converts it to and from the
 * XML property form. In that form the same values are named xmin, ymin, xmax and ymax. The table
 * constructor and ToXMLString use the same four keys, so an extent read from a table is written
 * back under the names it was read from.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GlobeSpotterAPI {
    public class MapExtent {
        public double left { get; private set; }
        public double bottom { get; private set; }
        public double right { get; private set; }
        public double top { get; private set; }

        public MapExtent(double left, double bottom, double right, double top) {
            this.left = left;
            this.bottom = bottom;
            this.right = right;
            this.top = top;
        }

        /// <summary>
        /// Any key missing from the table defaults to 0.
        /// </summary>
        internal MapExtent(Dictionary<string, string> data) {
            left = TableUtils.GetDouble(data, "xmin", 0d);
            bottom = TableUtils.GetDouble(data, "ymin", 0d);
            right = TableUtils.GetDouble(data, "xmax", 0d);
            top = TableUtils.GetDouble(data, "ymax", 0d);
        }

        public string ToXMLString() {
            StringBuilder sb = new StringBuilder();
            sb = sb.Append("<object id=\"Extent\">");
            // Invariant culture keeps '.' as the decimal separator whatever the machine's locale.
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "xmin", this.left.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "ymin", this.bottom.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "xmax", this.right.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "ymax", this.top.ToString(CultureInfo.InvariantCulture));
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    } // class MapExtent
}
