/*
 * Holds a map point that travels both ways. The host builds it, or it is built from a parsed
 * property table where missing coordinates become NaN, and it is written back as an object with id
 * Point2D holding x and y as number properties.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GlobeSpotterAPI {
    /// <summary>
    /// A point in map coordinates.
    /// </summary>
    public class Point2D : I2FlashObject {
        public double x { get; private set; }
        public double y { get; private set; }

        public Point2D(double x, double y) {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Missing coordinates are NaN.
        /// </summary>
        internal Point2D(Dictionary<string, string> data) {
            x = TableUtils.GetDouble(data, "x", double.NaN);
            y = TableUtils.GetDouble(data, "y", double.NaN);
        }

        public string ToXMLString() {
            StringBuilder sb = new StringBuilder();
            sb = sb.Append("<object id=\"Point2D\">");
            // InvariantCulture keeps the decimal point, so 1.5 is written as 1.5 even where the
            // current culture would write 1,5.
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "x", this.x.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "y", this.y.ToString(CultureInfo.InvariantCulture));
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    } // class Point2D
}
