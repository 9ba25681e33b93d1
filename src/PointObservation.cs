using System.Collections.Generic;

namespace GlobeSpotterAPI {
    /// <summary>
    /// The origin of an observation: where the image that sees the measured point was taken.
    /// </summary>
    public class PointObservation {
        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }
        /// <summary>
        /// The direction seen from this origin (see DirectionObservation.updatePointObservation).
        /// </summary>
        public DirectionObservation direction { get; internal set; }

        /// <summary>
        /// Missing coordinates are NaN.
        /// </summary>
        internal PointObservation(Dictionary<string, string> data) {
            x = TableUtils.GetDouble(data, "x", double.NaN);
            y = TableUtils.GetDouble(data, "y", double.NaN);
            z = TableUtils.GetDouble(data, "z", double.NaN);
        }
    } // class PointObservation
}
