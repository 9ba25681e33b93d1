/*
 * Turns the XML property trees sent with measurement and entity events into typed objects.
 * EntityDataFactory.CreateEntityData reads the "type" property and picks a class. Each constructor
 * then finds its values with descendant XPath queries on property ids, so the first matching
 * property anywhere below the node wins. Numbered lists such as points, observations, distances,
 * angles and slopes are read by asking for ids 0, 1, 2 and so on until one is missing.
 * LineMeasurementData's static helpers are shared by the surface, height, area and volume classes,
 * and both point parsers build ObservationMeasurementData for each observation.
 */
using System.Collections.Generic;
using System.Xml;

namespace GlobeSpotterAPI {
    /// <summary>
    /// Provides access to the data of a user created measurement entity.
    /// </summary>
    public class ObservationMeasurementData : EntityData {

        /// <summary>
        /// Set only in the constructor. _direction stays null when there is no image id, and
        /// _origin stays null when there is no origin property.
        /// </summary>
        private readonly string _imageId;
        private readonly PointObservation _origin;
        private readonly DirectionObservation _direction;
        public MeasurementObservation measurementObservation { get; private set; }
        /// <summary>
        /// Reads imageID first, then direction (only when the image id is non-empty), then origin.
        /// </summary>
        internal ObservationMeasurementData(XmlNode data) {
            XmlNode node;

            node = data.SelectSingleNode("descendant::property[@id=\"imageID\"]");
            _imageId = Parser.xml2String(node);

            if (!string.IsNullOrEmpty(_imageId)) {
                node = data.SelectSingleNode("descendant::property[@id=\"direction\"]");
                // A missing or empty direction property becomes a direction of three NaN values
                // rather than null.
                _direction = node == null || node.InnerText.Equals(string.Empty) ? new DirectionObservation(double.NaN, double.NaN, double.NaN) : new DirectionObservation(Parser.xml2Table(node));
            }

            node = data.SelectSingleNode("descendant::property[@id=\"origin\"]");
            if (node != null) {
                _origin = new PointObservation(Parser.xml2Table(node));
            }

            // The observation is built only when an origin exists; otherwise
            // measurementObservation stays null. Without an image id it has no direction.
            if (_origin != null) {
                // When a direction exists, it is updated with the origin before both are packed
                // into the observation.
                _direction?.updatePointObservation(_origin);
                measurementObservation = new MeasurementObservation(_origin, _direction, _imageId);
            }
        }
    } // class ObservationMeasurementData

    public class PointMeasurementData : EntityData {

        /// <summary>
        /// _measurementObservationArray stays null when the data has no observationArray property.
        /// </summary>
        private readonly Point3D _position;
        private readonly Point3DStd _std;
        private readonly bool _validEstimate;
        private readonly bool _reliableEstimate;
        private readonly MeasurementObservationArray _measurementObservationArray;
        public MeasurementPoint measurementPoint { get; private set; }
        internal PointMeasurementData(XmlNode data) {
            XmlNode node;

            node = data.SelectSingleNode("descendant::property[@id=\"validEstimate\"]");
            _validEstimate = Parser.xml2Bool(node);

            node = data.SelectSingleNode("descendant::property[@id=\"reliableEstimate\"]");
            _reliableEstimate = Parser.xml2Bool(node);

            node = data.SelectSingleNode("descendant::property[@id=\"std\"]");
            // A missing or empty std becomes three NaN values, so _std is never null and the check
            // before the point is built depends only on pos.
            _std = node == null || node.InnerText.Equals(string.Empty) ? new Point3DStd(double.NaN, double.NaN, double.NaN) : new Point3DStd(Parser.xml2Table(node));

            node = data.SelectSingleNode("descendant::property[@id=\"pos\"]");
            if (node != null) {
                _position = new Point3D(Parser.xml2Table(node));
            }

            node = data.SelectSingleNode("descendant::property[@id=\"observationArray\"]");
            if (node != null) {
                _measurementObservationArray = new MeasurementObservationArray();

                int i = 0;
                XmlNode observation;
                do {
                    // Observations are numbered from 0, and the loop stops at the first index with
                    // no property, so a gap hides every later observation.
                    observation = node.SelectSingleNode(string.Format("descendant::property[@id={0}]", i++));
                    if (observation != null) {
                        var observationMeasurementData = new ObservationMeasurementData(observation);
                        // The observation's measurementObservation is added even when it is null,
                        // which happens when that observation had no origin.
                        _measurementObservationArray.AddMeasurementObservation(observationMeasurementData.measurementObservation);
                    }
                } while (observation != null);
            }

            // measurementPoint is created only when a pos property was found; otherwise it stays
            // null.
            if(_position != null && _std != null){
                _std.updatePoint3D(_position);
                measurementPoint = new MeasurementPoint(_position, _std, _validEstimate, _reliableEstimate, _measurementObservationArray);
            }
        }
    }

