using System.Collections.Generic;

namespace GlobeSpotterAPI {
    /// <summary>
    /// One image's observation of a measured point: its origin, its direction and the image.
    /// </summary>
    public class MeasurementObservation {
        public PointObservation origin { get; private set; }
        public DirectionObservation direction { get; private set; }
        public string imageId { get; private set; }

        internal MeasurementObservation(PointObservation origin, DirectionObservation direction, string imageId) {
            this.origin = origin;
            this.direction = direction;
            this.imageId = imageId;
        }
    } // class MeasurementObservation

    /// <summary>
    /// The observations of a measured point, in the order they were read.
    /// </summary>
    public class MeasurementObservationArray {
        public List<MeasurementObservation> measurementObservations { get; private set; }

        internal MeasurementObservationArray() {
            measurementObservations = new List<MeasurementObservation>();
        }

        internal void AddMeasurementObservation(MeasurementObservation observation) {
            measurementObservations.Add(observation);
        }
    } // class MeasurementObservationArray
}
