/*
 * Carries a WMS service's URL, layer list and version and writes them as the viewer's object XML.
 * ToXMLString puts the three inside an object with id WMSLayer as escaped string properties, in
 * the order url, layers, version. A null value becomes <null/> inside its property.
 */
using System.Text;

namespace GlobeSpotterAPI {
    /// <summary>
    /// A WMS service for the map's base layer (API.SetBaseLayerWMS).
    /// </summary>
    public class WMSLayer : I2FlashObject {
        private const string URL = "url";
        private const string LAYERS = "layers";
        private const string VERSION = "version";
        public string Url { get; private set; }
        public string Layers { get; private set; }
        public string Version { get; private set; }

        public WMSLayer(string url_, string layers_, string version_) {
            Url = url_;
            Layers = layers_;
            Version = version_;
        }

        public string ToXMLString() {
            var sb = new StringBuilder();
            sb = sb.Append("<object id=\"WMSLayer\">");
            sb = XMLUtil.AppendXMLProperty(sb, TN.STR, URL, Url);
            sb = XMLUtil.AppendXMLProperty(sb, TN.STR, LAYERS, Layers);
            sb = XMLUtil.AppendXMLProperty(sb, TN.STR, VERSION, Version);
            sb = sb.Append("</object>");
            return sb.ToString();
        }
    }
}
