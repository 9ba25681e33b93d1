/*
 * Tests each task the API does for a host against the Flash control. The tests check both the
 * exact ExternalInterface XML a call sends and how the API reads the movie's answer. Most getters
 * are checked by round trip: the control stores the last argument of each setX call as the answer
 * for getX with the same leading arguments, so SetYaw(1, 12.5) makes "getYaw 1" answer
 * <number>12.5</number>. Other answers are preset in flash.Answers under the call name followed by
 * each argument's text, separated by spaces. Calls whose names start with add, draw or create get
 * ids counted from 1 within each Host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace GlobeSpotterAPI.Tests
{
    /// <summary>
    /// One test for each job the library does for its host, through API as a host application joins it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Color.Red as the viewer exchanges colours: its ARGB value read unsigned, 0xFFFF0000 =
        /// 4294901760.
        /// </summary>
        private const string RED = "<number>4294901760</number>";

        /// <summary>
        /// Builds an answer list the way the viewer writes one, each value in a property whose id
        /// is its index. For example, Arr(Host.Num(1), Host.Num(2)) gives &lt;array&gt;&lt;property
        /// id="0"&gt;&lt;number&gt;1&lt;/number&gt;&lt;/property&gt;&lt;property
        /// id="1"&gt;&lt;number&gt;2&lt;/number&gt;&lt;/property&gt;&lt;/array&gt;.
        /// </summary>
        private static string Arr(params string[] values)
        {
            return "<array>" + string.Concat(values.Select((v, i) => Host.Prop(i.ToString(), v))) + "</array>";
        }

        [Fact]
        public void StartUpAndSignIn()
        {
            var host = new Host(start: false);
            // Before Initialize neither ready flag is set, so both calls throw
            // InvalidOperationException. SetAPIKey is one the client makes from OnComponentReady,
            // and GetYaw needs the API. GetAPIReadyState answers false without throwing.
            Assert.Throws<InvalidOperationException>(() => host.api.SetAPIKey("early"));
            Assert.Throws<InvalidOperationException>(() => host.api.GetYaw(1));
            Assert.False(host.api.GetAPIReadyState());

            host.api.Initialize(host.client.proxy);

            Assert.Equal("viewer_api.swf", host.flash.Movie);
            // Both callbacks arrive during Initialize. LoadMovie raises hst_componentReady and the
            // client signs in from it. The control then raises hst_apiReady from inside
            // setUserNamePassword, so OnAPIReady runs nested in the first callback.
            Assert.Equal(new[] { "OnComponentReady()", "OnAPIReady()" }, host.client.calls);
            // Split('"')[1] takes the name attribute, the first quoted value of each request.
            // Reading the Flash version and raising events add no requests, so exactly the three
            // sign-in calls appear, in the client's order.
            Assert.Equal(new[] { "setServiceURL", "setAPIKey", "setUserNamePassword" }, host.flash.Requests.Select(r => r.Split('"')[1]));
            Assert.Contains(Host.Invoke("setUserNamePassword", "<string>demo</string><string>secret</string>"), host.flash.Requests);
            Assert.True(host.api.GetAPIReadyState());
            // The API is now ready, so Check gets past the state test and reports the null image
            // id.
            Assert.Throws<ArgumentNullException>(() => host.api.OpenImage(null));

            // A failure raised after start-up still reaches the client. The ready state drops to
            // false even though the control keeps <true/> stored for getAPIReadyState.
            host.flash.RaiseFlashCall(Host.Invoke("hst_apiFailed", ""));
            Assert.Equal("OnAPIFailed()", host.client.calls.Last());
            Assert.False(host.api.GetAPIReadyState());
        }

        private class Warnings : IWarningHandler
        {
            public readonly List<string> messages = new List<string>();

            public void OnMessage(string message, WarningSeverity severity)
            {
                messages.Add(severity + ": " + message);
            }
        }

        [Fact]
        public void Warnings_ReportAnOldFlashPlayerAndAnUnhandledCall()
        {
            var warnings = new Warnings();
            // The handler is set before the hosts are built because the version warning is raised
            // inside Initialize.
            API.SetWarningHandler(warnings);
            try
            {
                var old = new Host(start: false);
                // Version 11.1 is below the required 11.2 when compared on two levels. StartFlash
                // therefore warns with ERROR, loads no movie and raises no callback, as the two
                // asserts below check.
                old.flash.SetVariable("$version", "WIN 11,1,102,55");
                old.api.Initialize(old.client.proxy);
                Assert.Empty(old.client.calls);
                Assert.Null(old.flash.Movie);

                var host = new Host();
                // The default version of the Flash control passes the check. An event that no
                // handler takes gives a WARNING instead of an exception.
                host.flash.RaiseFlashCall(Host.Invoke("hst_somethingNew", ""));

                // Exactly two warnings are expected, so a normal start-up of the second host adds
                // no warning of its own.
                Assert.Equal(2, warnings.messages.Count);
                Assert.StartsWith("ERROR: ", warnings.messages[0]);
                Assert.Contains("11.1.102.55", warnings.messages[0]);
                // The trailing space checks that the required version prints as 11.2 followed by "
                // or newer", with no further levels such as 11.2.0.
                Assert.Contains("11.2 ", warnings.messages[0]);
                Assert.StartsWith("WARNING: ", warnings.messages[1]);
                Assert.Contains("hst_somethingNew", warnings.messages[1]);
            }
            finally
            {
                API.SetWarningHandler(null);
            }
        }

        private const string PNG = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAYAAAD0In+KAAAADklEQVR4nGP4z8AAQv8BD/kD/YURmXYAAAAASUVORK5CYII=";
        private const string OTHER_ENTITY = "<object><property id=\"type\"><string>otherType</string></property></object>";

        /// <summary>
        /// Each row is an event the movie may raise, its argument XML, and the callback text Show
        /// should produce. Booleans show as True or False and &lt;null/&gt; as null. Lists show in
        /// brackets, points and extents in parentheses, a decoded image by its size and an unknown
        /// entity type by its class name.
        /// </summary>
        [Theory]
        [InlineData("hst_openImageFailed", "<string>Dam 1</string>", "OnOpenImageFailed(Dam 1)")]
        [InlineData("hst_openImageResult", "<string>Dam 1</string><false/><null/>", "OnOpenImageResult(Dam 1, False, null)")]
        [InlineData("hst_openNearestImageResult", "<string>Dam 1</string><true/><string>5D4KX3ZP</string>", "OnOpenNearestImageResult(Dam 1, True, 5D4KX3ZP)")]
        [InlineData("hst_imageChanged", "<number>1</number>", "OnImageChanged(1)")]
        [InlineData("hst_imagePreviewCompleted", "<number>1</number>", "OnImagePreviewCompleted(1)")]
        [InlineData("hst_imageSegmentLoaded", "<number>1</number>", "OnImageSegmentLoaded(1)")]
        [InlineData("hst_imageCompleted", "<number>1</number>", "OnImageCompleted(1)")]
        [InlineData("hst_imageFailed", "<number>1</number>", "OnImageFailed(1)")]
        [InlineData("hst_viewLoaded", "<number>1</number>", "OnViewLoaded(1)")]
        [InlineData("hst_viewChanged", "<number>1</number><number>10.5</number><number>-5</number><number>80</number>", "OnViewChanged(1, 10.5, -5, 80)")]
        [InlineData("hst_viewClicked", "<number>1</number><number>0.25</number><number>0.75</number>", "OnViewClicked(1, [0.25 0.75])")]
        [InlineData("hst_markerClicked", "<number>1</number><number>3</number><number>10</number><number>20</number><number>30</number>", "OnMarkerClicked(1, 3, [10 20 30])")]
        [InlineData("hst_entityDataChanged", "<number>4</number>" + OTHER_ENTITY, "OnEntityDataChanged(4, UnknownEntityData)")]
        [InlineData("hst_entityFocusChanged", "<number>4</number>", "OnEntityFocusChanged(4)")]
        [InlineData("hst_focusPointChanged", "<number>1</number><number>2</number><number>3.5</number>", "OnFocusPointChanged(1, 2, 3.5)")]
        [InlineData("hst_featureClicked", "<object><property id=\"name\"><string>Dam</string></property></object>", "OnFeatureClicked(name=Dam)")]
        [InlineData("hst_viewerAdded", "<number>2</number>", "OnViewerAdded(2)")]
        [InlineData("hst_viewerRemoved", "<number>2</number>", "OnViewerRemoved(2)")]
        [InlineData("hst_viewerActive", "<number>2</number>", "OnViewerActive(2)")]
        [InlineData("hst_viewerInactive", "<number>2</number>", "OnViewerInactive(2)")]
        [InlineData("hst_maxViewers", "<number>4</number>", "OnMaxViewers(4)")]
        [InlineData("hst_measurementCanceled", "<number>4</number>", "OnMeasurementCanceled(4)")]
        [InlineData("hst_measurementModeChanged", "<true/>", "OnMeasurementModeChanged(True)")]
        [InlineData("hst_measurementCreated", "<number>4</number><string>pointMeasurement</string>", "OnMeasurementCreated(4, pointMeasurement)")]
        [InlineData("hst_measurementClosed", "<number>4</number>" + OTHER_ENTITY, "OnMeasurementClosed(4, UnknownEntityData)")]
        [InlineData("hst_measurementOpened", "<number>4</number>" + OTHER_ENTITY, "OnMeasurementOpened(4, UnknownEntityData)")]
        [InlineData("hst_mapClicked", "<number>1.5</number><number>2</number>", "OnMapClicked((1.5 2))")]
        [InlineData("hst_mapExtentChanged", "<object><property id=\"xmin\"><number>0</number></property><property id=\"ymin\"><number>1</number></property><property id=\"xmax\"><number>2</number></property><property id=\"ymax\"><number>3</number></property></object><object><property id=\"x\"><number>1</number></property><property id=\"y\"><number>2</number></property></object><number>5</number>", "OnMapExtentChanged((0 1 2 3), (1 2), 5)")]
        [InlineData("hst_measurementPointAdded", "<number>7</number><number>2</number>", "OnMeasurementPointAdded(7, 2)")]
        [InlineData("hst_measurementPointUpdated", "<number>7</number><number>2</number>", "OnMeasurementPointUpdated(7, 2)")]
        [InlineData("hst_measurementPointRemoved", "<number>7</number><number>2</number>", "OnMeasurementPointRemoved(7, 2)")]
        [InlineData("hst_measurementPointOpened", "<number>7</number><number>2</number>", "OnMeasurementPointOpened(7, 2)")]
        [InlineData("hst_measurementPointClosed", "<number>7</number><number>2</number>", "OnMeasurementPointClosed(7, 2)")]
        [InlineData("hst_measurementPointObservationAdded", "<number>7</number><number>2</number><string>5D4KX3ZP</string>", "OnMeasurementPointObservationAdded(7, 2, 5D4KX3ZP, null)")]
        [InlineData("hst_measurementPointObservationAdded", "<number>7</number><number>2</number><string>5D4KX3ZP</string><string>" + PNG + "</string>", "OnMeasurementPointObservationAdded(7, 2, 5D4KX3ZP, 2x1)")]
        [InlineData("hst_measurementPointObservationUpdated", "<number>7</number><number>2</number><string>5D4KX3ZP</string>", "OnMeasurementPointObservationUpdated(7, 2, 5D4KX3ZP)")]
        [InlineData("hst_measurementPointObservationRemoved", "<number>7</number><number>2</number><string>5D4KX3ZP</string>", "OnMeasurementPointObservationRemoved(7, 2, 5D4KX3ZP)")]
        [InlineData("hst_dividerPositionChanged", "<number>0.5</number>", "OnDividerPositionChanged(0.5)")]
        [InlineData("hst_autoCompleteResult", "<string>Dam</string><array><property id=\"0\"><string>Dam 1</string></property><property id=\"1\"><string>Dam 2</string></property></array>", "OnAutoCompleteResult(Dam, [Dam 1 Dam 2])")]
        [InlineData("hst_mapInitialized", "", "OnMapInitialized()")]
        [InlineData("hst_showLocationRequested", "<number>1</number><object><property id=\"x\"><number>1</number></property><property id=\"y\"><number>2</number></property><property id=\"z\"><number>3</number></property></object>", "OnShowLocationRequested(1, (1 2 3))")]
        [InlineData("hst_detailImagesVisibilityChanged", "<false/>", "OnDetailImagesVisibilityChanged(False)")]
        public void ViewerEvents_ReachEveryClient(string command, string arguments, string expected)
        {
            // Start-up is deferred so the API can be initialized with two clients. The second
            // client has no user and only records.
            var host = new Host(start: false);
            var other = new Client(host, null);
            host.api.Initialize(new List<IAPIClient> { host.client.proxy, other.proxy });

            host.flash.RaiseFlashCall(Host.Invoke(command, arguments));

            // Last() skips the start-up callbacks. Both clients receiving the same text shows that
            // the event reaches each client in the list.
            Assert.Equal(expected, host.client.calls.Last());
            Assert.Equal(expected, other.calls.Last());
        }

        [Fact]
        public void Settings()
        {
            var host = new Host();
            var api = host.api;
            // Sign-in from Host already sent these. ServiceUrlType.URL_BASE travels as the number
            // 256.
            Assert.Contains(Host.Invoke("setServiceURL", "<string>https://viewer.test</string><number>256</number>"), host.flash.Requests);
            Assert.Contains(Host.Invoke("setAPIKey", "<string>test-key</string>"), host.flash.Requests);

            // Each setter below stores its value in the Flash control, so the getters after it
            // read the same value back.
            api.SetAdressLanguageCode("nl");
            api.SetSrsNameViewer("EPSG:28992");
            api.SetSrsNameAddress("EPSG:4326");
            api.SetTID("tid");
            api.SetAddressDatabase("Nederland");
            api.SetDateFormat("dd-MM-yyyy");
            api.SetTimeFormat("HH:mm");
            api.AutoComplete("Dam");
            // Keys may name set calls too. This preset makes SetLanguageLocale("nl") return true,
            // and the same call also records nl as the answer for getLanguageLocale.
            host.flash.Answers["setLanguageLocale nl"] = "<true/>";
            // The version calls have no matching setter, so their answers must be preset. Without
            // them the control answers <undefined/>.
            host.flash.Answers["getMajorVersion"] = "<string>28</string>";
            host.flash.Answers["getMinorVersion"] = "<string>4</string>";
            // The answer is escaped XML text inside a string, and the API returns it unescaped as
            // <log/>.
            host.flash.Answers["getLogXML"] = "<string>&lt;log/&gt;</string>";

            Assert.Equal("nl", api.GetAdressLanguageCode());
            Assert.Equal("Nederland", api.GetAddressDatabase());
            Assert.Equal("dd-MM-yyyy", api.GetDateFormat());
            Assert.Equal("HH:mm", api.GetTimeFormat());
            Assert.True(api.SetLanguageLocale("nl"));
            Assert.Equal("nl", api.GetLanguageLocale());
            Assert.Equal("28", api.GetMajorVersion());
            Assert.Equal("4", api.GetMinorVersion());
            Assert.Equal("<log/>", api.GetXMLLog());
            // The host-side and movie-side names differ in case: SetSrsNameViewer sends
            // setSRSNameViewer.
            Assert.Contains(Host.Invoke("setSRSNameViewer", "<string>EPSG:28992</string>"), host.flash.Requests);
            Assert.Contains(Host.Invoke("setSRSNameAddress", "<string>EPSG:4326</string>"), host.flash.Requests);
            Assert.Contains(Host.Invoke("setTID", "<string>tid</string>"), host.flash.Requests);
            Assert.Contains(Host.Invoke("autoComplete", "<string>Dam</string>"), host.flash.Requests);
        }

        [Fact]
        public void ImagesAndViewers()
        {
            var host = new Host();
            var api = host.api;
            // Counting requests first lets Sent compare only what the calls below send, leaving
            // out the sign-in requests.
            int sent = host.flash.Requests.Count;
            api.OpenImage("Dam 1");
            // The image id is escaped, so a<b becomes a&lt;b. ViewerParameters goes in as its own
            // object XML with yaw, pitch and hfov as number properties.
            api.OpenImage("a<b", new ViewerParameters(10, 0, 90));
            api.OpenNearestImage("Dam 1", 3);
            // CloseImage goes to the movie as closeViewer with the viewer number.
            api.CloseImage(1);
            Assert.Equal(string.Join("\n",
                Host.Invoke("openImage", "<string>Dam 1</string>"),
                Host.Invoke("openImage", "<string>a&lt;b</string><object id=\"ViewerParameters\"><property id=\"yaw\"><number>10</number></property><property id=\"pitch\"><number>0</number></property><property id=\"hfov\"><number>90</number></property></object>"),
                Host.Invoke("openNearestImage", "<string>Dam 1</string><number>3</number>"),
                Host.Invoke("closeViewer", "<number>1</number>")), host.Sent(sent));

            // A key is the call name plus each argument's text, so GetImageID(1) looks up
            // "getImageID 1".
            host.flash.Answers["getImageID 1"] = "<string>5D4KX3ZP</string>";
            host.flash.Answers["getViewerIDs"] = Arr(Host.Num(1), Host.Num(2));
            host.flash.Answers["getViewerCount"] = Host.Num(2);
            // This preset makes SetMaxViewers(5) return 4. The same call records 5 as the answer
            // for getMaxViewers, which is why the two asserts below differ.
            host.flash.Answers["setMaxViewers 5"] = Host.Num(4);
            host.flash.Answers["getViewerBorderColor 1"] = RED;
            api.SetActiveViewer(2);
            api.SetActiveViewerReplaceMode(true);
            // The round trip below shows that VERTICAL travels as 2.
            api.SetWindowingMode(MDIWindowingMode.VERTICAL);
            var scheme = new[] { Color.FromArgb(255, 255, 0, 0), Color.FromArgb(128, 16, 32, 48) };
            api.SetViewerBorderColorScheme(scheme);

            Assert.Equal("5D4KX3ZP", api.GetImageID(1));
            Assert.Equal(new[] { 1, 2 }, api.GetViewerIDs());
            // SetActiveViewer(2) stored 2 for getActiveViewer, and it reads back as a uint.
            Assert.Equal(2u, api.GetActiveViewer());
            Assert.True(api.GetActiveViewerReplaceMode());
            Assert.Equal(4u, api.SetMaxViewers(5));
            Assert.Equal(5u, api.GetMaxViewers());
            Assert.Equal(2u, api.GetViewerCount());
            Assert.Equal(2u, api.GetWindowingMode());
            // RED read back becomes opaque red. Comparing ToArgb values ignores the name a Color
            // carries, which Color equality would also compare.
            Assert.Equal(Color.Red.ToArgb(), api.GetViewerBorderColor(1).ToArgb());
            // The scheme goes out as an array of unsigned ARGB numbers. Opaque red is 4294901760,
            // and FromArgb(128, 16, 32, 48) is 0x80102030 = 2148540464.
            Assert.Contains("<array><property id=\"0\">" + RED + "</property><property id=\"1\"><number>2148540464</number></property></array>", host.Sent());
            // setViewerBorderColorScheme has one argument, so the control stores the whole array
            // as the answer of getViewerBorderColorScheme with no arguments. Reading it back
            // yields the same colours.
            Assert.Equal(scheme.Select(c => c.ToArgb()), api.GetViewerBorderColorScheme().Select(c => c.ToArgb()));
        }

        [Fact]
        public void TheView()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            api.SetYaw(1, 12.5);
            // One call gives exactly one request: the viewer number first, then the value.
            Assert.Equal(Host.Invoke("setYaw", "<number>1</number><number>12.5</number>"), host.Sent(sent));
            api.SetPitch(1, -10);
            api.SetHFov(1, 60);
            api.SetBrightness(1, 0.5);
            api.SetOverlayAlpha(1, 0.25);
            api.SetOverlayDrawDistance(1, 30);
            api.SetFocusMode(true);
            // Each getter returns what the matching setter stored in the control, parsed back to a
            // double.
            Assert.Equal(12.5, api.GetYaw(1));
            Assert.Equal(-10, api.GetPitch(1));
            Assert.Equal(60, api.GetHFov(1));
            Assert.Equal(0.5, api.GetBrightness(1));
            Assert.Equal(0.25, api.GetOverlayAlpha(1));
            Assert.Equal(30, api.GetOverlayDrawDistance(1));
            Assert.True(api.GetFocusMode());

            sent = host.flash.Requests.Count;
            api.RotateLeft(1, 15);
            api.LookAtCoordinate(1, 94000.5, 463000);
            // The optional fourth argument is sent only when it is given.
            api.LookAtCoordinate(1, 94000.5, 463000, 2);
            api.ZoomViewerToMaxLevel(1);
            // The focus point goes out as three separate numbers, not as a Point3D object.
            api.SetFocusPoint(new Point3D(1, 2, 3));
            api.ShowImageInformation(1);
            api.ShowViewerSaveDialog(1);
            api.ShowViewerPrintDialog(1);
            api.ShowViewerLocationOnMap(1);
            Assert.Equal(string.Join("\n",
                Host.Invoke("rotateLeft", "<number>1</number><number>15</number>"),
                Host.Invoke("lookAtCoordinate", "<number>1</number><number>94000.5</number><number>463000</number>"),
                Host.Invoke("lookAtCoordinate", "<number>1</number><number>94000.5</number><number>463000</number><number>2</number>"),
                Host.Invoke("zoomViewerToMaxLevel", "<number>1</number>"),
                Host.Invoke("setFocusPoint", "<number>1</number><number>2</number><number>3</number>"),
                Host.Invoke("showImageInformation", "<number>1</number>"),
                Host.Invoke("showViewerSaveDialog", "<number>1</number>"),
                Host.Invoke("showViewerPrintDialog", "<number>1</number>"),
                Host.Invoke("showViewerLocationOnMap", "<number>1</number>")), host.Sent(sent));

            // Read back, the property table becomes a Point3D, which Show prints as (1 2 3.5).
            host.flash.Answers["getFocusPoint"] = Host.Obj("x", Host.Num(1), "y", Host.Num(2), "z", Host.Num(3.5));
            Assert.Equal("(1 2 3.5)", Client.Show(api.GetFocusPoint()));
        }

        [Fact]
        public void Options()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            api.SetRecordingLocationsVisible(false);
            api.SetTilingEnabled(true);
            api.SetMeasurementDistancesVisible(true);
            api.SetMapCompassVisible(false);
            api.SetUseDateRange(true);
            api.SetDateFrom("2020-01-01");
            // Booleans go out as empty elements, <false/> or <true/>, not as text.
            Assert.Equal(Host.Invoke("setRecordingLocationsVisible", "<false/>"), host.flash.Requests[sent]);
            Assert.False(api.GetRecordingLocationsVisible());
            Assert.True(api.GetTilingEnabled());
            Assert.True(api.GetMeasurementDistancesVisible());
            Assert.False(api.GetMapCompassVisible());
            Assert.True(api.GetUseDateRange());
            Assert.Equal("2020-01-01", api.GetDateFrom());
        }

        [Fact]
        public void Layers()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            // The URL's & is escaped to &amp; and the colour goes out as RED. The returned id
            // comes from the control's counter.
            uint wfs = api.AddWFSLayer("Trees", "https://wfs.test?a=1&b=2", "trees", "1.1.0", Color.Red);
            // The SLD text is a string argument, so <sld/> is escaped rather than embedded.
            uint sld = api.AddWFSLayer("Roads", "https://wfs.test", "roads", "1.1.0", "<sld/>", true, false, 12, true);
            uint wms = api.AddWMSLayer("Photo", "https://wms.test", "photo", "1.3.0", true, false, 18);
            uint gml = api.AddGMLLayer("Zone", "<gml/>", "EPSG:28992", Color.Red);
            // The layer object is embedded as its own XML without escaping, while its URL inside
            // is escaped by the property writer. The name setBaseLayer does not start with add, so
            // it takes no id.
            api.SetBaseLayerOSM("OSM", 1, "EPSG:3857", new OSMLayer("https://tiles.test/{z}/{x}/{y}.png?a=1&b=2"), false);
            api.SetBaseLayerWMS("Top", 2, "EPSG:28992", new WMSLayer("https://wms.test", "top", "1.3.0"), true);
            api.ApplyStyle(wfs, Color.Red);
            api.RemoveLayer(sld);

            // wfs, sld, wms and gml come from the first four add calls on this Host, so they are 1
            // to 4. RemoveLayer(sld) below therefore sends 2.
            Assert.Equal(new uint[] { 1, 2, 3, 4 }, new[] { wfs, sld, wms, gml });
            Assert.Equal(string.Join("\n",
                Host.Invoke("addWFSLayer", "<string>Trees</string><string>https://wfs.test?a=1&amp;b=2</string><string>trees</string><string>1.1.0</string>" + RED),
                Host.Invoke("addWFSLayer", "<string>Roads</string><string>https://wfs.test</string><string>roads</string><string>1.1.0</string><string>&lt;sld/&gt;</string><true/><false/><number>12</number><true/>"),
                Host.Invoke("addWMSLayer", "<string>Photo</string><string>https://wms.test</string><string>photo</string><string>1.3.0</string><true/><false/><number>18</number>"),
                Host.Invoke("addGMLLayer", "<string>Zone</string><string>&lt;gml/&gt;</string><string>EPSG:28992</string>" + RED),
                Host.Invoke("setBaseLayer", "<string>OSM</string><number>1</number><string>EPSG:3857</string><object id=\"OSMLayer\"><property id=\"url\"><string>https://tiles.test/{z}/{x}/{y}.png?a=1&amp;b=2</string></property></object><false/>"),
                Host.Invoke("setBaseLayer", "<string>Top</string><number>2</number><string>EPSG:28992</string><object id=\"WMSLayer\"><property id=\"url\"><string>https://wms.test</string></property><property id=\"layers\"><string>top</string></property><property id=\"version\"><string>1.3.0</string></property></object><true/>"),
                Host.Invoke("applyStyle", "<number>1</number>" + RED),
                Host.Invoke("removeLayer", "<number>2</number>")), host.Sent(sent));

            host.flash.Answers["getRecordingLocationColorFromDate 2020-01-01"] = RED;
            // The method's lower-case name is used as it stands. The argument's text completes the
            // preset key.
            Assert.Equal(Color.Red.ToArgb(), api.getRecordingLocationColorFromDate("2020-01-01").ToArgb());
        }

        [Fact]
        public void Markers()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            uint xy = api.DrawMarkerAtXY(1, 0.5, 0.25);
            uint hv = api.DrawMarkerAtHV(1, 10, -5, "A");
            uint direction = api.DrawMarkerInDirection(1, 1, 2, 3);
            api.ClearMarker(1, hv);
            api.ClearMarkers(1);
            api.SetMarkerImageURL("https://marker.test/pin.png");
            api.SetMarkerColor(Color.Red);
            api.SetMarkerSize(1.5);
            // CROSS_HAIR travels as 3.
            api.SetDrawingMode(DrawingMode.CROSS_HAIR);

            // Draw calls share the Host's counter, so the three markers are 1, 2 and 3, and
            // ClearMarker(1, hv) sends 2.
            Assert.Equal(new uint[] { 1, 2, 3 }, new[] { xy, hv, direction });
            Assert.Equal(string.Join("\n",
                Host.Invoke("drawMarkerAtXY", "<number>1</number><number>0.5</number><number>0.25</number>"),
                Host.Invoke("drawMarkerAtHV", "<number>1</number><number>10</number><number>-5</number><string>A</string>"),
                Host.Invoke("drawMarkerInDirection", "<number>1</number><number>1</number><number>2</number><number>3</number>"),
                Host.Invoke("clearMarker", "<number>1</number><number>2</number>"),
                Host.Invoke("clearMarkers", "<number>1</number>"),
                Host.Invoke("setMarkerImageURL", "<string>https://marker.test/pin.png</string>"),
                Host.Invoke("setMarkerColor", RED),
                Host.Invoke("setMarkerSize", "<number>1.5</number>"),
                Host.Invoke("setDrawingMode", "<number>3</number>")), host.Sent(sent));
        }

        /// <summary>
        /// The XML that Point3D(1, 2, 3).ToXMLString writes, used to compare sent requests.
        /// </summary>
        private const string POINT3D = "<object id=\"Point3D\"><property id=\"x\"><number>1</number></property><property id=\"y\"><number>2</number></property><property id=\"z\"><number>3</number></property></object>";

        /// <summary>
        /// Mirrors Point2D.ToXMLString, with Host.Num printing the coordinates in the invariant
        /// culture.
        /// </summary>
        private static string Point2D(double x, double y)
        {
            return "<object id=\"Point2D\"><property id=\"x\">" + Host.Num(x) + "</property><property id=\"y\">" + Host.Num(y) + "</property></object>";
        }

        [Fact]
        public void Entities()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            // A Point3D argument is embedded as its object XML.
            int height = api.AddHeightEntity("Tower", 2.5, new Point3D(1, 2, 3));
            // The two Point2D arguments each go out as their own object, followed by the final
            // number.
            int area = api.AddAreaEntity("Roof", 3, new Point2D(0, 0), new Point2D(1.5, 2), 10);
            // A list of points goes out as an array, with each point's object in a property whose
            // id is its index.
            int volume = api.AddVolumeEntity("Block", 4, new List<Point2D> { new Point2D(0, 0), new Point2D(1, 0), new Point2D(1, 1) }, 10);
            api.SetEntityDescription(height, "old tower");
            api.SetFocusEntity(area);
            api.RemoveEntity(volume);
            // RemoveAllEntities sends an empty argument list.
            api.RemoveAllEntities();

            Assert.Equal(new[] { 1, 2, 3 }, new[] { height, area, volume });
            Assert.Equal(string.Join("\n",
                Host.Invoke("addHeightEntity", "<string>Tower</string><number>2.5</number>" + POINT3D),
                Host.Invoke("addAreaEntity", "<string>Roof</string><number>3</number>" + Point2D(0, 0) + Point2D(1.5, 2) + "<number>10</number>"),
                Host.Invoke("addVolumeEntity", "<string>Block</string><number>4</number><array><property id=\"0\">" + Point2D(0, 0) + "</property><property id=\"1\">" + Point2D(1, 0) + "</property><property id=\"2\">" + Point2D(1, 1) + "</property></array><number>10</number>"),
                Host.Invoke("setEntityDescription", "<number>1</number><string>old tower</string>"),
                Host.Invoke("setFocusEntity", "<number>2</number>"),
                Host.Invoke("removeEntity", "<number>3</number>"),
                Host.Invoke("removeAllEntities", "")), host.Sent(sent));
            // Removing entities leaves the control's stored answers alone, so the description and
            // focus set earlier still read back.
            Assert.Equal("old tower", api.GetEntityDescription(height));
            Assert.Equal(area, api.GetFocusEntity());

            host.flash.Answers["getEntityName 1"] = "<string>Tower</string>";
            // The type property chooses the data class: heightEntityType yields HeightEntityData
            // with its height and point parsed.
            host.flash.Answers["getEntityData 1"] = Host.Obj("type", "<string>heightEntityType</string>", "height", Host.Num(2.5), "point", POINT3D);
            Assert.Equal("Tower", api.GetEntityName(height));
            var data = Assert.IsType<HeightEntityData>(api.GetEntityData(height));
            Assert.Equal(2.5, data.height);
            Assert.Equal("(1 2 3)", Client.Show(data.point));
        }

        private const string POINT_MEASUREMENT = "<object><property id=\"type\"><string>pointMeasurement</string></property>"
            + "<property id=\"validEstimate\"><true/></property><property id=\"reliableEstimate\"><false/></property>"
            + "<property id=\"pos\"><object><property id=\"x\"><number>94000.5</number></property><property id=\"y\"><number>463000</number></property><property id=\"z\"><number>2</number></property></object></property>"
            + "<property id=\"std\"><object><property id=\"x\"><number>0.01</number></property><property id=\"y\"><number>0.02</number></property><property id=\"z\"><number>0.03</number></property></object></property>"
            + "<property id=\"observationArray\"><array><property id=\"0\"><object><property id=\"imageID\"><string>5D4KX3ZP</string></property>"
            + "<property id=\"origin\"><object><property id=\"x\"><number>93990</number></property><property id=\"y\"><number>462990</number></property><property id=\"z\"><number>2.5</number></property></object></property>"
            + "<property id=\"direction\"><object><property id=\"x\"><number>0.6</number></property><property id=\"y\"><number>0.8</number></property><property id=\"z\"><number>0</number></property></object></property>"
            + "</object></property></array></property></object>";

        [Fact]
        public void Measurements()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            // The shared counter gives the measurement id 1 and the point created on it id 2,
            // matching the numbers in the expected requests.
            int entity = api.AddPointMeasurement("Pole");
            api.OpenMeasurement(entity);
            int point = api.CreateMeasurementPoint(entity, new Point3D(1, 2, 3));
            api.MoveMeasurementPointToIndex(entity, point, 0);
            // 2.5 is exact as a float, so it prints as 2.5 and reads back equal to the double 2.5.
            api.SetMeasurementExtrusion(entity, 2.5f);
            api.SetMeasurementDirectionEnabled(entity, true);
            api.SetMeasurementSeriesModeEnabled(true);
            // The lower-case names setLengthUnitLabel and getLengthUnitLabel are used as they
            // stand.
            api.setLengthUnitLabel("ft");
            api.CloseMeasurement(entity);
            api.CancelMeasurement(entity);
            Assert.Equal(string.Join("\n",
                Host.Invoke("addPointMeasurement", "<string>Pole</string>"),
                Host.Invoke("openMeasurement", "<number>1</number>"),
                Host.Invoke("createMeasurementPoint", "<number>1</number>" + POINT3D),
                Host.Invoke("moveMeasurementPointToIndex", "<number>1</number><number>2</number><number>0</number>"),
                Host.Invoke("setMeasurementExtrusion", "<number>1</number><number>2.5</number>"),
                Host.Invoke("setMeasurementDirectionEnabled", "<number>1</number><true/>"),
                Host.Invoke("setMeasurementSeriesModeEnabled", "<true/>"),
                Host.Invoke("setLengthUnitLabel", "<string>ft</string>"),
                Host.Invoke("closeMeasurement", "<number>1</number>"),
                Host.Invoke("cancelMeasurement", "<number>1</number>")), host.Sent(sent));
            // These getters read back the values the setters stored under keys such as
            // "getMeasurementExtrusion 1".
            Assert.Equal(2.5, api.GetMeasurementExtrusion(entity));
            Assert.True(api.GetMeasurementDirectionEnabled(entity));
            Assert.True(api.GetMeasurementSeriesModeEnabled());
            Assert.Equal("ft", api.getLengthUnitLabel());

            // Measurement ids come back as strings and point ids as numbers.
            host.flash.Answers["getMeasurementIDs"] = Arr("<string>1</string>");
            host.flash.Answers["getMeasurementPointIDs 1"] = Arr(Host.Num(2));
            host.flash.Answers["removeMeasurementPoint 1 2"] = "<true/>";
            // The same point-measurement answer serves three queries, each keyed by its own call
            // name and arguments.
            host.flash.Answers["getMeasurementPointData 1 2"] = POINT_MEASUREMENT;
            host.flash.Answers["getEntityData 1"] = POINT_MEASUREMENT;
            host.flash.Answers["getMeasurementPointObservationData 1 2 5D4KX3ZP"] = POINT_MEASUREMENT;
            Assert.Equal(new[] { "1" }, api.GetMeasurementIDs());
            Assert.Equal(new[] { 2 }, api.GetMeasurementPointIDs(entity));
            // removeMeasurementPoint has no setter form, so its true answer must be preset.
            Assert.True(api.RemoveMeasurementPoint(entity, point));

            Assert.Equal("5D4KX3ZP", api.GetMeasurementPointObservationData(entity, point, "5D4KX3ZP").measurementObservation.imageId);
            Assert.Equal(94000.5, api.GetMeasurementPointData(entity, point).measurementPoint.x);

            // pos and std fill the position and the deviations, and the two flags come from
            // validEstimate and reliableEstimate. observationArray yields one observation per
            // array property.
            var measured = Assert.IsType<PointMeasurementData>(api.GetEntityData(entity)).measurementPoint;
            Assert.Equal(new[] { 94000.5, 463000, 2, 0.01, 0.02, 0.03 }, new[] { measured.x, measured.y, measured.z, measured.xStd, measured.yStd, measured.zStd });
            Assert.True(measured.validEstimate);
            Assert.False(measured.reliableEstimate);
            var observation = Assert.Single(measured.measurementObservationArray.measurementObservations);
            Assert.Equal("5D4KX3ZP", observation.imageId);
            Assert.Equal(new[] { 93990, 462990, 2.5 }, new[] { observation.origin.x, observation.origin.y, observation.origin.z });
            Assert.Equal(new[] { 0.6, 0.8, 0 }, new[] { observation.direction.x, observation.direction.y, observation.direction.z });
            // The observation and its origin share one DirectionObservation object.
            Assert.Same(observation.direction, observation.origin.direction);

            // An observation with an origin but no image id has no direction.
            host.flash.Answers["getMeasurementPointObservationData 1 2 5D4KX3ZQ"] = Host.Obj("imageID", "<string></string>", "origin", POINT3D);
            var unseen = api.GetMeasurementPointObservationData(entity, point, "5D4KX3ZQ").measurementObservation;
            Assert.Equal(new[] { 1d, 2, 3 }, new[] { unseen.origin.x, unseen.origin.y, unseen.origin.z });
            Assert.Null(unseen.direction);
        }

        [Fact]
        public void TheMap()
        {
            var host = new Host();
            var api = host.api;
            int sent = host.flash.Requests.Count;
            // The centre goes out as two numbers. The extent goes out as an object with id Extent
            // holding xmin, ymin, xmax and ymax.
            api.SetMapCenter(new Point2D(1.5, 2));
            api.SetMapExtent(new MapExtent(0, 1, 2, 3));
            api.SetMapZoom(7);
            // X_Y travels as 2, and the round trip below turns 2 back into X_Y.
            api.SetMapClickMode(MapClickMode.X_Y);
            api.SetMapRotation(45);
            api.SetMapRotationEnabled(true);
            api.ZoomMapToMaxLevel();
            api.ShowMapPrintDialog();
            api.ShowMapSaveDialog();
            Assert.Equal(string.Join("\n",
                Host.Invoke("setMapCenter", "<number>1.5</number><number>2</number>"),
                Host.Invoke("setMapExtent", "<object id=\"Extent\"><property id=\"xmin\"><number>0</number></property><property id=\"ymin\"><number>1</number></property><property id=\"xmax\"><number>2</number></property><property id=\"ymax\"><number>3</number></property></object>"),
                Host.Invoke("setMapZoom", "<number>7</number>"),
                Host.Invoke("setMapClickMode", "<number>2</number>"),
                Host.Invoke("setMapRotation", "<number>45</number>"),
                Host.Invoke("setMapRotationEnabled", "<true/>"),
                Host.Invoke("zoomMapToMaxLevel", ""),
                Host.Invoke("showMapPrintDialog", ""),
                Host.Invoke("showMapSaveDialog", "")), host.Sent(sent));
            Assert.Equal(7u, api.GetMapZoom());
            Assert.Equal(MapClickMode.X_Y, api.GetMapClickMode());
            Assert.Equal(45, api.GetMapRotation());
            Assert.True(api.GetMapRotationEnabled());

            host.flash.Answers["getMapCenter"] = Host.Obj("x", Host.Num(1.5), "y", Host.Num(2));
            // An extent's xmin, ymin, xmax and ymax become MapExtent's left, bottom, right and
            // top, shown as (0 1 2 3).
            host.flash.Answers["getMapExtent"] = Host.Obj("xmin", Host.Num(0), "ymin", Host.Num(1), "xmax", Host.Num(2), "ymax", Host.Num(3));
            Assert.Equal("(1.5 2)", Client.Show(api.GetMapCenter()));
            Assert.Equal("(0 1 2 3)", Client.Show(api.GetMapExtent()));
        }

        /// <summary>
        /// Builds a screenshot answer: width and height as numbers, and the pixel bytes as a base64
        /// string.
        /// </summary>
        private static string Shot(int width, int height, string data)
        {
            return Host.Obj("width", Host.Num(width), "height", Host.Num(height), "data", "<string>" + data + "</string>");
        }

        [Fact]
        public void Screenshots()
        {
            var host = new Host();
            // Two pixels, four bytes each in the order alpha, red, green, blue.
            host.flash.Answers["getViewerScreenshot 1"] = Shot(2, 1, Convert.ToBase64String(new byte[] { 255, 255, 0, 0, 128, 0, 0, 255 }));
            // The map answer carries text that is not base64, so the error path can be checked.
            host.flash.Answers["getMapScreenshot"] = Shot(1, 1, "not base64!");

            // Both methods must reach the "getViewerScreenshot 1" answer to produce this image.
            foreach (Bitmap shot in new[] { host.api.GetViewerScreenshot(1), host.api.GetViewshot(1) })
            {
                Assert.Equal(new Size(2, 1), shot.Size);
                // Pixel 0 comes from the first four bytes, read as alpha 255, red 255, green 0,
                // blue 0.
                Assert.Equal(Color.FromArgb(255, 255, 0, 0).ToArgb(), shot.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(128, 0, 0, 255).ToArgb(), shot.GetPixel(1, 0).ToArgb());
            }
            // Bad data raises InvalidDataException, and its message ends with the text that
            // failed.
            var bad = Assert.Throws<InvalidDataException>(() => host.api.GetMapScreenshot());
            Assert.EndsWith("not base64!", bad.Message);
        }

        [Fact]
        public void Queries()
        {
            var host = new Host();
            // Only two permissions are in the table. A permission the answer leaves out,
            // MeasureLine here, reads as false.
            host.flash.Answers["getPermissions"] = Host.Obj("measurePoint", "<true/>", "addLayerWFS", "<false/>");
            host.flash.Answers["getRecordingLocation 1"] = Host.Obj("id", "<string>5D4KX3ZP</string>", "x", Host.Num(94000.5), "usedInMeasurements", "<true/>");
            // Written out by hand in the same list shape that Arr builds.
            host.flash.Answers["getSupportedLanguageLocales"] = "<array><property id=\"0\"><string>en</string></property><property id=\"1\"><string>nl</string></property></array>";
            host.flash.Answers["getSupportedAddressDatabases"] = Arr("<string>Nederland</string>");

            var permissions = host.api.GetPermissions();
            Assert.True(permissions.MeasurePoint);
            Assert.False(permissions.AddLayerWFS);
            Assert.False(permissions.MeasureLine);
            var location = host.api.GetRecordingLocation(1);
            Assert.Equal("5D4KX3ZP", location.Id);
            // Each property maps to its field by id: id to Id, x to X and usedInMeasurements to
            // UsedInMeasurements.
            Assert.Equal(94000.5, location.X);
            // The answer has no y property, so Y is NaN.
            Assert.True(double.IsNaN(location.Y));
            Assert.True(location.UsedInMeasurements);
            Assert.Equal(new[] { "en", "nl" }, host.api.GetSupportedLanguageLocales());
            Assert.Equal(new[] { "Nederland" }, host.api.GetSupportedAddressDatabases());
            // A <null/> answer yields an empty array, not null.
            host.flash.Answers["getSupportedAddressDatabases"] = "<null/>";
            Assert.Empty(host.api.GetSupportedAddressDatabases());
        }
    }
}