    public class LineMeasurementData : EntityData {

        public List<MeasurementPoint> measurementPoints { get; private set; }
        public double totalDistance { get; private set; }
        public double totalDistanceStdDev { get; private set; }
        public double zDelta { get; private set; }
        public List<double> distances { get; private set; }
        public List<double> angles { get; private set; }
        public List<double> slopes { get; private set; }

        /// <summary>
        /// Reads the points, the totals and the three numbered lists; each missing list becomes
        /// empty.
        /// </summary>
        internal LineMeasurementData(XmlNode data) {
            measurementPoints = parseMeasurementPoints(data);
            totalDistance = parseProperty(data, "totalDistance");
            totalDistanceStdDev = parseProperty(data, "totalDistanceStdDev");
            zDelta = parseProperty(data, "zDelta");
            distances = parsePropertyList(data, "distances");
            angles = parsePropertyList(data, "angles");
            slopes = parsePropertyList(data, "slopes");
        }

        /// <summary>
        /// Returns the xml2Double conversion of the first descendant property with this id. All the
        /// entity classes in this file use it.
        /// </summary>
        public static double parseProperty(XmlNode data, string property) {
            string xpathExpression = string.Format("descendant::property[@id=\"{0}\"]", property);
            var node = data.SelectSingleNode(xpathExpression);
            return Parser.xml2Double(node);
        }

        /// <summary>
        /// Collects the numbered children 0, 1, 2 and so on of the named property. Example:
        /// distances with children 0 and 1 but no 2 gives a list of two values; a missing property
        /// gives an empty list.
        /// </summary>
        public static List<double> parsePropertyList(XmlNode data, string property) {
            string xpathExpression = string.Format("descendant::property[@id=\"{0}\"]", property);
            var propertyListNode = data.SelectSingleNode(xpathExpression);

            var list = new List<double>();

            if (propertyListNode != null) {
                int i = 0;
                XmlNode node;
                do {
                    xpathExpression = string.Format("descendant::property[@id=\"{0}\"]", i++);
                    node = propertyListNode.SelectSingleNode(xpathExpression);
                    if (node != null) {
                        list.Add(Parser.xml2Double(node));
                    }
                } while (node != null);
            }

            return list;
        }

