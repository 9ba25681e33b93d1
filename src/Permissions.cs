/*
 * Maps a key table of feature permissions to read-only flags. Basic is granted unconditionally.
 * Every other flag reads as false when its key is missing from the table. The flags cover height,
 * area, volume, point and line measurement and adding WFS or WMS layers.
 */
using System.Collections.Generic;

namespace GlobeSpotterAPI {

    public class Permissions {
        public bool Basic { get; private set; }
        public bool MeasureHeight { get; private set; }
        public bool MeasureArea { get; private set; }
        public bool MeasureVolume { get; private set; }
        public bool MeasurePoint { get; private set; }
        public bool MeasureLine { get; private set; }
        public bool AddLayerWFS { get; private set; }
        public bool AddLayerWMS { get; private set; }
        internal Permissions(Dictionary<string, string> data) {
            // Basic is always true and is not read from the table.
            Basic = true;
            MeasureHeight = TableUtils.GetBool(data, "measureHeight", false);
            MeasureArea = TableUtils.GetBool(data, "measureArea", false);
            MeasureVolume = TableUtils.GetBool(data, "measureVolume", false);
            MeasurePoint = TableUtils.GetBool(data, "measurePoint", false);
            MeasureLine = TableUtils.GetBool(data, "measureLine", false);
            AddLayerWFS = TableUtils.GetBool(data, "addLayerWFS", false);
            AddLayerWMS = TableUtils.GetBool(data, "addLayerWMS", false);
        }
    } // class Permissions
} // namespace GlobeSpotterAPI
