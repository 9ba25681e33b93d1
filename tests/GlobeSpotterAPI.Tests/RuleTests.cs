/*
 * Exercises the guards and branches of the API layer: the start-up and null-argument gates of
 * AAPI.Check, the window for SetUserNamePassword, the movie Initialize loads, when the flash call
 * handler claims a call, and argument checks that throw before any request is sent. It also pins
 * down ARGB color packing, the size rule for xshot pixel data, and how EntityDataFactory turns an
 * entity object, even one inside a numbered list, into its typed data class.
 */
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
            // The first argument picks the gate: false needs only flashInit, true needs allInit as
            // well, and a missing flag gives InvalidOperationException.
            var aapi = new AAPI(InitType.LOCAL, "viewer_api.swf");
            Assert.Throws<InvalidOperationException>(() => aapi.Check(false, new string[0]));
            aapi.flashInit = true;
            aapi.Check(false, new[] { "value" }, "set");
            Assert.Throws<InvalidOperationException>(() => aapi.Check(true, new string[0]));
            aapi.allInit = true;
            aapi.Check(true, new string[0]);

            // Values pair with names by position, so a null second value is reported as "b".
            // Surplus names without values pass, and a null value beyond the last name is not
            // checked.
            Assert.Equal("b", Assert.Throws<ArgumentNullException>(() => aapi.Check(true, new[] { "a", "b" }, "x", null)).ParamName);
            aapi.Check(true, new[] { "a", "b", "c" }, "x");
            aapi.Check(true, new[] { "a" }, "x", null);
        }

        [Fact]
        public void SetUserNamePassword_OnlyBetweenComponentReadyAndAPIReady_AndOnlyWhenBothAreGiven()
        {
            // A host that was not started has not reached component ready, so the call throws.
            var early = new Host(start: false);
            Assert.Throws<InvalidOperationException>(() => early.api.SetUserNamePassword("demo", "secret"));

            var empty = new Host(user: "");
            // An empty password sends nothing to flash. The client has seen only OnComponentReady
            // and the API stays not ready.
            empty.api.SetUserNamePassword("demo", "");
            Assert.DoesNotContain(empty.flash.Requests, r => r.Contains("setUserNamePassword"));
            Assert.Equal(new[] { "OnComponentReady()" }, empty.client.calls);
            Assert.False(empty.api.GetAPIReadyState());

            var ready = new Host();
            // A default host is past API ready, so the call throws again.
            Assert.Throws<InvalidOperationException>(() => ready.api.SetUserNamePassword("demo", "secret"));
        }

        [Theory]
        [InlineData(InitType.REMOTE, null, "https://viewer.example/v28/api/viewer_api.swf")]
        [InlineData(InitType.LOCAL, "other/viewer_api.swf", "other/viewer_api.swf")]
        public void Initialize_LoadsTheChosenMovie(InitType type, string swf, string expected)
        {
            // REMOTE without a path loads the fixed remote movie; LOCAL loads the given path
            // exactly as passed.
            var api = swf == null ? new API(type) : new API(type, swf);
            api.Initialize(new List<IAPIClient>());
            Assert.Equal(expected, api._aapi.flash.Movie);
        }

        [Fact]
        public void FlashCallHandler_TakesNothingWithoutClientsOrForAnUnknownCall()
        {
            // A fresh XmlDocument has no children, which gives an empty argument list.
            XmlNodeList noArguments = new XmlDocument().ChildNodes;
            var host = new Host();
            var none = new APIFlashCallHandler(host.api._aapi, new List<IAPIClient>());
            var one = new APIFlashCallHandler(host.api._aapi, new List<IAPIClient> { host.client.proxy });

            // Without clients even a known call is refused. With one client, an unknown name is
            // refused and hst_mapInitialized is taken.
            Assert.False(none.HandleFlashCall("hst_viewLoaded", noArguments));
            Assert.False(one.HandleFlashCall("hst_unknown", noArguments));
            Assert.True(one.HandleFlashCall("hst_mapInitialized", noArguments));
        }

        [Fact]
        public void AddWFSLayer_WithAStyleThatIsNeitherAColorNorAString_Throws()
        {
            var host = new Host();
            // The style 42 is an int, neither Color nor string, so the call throws and no
            // addWFSLayer request is sent: validation comes first.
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
            // Bytes pack alpha, red, green, blue from the high end: 255,16,32,48 is 0xFF102030 =
            // 4279246896, and 2148540464 is 0x80102030, alpha 128. ToArgb is compared so only the
            // channel values count.
            Assert.Equal(4279246896u, API.Color2Uint(Color.FromArgb(255, 16, 32, 48)));
            Assert.Equal(Color.FromArgb(128, 16, 32, 48).ToArgb(), API.Uint2Color(2148540464u).ToArgb());
        }

        [Fact]
        public void CreateBitmapFromXshot_TakesNoNullAndOnlyWhole32BitPixels()
        {
            Assert.Null(API.CreateBitmapFromXshot(1, 1, null));
            // A 1 by 1 image needs 4 bytes, and 6 are not whole 32-bit pixels, so the message
            // names 32bit.
            Assert.Contains("32bit", Assert.ThrowsAny<Exception>(() => API.CreateBitmapFromXshot(1, 1, Convert.ToBase64String(new byte[6]))).Message);
        }

        private static XmlNode Entity(string type, string properties)
        {
            var document = new XmlDocument();
            // The type property is added only for a non-null type; the XmlDocument is returned,
            // the answer form.
            document.LoadXml("<object>" + (type == null ? "" : "<property id=\"type\"><string>" + type + "</string></property>") + properties + "</object>");
            return document;
        }

        private static string XY(double x, double y)
        {
            return Host.Obj("x", Host.Num(x), "y", Host.Num(y));
        }

        private static string XYZ(double x, double y, double z)
        {
            return Host.Obj("x", Host.Num(x), "y", Host.Num(y), "z", Host.Num(z));
        }

        private static string Measures(double distance)
        {
            // Fields shared by the measurement types: the total, std dev 0.1, zDelta 0, a one-item
            // distances array and an empty angles array.
            return Host.Prop("totalDistance", Host.Num(distance)) + Host.Prop("totalDistanceStdDev", Host.Num(0.1)) + Host.Prop("zDelta", Host.Num(0)) + Host.Prop("distances", "<array>" + Host.Prop("0", Host.Num(distance)) + "</array>") + Host.Prop("angles", "<array/>");
        }

        [Fact]
        public void EntityDataFactory_ReadsEachEntityType()
        {
            var area = Assert.IsType<AreaEntityData>(EntityDataFactory.CreateEntityData(Entity("areaEntityType", Host.Prop("height", Host.Num(3)) + Host.Prop("point1", XY(0, 0)) + Host.Prop("point2", XY(1.5, 2)) + Host.Prop("z", Host.Num(10)))));
            Assert.Equal("3 (0 0) (1.5 2) 10", Client.Show(new object[] { area.height, area.point1, area.point2, area.z }).Trim('[', ']'));

            var volume = Assert.IsType<VolumeEntityData>(EntityDataFactory.CreateEntityData(Entity("volumeEntityType", Host.Prop("height", Host.Num(4)) + Host.Prop("points", "<array>" + Host.Prop("0", XY(0, 0)) + Host.Prop("1", XY(1, 0)) + Host.Prop("2", XY(1, 1)) + "</array>") + Host.Prop("z", Host.Num(10)))));
            Assert.Equal("4 [(0 0) (1 0) (1 1)] 10", Client.Show(new object[] { volume.height, volume.points, volume.z }).Trim('[', ']'));

            var surface = Assert.IsType<SurfaceMeasurementData>(EntityDataFactory.CreateEntityData(Entity("surfaceMeasurement", Host.Prop("area", Host.Num(12)) + Host.Prop("areaStdDev", Host.Num(0.5)) + Measures(14))));
            Assert.Equal(new[] { 12, 0.5, 14 }, new[] { surface.area, surface.areaStdDev, surface.totalDistance });
            Assert.Equal(new[] { 14d }, surface.distances);
            Assert.Empty(surface.angles);
            // slopes is never given, yet reads as an empty collection rather than null.
            Assert.Empty(surface.slopes);

            Assert.IsType<PointMeasurementData>(EntityDataFactory.CreateEntityData(Entity("pointMeasurement", Host.Prop("validEstimate", "<true/>") + Host.Prop("reliableEstimate", "<true/>"))));
            Assert.IsType<UnknownEntityData>(EntityDataFactory.CreateEntityData(Entity("otherType", "")));
            // An unrecognised type still yields UnknownEntityData; a missing type property yields
            // null.
            Assert.Null(EntityDataFactory.CreateEntityData(Entity(null, "")));
        }

        [Fact]
        public void LineMeasurement_PairsEachPositionWithItsOwnPoint()
        {
            string observation = "<object>" + Host.Prop("imageID", "<string>5D4KX3ZP</string>") + Host.Prop("origin", XYZ(0, 0, 2)) + Host.Prop("direction", XYZ(0.6, 0.8, 0)) + "</object>";
            string first = "<object>" + Host.Prop("validEstimate", "<true/>") + Host.Prop("reliableEstimate", "<false/>") + Host.Prop("pos", XYZ(1, 2, 3)) + Host.Prop("std", XYZ(0.1, 0.2, 0.3)) + Host.Prop("observationArray", "<array>" + Host.Prop("0", observation) + "</array>") + "</object>";
            // The second point has an empty std and no observationArray, which must read as zero
            // deviations and an empty list.
            string second = "<object>" + Host.Prop("validEstimate", "<false/>") + Host.Prop("reliableEstimate", "<true/>") + Host.Prop("pos", XYZ(4, 6, 3)) + Host.Prop("std", "") + "</object>";

            // The line stands in a numbered list: its own property 1 holds positions too, but is no point.
            var document = new XmlDocument();
            document.LoadXml("<array>" + Host.Prop("1", Entity("lineMeasurement", Host.Prop("pointArray", "<array>" + Host.Prop("0", first) + Host.Prop("1", second) + "</array>") + Measures(5)).OuterXml) + "</array>");
            // The document holds the list, so the factory must reach the entity through property 1
            // of the array.
            var line = Assert.IsType<LineMeasurementData>(EntityDataFactory.CreateEntityData(document));

            Assert.Equal(2, line.measurementPoints.Count);
            var a = line.measurementPoints[0];
            var b = line.measurementPoints[1];
            Assert.Equal(new[] { 1, 2, 3, 0.1, 0.2, 0.3, 4, 6, 3, 0, 0, 0 }, new[] { a.x, a.y, a.z, a.xStd, a.yStd, a.zStd, b.x, b.y, b.z, b.xStd, b.yStd, b.zStd });
            Assert.Equal(new[] { true, false, false, true }, new[] { a.validEstimate, a.reliableEstimate, b.validEstimate, b.reliableEstimate });
            // The observation stays with the point that held it; b gets none.
            Assert.Equal("5D4KX3ZP", Assert.Single(a.measurementObservationArray.measurementObservations).imageId);
            Assert.Empty(b.measurementObservationArray.measurementObservations);
            Assert.Equal(5, line.totalDistance);
            Assert.Equal(new[] { 5d }, line.distances);
        }
    }
}
