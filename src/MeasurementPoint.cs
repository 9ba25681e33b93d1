/*
 * Holds one measured point read from the viewer: its position, its standard deviation per axis,
 * the two estimate flags and its observations, all fixed at construction. The first constructor
 * unpacks a Point3D and a Point3DStd into the second, which stores every value as given.
 */
namespace GlobeSpotterAPI {
    /// <summary>
    /// A measured point: its position, the deviations, the two estimate flags and its
    /// observations.
    /// </summary>
    public class MeasurementPoint {
        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }
        public double xStd { get; private set; }
        public double yStd { get; private set; }
        public double zStd { get; private set; }
        public bool validEstimate { get; private set; }
        public bool reliableEstimate { get; private set; }
        public MeasurementObservationArray measurementObservationArray { get; private set; }

        /// <summary>
        /// The deviation comes from std, not from position.std. A null position or std throws
        /// NullReferenceException when its fields are read.
        /// </summary>
        internal MeasurementPoint(Point3D position, Point3DStd std, bool validEstimate, bool reliableEstimate, MeasurementObservationArray measurementObservationArray)
            : this(position.x, position.y, position.z, std.x, std.y, std.z, validEstimate, reliableEstimate, measurementObservationArray) {
        }

        internal MeasurementPoint(double x, double y, double z, double xStd, double yStd, double zStd, bool validEstimate, bool reliableEstimate, MeasurementObservationArray measurementObservationArray) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.xStd = xStd;
            this.yStd = yStd;
            this.zStd = zStd;
            this.validEstimate = validEstimate;
            this.reliableEstimate = reliableEstimate;
            // The observation array is kept by reference, so later additions to it show here.
            this.measurementObservationArray = measurementObservationArray;
        }
    } // class MeasurementPoint
}
