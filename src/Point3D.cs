using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GlobeSpotterAPI {
    /// <summary>
    /// A point in world coordinates; a measured point also carries its deviation.
    /// </summary>
    public class Point3D : I2FlashObject {
        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }
        /// <summary>
        /// The standard deviation of a measured point (see Point3DStd.updatePoint3D), else null.
        /// </summary>
        public Point3DStd std { get; internal set; }

        public Point3D(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Missing coordinates are NaN.
        /// </summary>
        internal Point3D(Dictionary<string, string> data) {
            x = TableUtils.GetDouble(data, "x", double.NaN);
            y = TableUtils.GetDouble(data, "y", double.NaN);
            z = TableUtils.GetDouble(data, "z", double.NaN);
        }

        public string ToXMLString() {
            StringBuilder sb = new StringBuilder();
            sb = sb.Append("<object id=\"Point3D\">");
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "x", this.x.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "y", this.y.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, "z", this.z.ToString(CultureInfo.InvariantCulture));
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    } // class Point3D
}
