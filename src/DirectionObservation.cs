using System.Collections.Generic;

namespace GlobeSpotterAPI {
    /// <summary>
    /// The direction in which an observation sees the measured point.
    /// </summary>
    public class DirectionObservation {
        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }

        internal DirectionObservation(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Missing components are NaN.
        /// </summary>
        internal DirectionObservation(Dictionary<string, string> data)
            : this(TableUtils.GetDouble(data, "x", double.NaN), TableUtils.GetDouble(data, "y", double.NaN), TableUtils.GetDouble(data, "z", double.NaN)) {
        }

        /// <summary>
        /// Hands this direction to the origin it is seen from.
        /// </summary>
        internal void updatePointObservation(PointObservation origin) {
            origin.direction = this;
        }
    } // class DirectionObservation
}
