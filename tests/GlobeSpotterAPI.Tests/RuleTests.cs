using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using Xunit;

namespace GlobeSpotterAPI.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Check_GatesOnTheStartUpStateThenOnNullArguments()
        {
            var aapi = new AAPI(InitType.LOCAL, "viewer_api.swf");
            Assert.Throws<InvalidOperationException>(() => aapi.Check(false, new string[0]));
            aapi.flashInit = true;
            aapi.Check(false, new[] { "value" }, "set");
            Assert.Throws<InvalidOperationException>(() => aapi.Check(true, new string[0]));
            aapi.allInit = true;
            aapi.Check(true, new string[0]);

            Assert.Equal("b", Assert.Throws<ArgumentNullException>(() => aapi.Check(true, new[] { "a", "b" }, "x", null)).ParamName);
            aapi.Check(true, new[] { "a", "b", "c" }, "x");
            aapi.Check(true, new[] { "a" }, "x", null);
        }

        [Fact]
        public void SetUserNamePassword_OnlyBetweenComponentReadyAndAPIReady_AndOnlyWhenBothAreGiven()
        {
            var early = new Host(start: false);
            Assert.Throws<InvalidOperationException>(() => early.api.SetUserNamePassword("demo", "secret"));

            var empty = new Host(user: "");
            empty.api.SetUserNamePassword("demo", "");
            Assert.DoesNotContain(empty.flash.Requests, r => r.Contains("setUserNamePassword"));
            Assert.Equal(new[] { "OnComponentReady()" }, empty.client.calls);
            Assert.False(empty.api.GetAPIReadyState());

            var ready = new Host();
            Assert.Throws<InvalidOperationException>(() => ready.api.SetUserNamePassword("demo", "secret"));
        }

        [Theory]
        [InlineData(InitType.REMOTE, null, "https://viewer.example/v28/api/viewer_api.swf")]
        [InlineData(InitType.LOCAL, "other/viewer_api.swf", "other/viewer_api.swf")]
        public void Initialize_LoadsTheChosenMovie(InitType type, string swf, string expected)
        {
            var api = swf == null ? new API(type) : new API(type, swf);
            api.Initialize(new List<IAPIClient>());
            Assert.Equal(expected, api._aapi.flash.Movie);
        }

        [Fact]
        public void FlashCallHandler_TakesNothingWithoutClientsOrForAnUnknownCall()
        {
            XmlNodeList noArguments = new XmlDocument().ChildNodes;
            var host = new Host();
            var none = new APIFlashCallHandler(host.api._aapi, new List<IAPIClient>());
            var one = new APIFlashCallHandler(host.api._aapi, new List<IAPIClient> { host.client.proxy });

            Assert.False(none.HandleFlashCall("hst_viewLoaded", noArguments));
            Assert.False(one.HandleFlashCall("hst_unknown", noArguments));
            Assert.True(one.HandleFlashCall("hst_mapInitialized", noArguments));
        }

        [Fact]
        public void AddWFSLayer_WithAStyleThatIsNeitherAColorNorAString_Throws()
        {
            var host = new Host();
            Assert.Throws<ArgumentException>(() => host.api.AddWFSLayer("Trees", "https://wfs.test", "trees", "1.1.0", 42, true, true, 12, false));
            Assert.DoesNotContain("addWFSLayer", host.Sent());
        }

        [Fact]
        public void AddVolumeEntity_WithTwoPoints_ThrowsAndSendsNothing()
        {
            var host = new Host();
            Assert.Throws<ArgumentException>(() => host.api.AddVolumeEntity("Block", 4, new List<Point2D> { new Point2D(0, 0), new Point2D(1, 1) }, 0));
            Assert.DoesNotContain("addVolumeEntity", host.Sent());
        }

        [Fact]
        public void Colors_PackAsARGB_AndUnpackTheSame()
        {
            Assert.Equal(4279246896u, API.Color2Uint(Color.FromArgb(255, 16, 32, 48)));
            Assert.Equal(Color.FromArgb(128, 16, 32, 48).ToArgb(), API.Uint2Color(2148540464u).ToArgb());
        }

        [Fact]
        public void CreateBitmapFromXshot_TakesNoNullAndOnlyWhole32BitPixels()
        {
            Assert.Null(API.CreateBitmapFromXshot(1, 1, null));
            Assert.Contains("32bit", Assert.ThrowsAny<Exception>(() => API.CreateBitmapFromXshot(1, 1, Convert.ToBase64String(new byte[6]))).Message);
        }

        private static XmlNode Entity(string type, string properties)
        {
            var document = new XmlDocument();
            document.LoadXml("<object>" + (type == null ? "" : "<property id=\"type\"><string>" + type + "</string></property>") + properties + "</object>");
            return document;
        }

        private static string P(string id, string value)
        {
            return "<property id=\"" + id + "\">" + value + "</property>";
        }

        private static string N(double value)
        {
            return "<number>" + Client.Show(value) + "</number>";
        }

        private static string XY(double x, double y)
        {
            return "<object>" + P("x", N(x)) + P("y", N(y)) + "</object>";
        }

        private static string XYZ(double x, double y, double z)
        {
            return "<object>" + P("x", N(x)) + P("y", N(y)) + P("z", N(z)) + "</object>";
        }

        private static string Measures(double distance)
        {
            return P("totalDistance", N(distance)) + P("totalDistanceStdDev", N(0.1)) + P("zDelta", N(0)) + P("distances", "<array>" + P("0", N(distance)) + "</array>") + P("angles", "<array/>");
        }

        [Fact]
        public void EntityDataFactory_ReadsEachEntityType()
        {
            var area = Assert.IsType<AreaEntityData>(EntityDataFactory.CreateEntityData(Entity("areaEntityType", P("height", N(3)) + P("point1", XY(0, 0)) + P("point2", XY(1.5, 2)) + P("z", N(10)))));
            Assert.Equal("3 (0 0) (1.5 2) 10", Client.Show(new object[] { area.height, area.point1, area.point2, area.z }).Trim('[', ']'));

            var volume = Assert.IsType<VolumeEntityData>(EntityDataFactory.CreateEntityData(Entity("volumeEntityType", P("height", N(4)) + P("points", "<array>" + P("0", XY(0, 0)) + P("1", XY(1, 0)) + P("2", XY(1, 1)) + "</array>") + P("z", N(10)))));
            Assert.Equal("4 [(0 0) (1 0) (1 1)] 10", Client.Show(new object[] { volume.height, volume.points, volume.z }).Trim('[', ']'));

            var surface = Assert.IsType<SurfaceMeasurementData>(EntityDataFactory.CreateEntityData(Entity("surfaceMeasurement", P("area", N(12)) + P("areaStdDev", N(0.5)) + Measures(14))));
            Assert.Equal(new[] { 12, 0.5, 14 }, new[] { surface.area, surface.areaStdDev, surface.totalDistance });
            Assert.Equal(new[] { 14d }, surface.distances);
            Assert.Empty(surface.angles);
            Assert.Empty(surface.slopes);

            Assert.IsType<PointMeasurementData>(EntityDataFactory.CreateEntityData(Entity("pointMeasurement", P("validEstimate", "<true/>") + P("reliableEstimate", "<true/>"))));
            Assert.IsType<UnknownEntityData>(EntityDataFactory.CreateEntityData(Entity("otherType", "")));
            Assert.Null(EntityDataFactory.CreateEntityData(Entity(null, "")));
        }

        [Fact]
        public void LineMeasurement_PairsEachPositionWithItsOwnPoint()
        {
            string observation = "<object>" + P("imageID", "<string>5D4KX3ZP</string>") + P("origin", XYZ(0, 0, 2)) + P("direction", XYZ(0.6, 0.8, 0)) + "</object>";
            string first = "<object>" + P("validEstimate", "<true/>") + P("reliableEstimate", "<false/>") + P("pos", XYZ(1, 2, 3)) + P("std", XYZ(0.1, 0.2, 0.3)) + P("observationArray", "<array>" + P("0", observation) + "</array>") + "</object>";
            string second = "<object>" + P("validEstimate", "<false/>") + P("reliableEstimate", "<true/>") + P("pos", XYZ(4, 6, 3)) + P("std", "") + "</object>";

            // The line stands in a numbered list: its own property 1 holds positions too, but is no point.
            var document = new XmlDocument();
            document.LoadXml("<array>" + P("1", Entity("lineMeasurement", P("pointArray", "<array>" + P("0", first) + P("1", second) + "</array>") + Measures(5)).OuterXml) + "</array>");
            var line = Assert.IsType<LineMeasurementData>(EntityDataFactory.CreateEntityData(document));

            Assert.Equal(2, line.measurementPoints.Count);
            var a = line.measurementPoints[0];
            var b = line.measurementPoints[1];
            Assert.Equal(new[] { 1, 2, 3, 0.1, 0.2, 0.3, 4, 6, 3, 0, 0, 0 }, new[] { a.x, a.y, a.z, a.xStd, a.yStd, a.zStd, b.x, b.y, b.z, b.xStd, b.yStd, b.zStd });
            Assert.Equal(new[] { true, false, false, true }, new[] { a.validEstimate, a.reliableEstimate, b.validEstimate, b.reliableEstimate });
            Assert.Equal("5D4KX3ZP", Assert.Single(a.measurementObservationArray.measurementObservations).imageId);
            Assert.Empty(b.measurementObservationArray.measurementObservations);
            Assert.Equal(5, line.totalDistance);
            Assert.Equal(new[] { 5d }, line.distances);
        }
    }
}
