/*
 * Holds one recording location read from a key table: the id and recording time as strings, the
 * position, standard deviations and height as numbers, and a usage flag. Missing strings become
 * "[unknown]", missing numbers become NaN, and a missing flag becomes false.
 */
using System.Collections.Generic;

namespace GlobeSpotterAPI {
    
    /// <summary>
    /// Class to store the data about a recorded location.
    /// </summary>
    public class RecordingLocation {
        public string Id { get; private set; }
        public string RecordedAt { get; private set; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public double SX { get; private set; }
        public double SY { get; private set; }
        public double SZ { get; private set; }
        public double Height { get; private set; }
        public double SHeight { get; private set; }
        public bool UsedInMeasurements { get; private set; }
        internal RecordingLocation(Dictionary<string, string> table) {
            Id = TableUtils.GetString(table, "id", "[unknown]");
            RecordedAt = TableUtils.GetString(table, "recordedAt", "[unknown]");
            // Test for a missing coordinate with double.IsNaN, because NaN never compares equal to
            // itself.
            X = TableUtils.GetDouble(table, "x", double.NaN);
            Y = TableUtils.GetDouble(table, "y", double.NaN);
            Z = TableUtils.GetDouble(table, "z", double.NaN);
            SX = TableUtils.GetDouble(table, "sx", double.NaN);
            SY = TableUtils.GetDouble(table, "sy", double.NaN);
            SZ = TableUtils.GetDouble(table, "sz", double.NaN);
            Height = TableUtils.GetDouble(table, "height", double.NaN);
            SHeight = TableUtils.GetDouble(table, "sHeight", double.NaN);
            UsedInMeasurements = TableUtils.GetBool(table, "usedInMeasurements", false);
        }
    } // class RecordingLocation
} // namespace GlobeSpotterAPI