        /// <summary>
        /// Points are matched by position. posNodeList holds every pos property under data in
        /// document order. For index i, the loop keeps only the property with id i whose own first
        /// pos is the i-th of those. Nothing is read unless pointArray exists and has text.
        /// </summary>
        public static List<MeasurementPoint> parseMeasurementPoints(XmlNode data){
            var measurementPoints = new List<MeasurementPoint>();

            var pointArrayNode = data.SelectSingleNode("descendant::property[@id=\"pointArray\"]");
            if (pointArrayNode != null && !string.IsNullOrEmpty(pointArrayNode.InnerText)) {
                var posNodeList = data.SelectNodes("descendant::property[@id=\"pos\"]");
                if(posNodeList != null){
                    for (int i = 0, c = posNodeList.Count; i < c; i++) {
                        // This query searches all of data, not just pointArray, so same-numbered
                        // entries from other lists also appear; the pos comparison below filters
                        // out those that lack the matching pos.
                        var nodeList = data.SelectNodes(string.Format("descendant::property[@id=\"{0}\"]", i));
                        if(nodeList != null && nodeList.Count >= 1){
                            var posNode = posNodeList[i];

                            foreach (XmlNode node in nodeList) { 
                                if(node != null){
                                    var pos = node.SelectSingleNode("descendant::property[@id=\"pos\"]");
                                    // Compares XmlNode references, which is true only when both
                                    // are the very same node.
                                    if(pos == posNode){
                                        // Values missing from the XML stay 0, and double.TryParse
                                        // also leaves 0 when a string does not parse.
                                        // PointMeasurementData, by contrast, uses NaN for a
                                        // missing std.
                                        double x = 0, y = 0, z = 0;
                                        double xStd = 0, yStd = 0, zStd = 0; 
                                        bool validEstimate = false, reliableEstimate = false;

                                        var estNode = node.SelectSingleNode("descendant::property[@id=\"validEstimate\"]");
                                        if(estNode != null) {
                                            // The flag is parsed only when the property has text
                                            // or child markup; an empty property leaves it false.
                                            if(!estNode.InnerText.Equals(string.Empty) || !estNode.InnerXml.Equals(string.Empty)) 
                                                validEstimate = Parser.xml2Bool(estNode);
                                        }

                                        estNode = node.SelectSingleNode("descendant::property[@id=\"reliableEstimate\"]");
                                        if(estNode != null) {
                                            if(!estNode.InnerText.Equals(string.Empty) || !estNode.InnerXml.Equals(string.Empty)) 
                                                reliableEstimate = Parser.xml2Bool(estNode);
                                        }

                                        estNode = node.SelectSingleNode("descendant::property[@id=\"pos\"]");
                                        if(estNode != null) {
                                            // A point whose pos is empty is dropped entirely, so
                                            // the result can hold fewer points than posNodeList.
                                            if(!estNode.InnerText.Equals(string.Empty)) {
                                                var posMap = Parser.xml2Table(estNode);
                                                // The Dictionary indexer requires x, y and z keys in
                                                // the pos and std tables; a missing key throws
                                                // KeyNotFoundException.
                                                double.TryParse(posMap["x"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out x);
                                                double.TryParse(posMap["y"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out y);
                                                double.TryParse(posMap["z"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out z);

                                                estNode = node.SelectSingleNode("descendant::property[@id=\"std\"]");
                                                if(estNode != null) {
                                                    if(!estNode.InnerText.Equals(string.Empty)) {
                                                        var stdMap = Parser.xml2Table(estNode);
                                                        double.TryParse(stdMap["x"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out xStd);
                                                        double.TryParse(stdMap["y"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out yStd);
                                                        double.TryParse(stdMap["z"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out zStd);
                                                    }
                                                }

                                                var observationArray = node.SelectSingleNode("descendant::property[@id=\"observationArray\"]");
                                                // Unlike PointMeasurementData, every point here gets
                                                // an observation array, which is empty when there
                                                // are no observations.
                                                var measurementObservationArray = new MeasurementObservationArray();

                                                if (observationArray != null) {
                                                    int j = 0;
                                                    XmlNode observationNode;
                                                    do {
                                                        observationNode = observationArray.SelectSingleNode(string.Format("descendant::property[@id={0}]", j++));
                                                        if (observationNode != null) {
                                                            var observationMeasurementData = new ObservationMeasurementData(observationNode);
                                                            measurementObservationArray.AddMeasurementObservation(observationMeasurementData.measurementObservation);
                                                        }
                                                    } while (observationNode != null);
                                                }

                                                measurementPoints.Add(new MeasurementPoint(x, y, z, xStd, yStd, zStd, validEstimate, reliableEstimate, measurementObservationArray));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return measurementPoints;
        }
    }

    public class SurfaceMeasurementData : EntityData {

        public List<MeasurementPoint> measurementPoints { get; private set; }
        public double area { get; private set; }
        public double areaStdDev { get; private set; }
        public double totalDistance { get; private set; }
        public double totalDistanceStdDev { get; private set; }
        public double zDelta { get; private set; }
        public List<double> distances { get; private set; }
        public List<double> angles { get; private set; }
        public List<double> slopes { get; private set; }

        /// <summary>
        /// Parses like LineMeasurementData, and also reads the area and its standard deviation.
        /// </summary>
        internal SurfaceMeasurementData(XmlNode data) {
            measurementPoints = LineMeasurementData.parseMeasurementPoints(data); 
            area = LineMeasurementData.parseProperty(data, "area");
            areaStdDev = LineMeasurementData.parseProperty(data, "areaStdDev");
            totalDistance = LineMeasurementData.parseProperty(data, "totalDistance");
            totalDistanceStdDev = LineMeasurementData.parseProperty(data, "totalDistanceStdDev");
            zDelta = LineMeasurementData.parseProperty(data, "zDelta");
            distances = LineMeasurementData.parsePropertyList(data, "distances");
            angles = LineMeasurementData.parsePropertyList(data, "angles");
            slopes = LineMeasurementData.parsePropertyList(data, "slopes");
        }
    }

    /// <summary>
    /// Reads back a height entity as API.AddHeightEntity sent it.
    /// </summary>
    public class HeightEntityData : EntityData {

        public double height { get; private set; }
        public Point3D point { get; private set; }

        internal HeightEntityData(XmlNode data) {
            // The point table comes from the first descendant property with id point.
            height = LineMeasurementData.parseProperty(data, "height");
            point = new Point3D(Parser.xml2Table(data.SelectSingleNode("descendant::property[@id=\"point\"]")));
        }
    }

    /// <summary>
    /// Reads back an area entity as API.AddAreaEntity sent it.
    /// </summary>
    public class AreaEntityData : EntityData {

        public double height { get; private set; }
        public Point2D point1 { get; private set; }
        public Point2D point2 { get; private set; }
        public double z { get; private set; }

        internal AreaEntityData(XmlNode data) {
            // point1 and point2 are read as 2D tables from their own properties; height and z use
            // the shared number parser.
            height = LineMeasurementData.parseProperty(data, "height");
            point1 = new Point2D(Parser.xml2Table(data.SelectSingleNode("descendant::property[@id=\"point1\"]")));
            point2 = new Point2D(Parser.xml2Table(data.SelectSingleNode("descendant::property[@id=\"point2\"]")));
            z = LineMeasurementData.parseProperty(data, "z");
        }
    }

    /// <summary>
    /// Reads back a volume entity as API.AddVolumeEntity sent it: its points are numbered 0, 1,
    /// 2 ... and read until the first missing index.
    /// </summary>
    public class VolumeEntityData : EntityData {

        public double height { get; private set; }
        public List<Point2D> points { get; private set; }
        public double z { get; private set; }

        internal VolumeEntityData(XmlNode data) {
            height = LineMeasurementData.parseProperty(data, "height");
            points = new List<Point2D>();
            // Without a points property, the list stays empty.
            var pointsNode = data.SelectSingleNode("descendant::property[@id=\"points\"]");
            if (pointsNode != null) {
                int i = 0;
                XmlNode node;
                do {
                    node = pointsNode.SelectSingleNode(string.Format("descendant::property[@id=\"{0}\"]", i++));
                    if (node != null) {
                        points.Add(new Point2D(Parser.xml2Table(node)));
                    }
                } while (node != null);
            }
            z = LineMeasurementData.parseProperty(data, "z");
        }
    }

    /// <summary>
    /// The two typed creators build their class directly without checking the type property;
    /// CreateEntityData dispatches on it.
    /// </summary>
    internal static class EntityDataFactory {
        public static PointMeasurementData CreateEntityPointData(XmlNode data){
            return new PointMeasurementData(data);
        }

        public static ObservationMeasurementData CreateEntityObservationData(XmlNode data){
            return new ObservationMeasurementData(data);
        }

        /// <summary>
        /// Matches the type text exactly. Without a type property it returns null, and an
        /// unrecognised type gives UnknownEntityData holding the raw node. Example: the type
        /// heightEntityType yields HeightEntityData.
        /// </summary>
        public static EntityData CreateEntityData(XmlNode data) {
            XmlNode node = data.SelectSingleNode("descendant::property[@id=\"type\"]");
            EntityData entityData = null;
            if (node != null)
                switch (node.InnerText) {
                    case "heightEntityType": entityData = new HeightEntityData(data); break;
                    case "areaEntityType": entityData = new AreaEntityData(data); break;
                    case "volumeEntityType": entityData = new VolumeEntityData(data); break;
                    case "pointMeasurement": entityData = new PointMeasurementData(data); break;
                    case "lineMeasurement": entityData = new LineMeasurementData(data); break;
                    case "surfaceMeasurement": entityData = new SurfaceMeasurementData(data); break;
                    default: entityData = new UnknownEntityData(data); break;
                }
            return entityData;
        }
    } // class EntityDataFactory

    /// <summary>
    /// Base class for Entity-Data classes. Used in EntityDataFactory.CreateEntityData(...)
    /// </summary>
    public abstract class EntityData {
        /// <summary>
        /// The internal constructor keeps every subclass of EntityData inside this assembly.
        /// </summary>
        internal EntityData() {}
    } // abstract class EntityData

    /// <summary>
    /// Represents entity data for unknown entity types.
    /// </summary>
    internal class UnknownEntityData : EntityData {
        /// <summary>
        /// The unparsed node, kept so that callers can still inspect entity types the factory does
        /// not recognise.
        /// </summary>
        public XmlNode _xml;
        public UnknownEntityData(XmlNode node) {
            _xml = node;
        }
    }
} // namespace GlobeSpotterAPI
