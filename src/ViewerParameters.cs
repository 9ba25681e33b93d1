/*
 * Holds a viewer's yaw, pitch, horizontal field of view and an optional date range. The values are
 * either read from a key table or supplied by the caller, and ToXMLString writes them back as an
 * XML object. The key constants serve both reading and writing, so the two directions use the same
 * names.
 */
using System.Text;
using System.Globalization;
using System.Collections.Generic;

namespace GlobeSpotterAPI {
    public class ViewerParameters : I2FlashObject {
        private const string YAW = "yaw";
        private const string PITCH = "pitch";
        private const string HFOV = "hfov";
        private const string DATE_FROM = "datefrom";
        private const string DATE_TO = "dateto";
        public double Yaw { get; private set; }
        public double Pitch { get; private set; }
        public double HFov { get; private set; }
        public string DateFrom { get; private set; }
        public string DateTo { get; private set; }

        /// <summary>
        /// Missing angles become NaN and missing dates become null. ToXMLString then writes NaN as
        /// the text NaN and leaves out the null dates.
        /// </summary>
        internal ViewerParameters(Dictionary<string, string> table) {
            Yaw = TableUtils.GetDouble(table, YAW, double.NaN);
            Pitch = TableUtils.GetDouble(table, PITCH, double.NaN);
            HFov = TableUtils.GetDouble(table, HFOV, double.NaN);
            DateFrom = TableUtils.GetString(table, DATE_FROM, null);
            DateTo = TableUtils.GetString(table, DATE_TO, null);
        }

        /// <summary>
        /// Leaves both dates null, so ToXMLString omits them.
        /// </summary>
        public ViewerParameters(double yaw_, double pitch_, double hFov_) {
            Yaw = yaw_;
            Pitch = pitch_;
            HFov = hFov_;
        }

        public ViewerParameters(double yaw_, double pitch_, double hFov_, string dateFrom_) {
            Yaw = yaw_;
            Pitch = pitch_;
            HFov = hFov_;
            DateFrom = dateFrom_;
        }

        public ViewerParameters(double yaw_, double pitch_, double hFov_, string dateFrom_, string dateTo_) {
            Yaw = yaw_;
            Pitch = pitch_;
            HFov = hFov_;
            DateFrom = dateFrom_;
            DateTo = dateTo_;
        }

        public string ToXMLString() {
            var sb = new StringBuilder();
            sb = sb.Append("<object id=\"ViewerParameters\">");
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, YAW, Yaw.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, PITCH, Pitch.ToString(CultureInfo.InvariantCulture));
            sb = XMLUtil.AppendXMLProperty(sb, TN.NUM, HFOV, HFov.ToString(CultureInfo.InvariantCulture));
            // The date properties are written only when set, while the three angles are always
            // written.
            if (DateFrom != null) sb = XMLUtil.AppendXMLProperty(sb, TN.STR, DATE_FROM, DateFrom);
            if (DateTo != null) sb = XMLUtil.AppendXMLProperty(sb, TN.STR, DATE_TO, DateTo);
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    }
}
