using System.Collections.Generic;

namespace GlobeSpotterAPI {
    /// <summary>
    /// The standard deviation of a measured point in x, y and z.
    /// </summary>
    public class Point3DStd {
        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }

        internal Point3DStd(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Missing deviations are NaN.
        /// </summary>
        internal Point3DStd(Dictionary<string, string> data)
            : this(TableUtils.GetDouble(data, "x", double.NaN), TableUtils.GetDouble(data, "y", double.NaN), TableUtils.GetDouble(data, "z", double.NaN)) {
        }

        /// <summary>
        /// Hands this deviation to the point it belongs to.
        /// </summary>
        internal void updatePoint3D(Point3D point) {
            point.std = this;
        }
    } // class Point3DStd
}
