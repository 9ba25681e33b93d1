/*
 * Carries one tile URL and writes it as the viewer's object XML, an object with id OSMLayer
 * holding a url string property; characters such as & are escaped to &amp;.
 */
using System.Text;

namespace GlobeSpotterAPI {
    /// <summary>
    /// An OpenStreetMap tile source for the map's base layer (API.SetBaseLayerOSM).
    /// </summary>
    public class OSMLayer : I2FlashObject {
        private const string URL = "url";
        public string Url { get; private set; }

        public OSMLayer(string url_) {
            Url = url_;
        }

        public string ToXMLString() {
            var sb = new StringBuilder();
            sb = sb.Append("<object id=\"OSMLayer\">");
            sb = XMLUtil.AppendXMLProperty(sb, TN.STR, URL, Url);
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    }
}
