/*
 * Wraps an embedded viewer component in a typed C# facade: most public methods turn their
 * arguments into strings, call a matching static FlashFunction descriptor with _aapi.flash, and
 * return the reply parsed into a .NET type. A constructor creates the AAPI object that owns the
 * component, and an Initialize overload then starts it through StartFlash, passing a handler list
 * built from the registered IAPIClient objects. Most wrappers first pass their arguments to
 * _aapi.Check. Numbers are rendered with the invariant culture, and colors are packed into ARGB
 * integers. Screenshots come back as base64 pixel data, which CreateBitmapFromXshot rebuilds into
 * a Bitmap.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Drawing.Imaging;
using System.Collections.Generic;
using GlobeSpotterAPI;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// Each instance holds one AAPI object in _aapi, and every instance member works through it.
    /// The FlashFunction descriptors at the bottom are static, so one set is shared by every API
    /// object in the process.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Stores the handler in a static field of AAPI rather than on this instance, so the
        /// setting is process-wide and not tied to one API object or viewer.
        /// </summary>
        public static void SetWarningHandler(IWarningHandler handler)
        {
            AAPI.warningHandler = handler;
        }

        /// <summary>
        /// Builds the handler list given to AAPI.StartFlash. The list holds a single
        /// APIFlashCallHandler built from both the AAPI instance and the client collection. This
        /// method does not copy the collection; it passes the caller's reference straight on.
        /// </summary>
        internal static LinkedList<IFlashCallHandler> CreateAPIHandlers(AAPI aapi, ICollection<IAPIClient> clients)
        {
            LinkedList<IFlashCallHandler> list = new LinkedList<IFlashCallHandler>();
            list.AddLast(new APIFlashCallHandler(aapi, clients));
            return list;
        }

        /// <summary>
        /// Leaves _aapi null. Any member that dereferences _aapi throws a NullReferenceException
        /// until code with internal access assigns the field.
        /// </summary>
        internal API()
        {
        }

        /// <summary>
        /// Reads the GUI object from the AAPI instance on every access; nothing is cached in this
        /// class.
        /// </summary>
        public GlobeSpotterGUI gui
        {
            get { return _aapi.gui; }
        }

        /// <summary>
        /// InitType.LOCAL selects DEFAULT_SWF_LOCAL, and every other InitType value falls through
        /// to DEFAULT_SWF_REMOTE.
        /// </summary>
        public API(InitType ftype)
        {
            _aapi = new AAPI(ftype, ftype == InitType.LOCAL ? DEFAULT_SWF_LOCAL : DEFAULT_SWF_REMOTE);
        }

        /// <summary>
        /// Forwards swfName unchanged, so callers can point AAPI at a component file other than the
        /// two defaults. The ftype value is forwarded as given and does not affect the file choice
        /// here.
        /// </summary>
        public API(InitType ftype, string swfName)
        {
            _aapi = new AAPI(ftype, swfName);
        }

        /// <summary>
        /// Wraps the single client in a one-element list, so both Initialize overloads reach
        /// StartFlash by the same CreateAPIHandlers path. A null client is not rejected here; it
        /// becomes a null entry in the list.
        /// </summary>
        public void Initialize(IAPIClient client)
        {
            LinkedList<IAPIClient> list = new LinkedList<IAPIClient>();
            list.AddLast(client);
            _aapi.StartFlash(CreateAPIHandlers(_aapi, list));
        }

        /// <summary>
        /// Hands the caller's collection to the handler as it is, with no check here for a null or
        /// empty collection.
        /// </summary>
        public void Initialize(ICollection<IAPIClient> clients)
        {
            _aapi.StartFlash(CreateAPIHandlers(_aapi, clients));
        }

        /// <summary>
        /// Unlike most wrappers, this read runs no _aapi.Check first. The XML reply is reduced to a
        /// string by Parser.xml2String.
        /// </summary>
        public string GetXMLLog()
        {
            return fGetXMLLog.Call(_aapi.flash);
        }

        /// <summary>
        /// The enum is cast to int and sent in invariant form. A member whose value is 2 therefore
        /// reaches the component as "2", which fits the TN.NUM tag in the second slot of
        /// fSetServiceURL.
        /// </summary>
        public void SetServiceURL(string value, ServiceUrlType type)
        {
            // Check gets false as its first flag in the setup calls: service URL, API key,
            // language code, SRS names, versions, TID, address database, date and time formats,
            // and auto-complete. Viewer, map, layer and measurement calls pass true instead.
            _aapi.Check(false, new string[] { "value", "type" }, value, type);
            fSetServiceURL.Call(_aapi.flash, value, ((int)type).ToString(CultureInfo.InvariantCulture));
        }

        public void SetAPIKey(string value)
        {
            // The string array names the checked values that follow it, in the same order: here
            // the single name "value" stands for the key string.
            _aapi.Check(false, new string[] { "value" }, value);
            fSetAPIKey.Call(_aapi.flash, value);
        }

        public void SetAdressLanguageCode(string value)
        {
            // The remote name in fSetAdressLanguageCode is "setAddressLanguageCode". Search by
            // that string, not by this method's spelling, when tracing the call.
            _aapi.Check(false, new string[] { "value" }, value);
            fSetAdressLanguageCode.Call(_aapi.flash, value);
        }

        public string GetAdressLanguageCode()
        {
            // Has no Check guard, so it goes straight to the component; the reply is parsed as a
            // plain string.
            return fGetAdressLanguageCode.Call(_aapi.flash);
        }

        /// <summary>
        /// Parsed by Parser.xml2IntArray into signed ints, while the per-viewer methods below take
        /// uint IDs. Callers must convert the returned values before passing them back.
        /// </summary>
        public int[] GetViewerIDs()
        {
            return fGetViewerIDs.Call(_aapi.flash);
        }

        public void SetSrsNameViewer(string value)
        {
            _aapi.Check(false, new string[] { "value" }, value);
            // The SRS name is sent as one TN.STR argument without any parsing or validation beyond
            // Check.
            fSetSrsNameViewer.Call(_aapi.flash, value);
        }

        public void SetSrsNameAddress(string value)
        {
            _aapi.Check(false, new string[] { "value" }, value);
            // Works like SetSrsNameViewer but goes to the remote "setSRSNameAddress", so viewer
            // and address coordinates can use different reference systems.
            fSetSrsNameAddress.Call(_aapi.flash, value);
        }

        public string GetMajorVersion()
        {
            // Check runs with an empty name list even though there is nothing to inspect, so its
            // state gate still applies to this version query.
            _aapi.Check(false, new string[0]);
            return fGetMajorVersion.Call(_aapi.flash);
        }

        public string GetMinorVersion()
        {
            // Mirrors GetMajorVersion with the remote "getMinorVersion". Both return the version
            // part as an unparsed string, not a number.
            _aapi.Check(false, new string[0]);
            return fGetMinorVersion.Call(_aapi.flash);
        }

        /// <summary>
        /// Returns false without contacting the component until _aapi.allInit is set. After that it
        /// reports whatever the remote getAPIReadyState answers, so false can mean either "not
        /// initialised" or "component says not ready".
        /// </summary>
        public bool GetAPIReadyState()
        {
            bool ready = false;
            if (_aapi.allInit)
            {
                ready = fGetAPIReadyState.Call(_aapi.flash);
            }
            return ready;
        }

        public void SetUserNamePassword(string userName, string password)
        {
            // Accepts credentials only in the window where the component is loaded (flashInit) but
            // full initialisation has not finished (allInit false). The exception message ties
            // this window to IAPIClient.OnComponentReady.
            if (_aapi.flashInit && (_aapi.allInit == false))
            {
                // Inside the window, a null or empty user name or password is dropped silently: no
                // call is made and no exception is thrown.
                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
                {
                    fSetUserNamePassword.Call(_aapi.flash, userName, password);
                    return;
                }
            }
            else
            {
                // Reached both before the component is loaded and after allInit is set, so calling
                // too early and calling too late fail the same way.
                throw new InvalidOperationException("Attempt to set user-name and password outside of scope of IAPIClient.OnComponentReady");
            }
        }
        
        /// <summary>
        /// The reply is parsed as a key/value table, and Permissions is built from that table by
        /// the delegate in fGetPermissions.
        /// </summary>
        public Permissions GetPermissions()
        {
            _aapi.Check(true, new string[0]);
            return fGetPermissions.Call(_aapi.flash);
        }

        public ViewerClickMode GetViewerClickMode()
        {
            _aapi.Check(true, new string[0]);
            // The raw uint reply is cast to ViewerClickMode without range checking. A number with
            // no matching enum member becomes an undefined enum value instead of raising an error.
            return (ViewerClickMode)fGetViewerClickMode.Call(_aapi.flash);
        }

        public void SetViewerClickMode(ViewerClickMode mode)
        {
            _aapi.Check(true, new string[] { "mode" }, mode);
            // The mode goes out as its uint value in invariant digits; GetViewerClickMode reverses
            // the cast.
            fSetViewerClickMode.Call(_aapi.flash, ((uint)mode).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Only input is listed for Check. maxLocations is sent in invariant digits, including zero
        /// or negative values, with no local bounds test.
        /// </summary>
        public void OpenNearestImage(string input, int maxLocations)
        {
            _aapi.Check(true, new string[] { "input" }, input);
            fOpenNearestImage.Call(_aapi.flash, input, maxLocations.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// viewerParams is serialized through ToXMLString into the TN.OBJ slot. Check does not see
        /// it, so a null viewerParams throws a NullReferenceException here before any call is made.
        /// </summary>
        public void OpenImage(string input, ViewerParameters viewerParams)
        {
            _aapi.Check(true, new string[] { "input" }, input);
            fOpenImage_2args.Call(_aapi.flash, input, viewerParams.ToXMLString());
        }

        /// <summary>
        /// Uses the one-argument descriptor. Both OpenImage overloads reach the same remote
        /// "openImage" and differ only in argument count.
        /// </summary>
        public void OpenImage(string input)
        {
            _aapi.Check(true, new string[] { "input" }, input);
            fOpenImage.Call(_aapi.flash, input);
        }

        public string GetImageID(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // viewerID goes out as plain invariant digits, for example 3 becomes "3"; the reply
            // comes back as an unparsed string.
            return fGetImageID.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public double GetYaw(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // The angle comes back through Parser.xml2Double.
            return fGetYaw.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetYaw(uint viewerID, double value)
        {
            _aapi.Check(true, new string[0]);
            // The angle is formatted with the invariant culture, so 12.5 travels as "12.5" even
            // when the thread culture would write "12,5".
            fSetYaw.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), value.ToString(CultureInfo.InvariantCulture));
        }

        public double GetPitch(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // The pitch reply is parsed as a double.
            return fGetPitch.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetPitch(uint viewerID, double value)
        {
            _aapi.Check(true, new string[0]);
            // Uses the same two-number layout as SetYaw: viewer ID first, then the value.
            fSetPitch.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), value.ToString(CultureInfo.InvariantCulture));
        }

        public double GetHFov(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // The reply is parsed as a double, like the other per-viewer angle getters.
            return fGetHFov.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetHFov(uint viewerID, double value)
        {
            _aapi.Check(true, new string[0]);
            // No local range check is made on value; any double, including NaN or infinity, is
            // formatted and sent.
            fSetHFov.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), value.ToString(CultureInfo.InvariantCulture));
        }

        public RecordingLocation GetRecordingLocation(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // The reply is read as a key/value table and turned into a RecordingLocation by the
            // delegate inside fGetRecordingLocation.
            return fGetRecordingLocation.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public void LookAtCoordinate(uint viewerID, double x, double y)
        {
            _aapi.Check(true, new string[0]);
            // The two-coordinate form uses the three-argument descriptor. The component tells the
            // overloads apart by argument count under the single remote name "lookAtCoordinate".
            fLookAtCoordinate_3args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture));
        }

        public void LookAtCoordinate(uint viewerID, double x, double y, double z)
        {
            _aapi.Check(true, new string[0]);
            // Adds z as a fourth TN.NUM argument; all three coordinates are formatted with the
            // invariant culture.
            fLookAtCoordinate_4args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture), z.ToString(CultureInfo.InvariantCulture));
        }

        public void SetRecordingLocationsVisible(bool visible)
        {            
            // This group of layer-visibility setters and getters runs no _aapi.Check. The flag is
            // converted by XMLUtil.bool2STR before sending.
            fSetRecordingLocationsVisible.Call(_aapi.flash, XMLUtil.bool2STR(visible));
        }

        public bool GetRecordingLocationsVisible()
        {            
            // Reads the flag back through Parser.xml2Bool, again with no Check guard.
            return fGetRecordingLocationsVisible.Call(_aapi.flash);
        }

        public void SetDrawingLayerVisible(bool visible)
        {
            // Toggles the drawing layer and, like the other visibility setters, skips Check.
            fSetDrawingLayerVisible.Call(_aapi.flash, XMLUtil.bool2STR(visible));
        }

        public bool GetDrawingLayerVisible()
        {
            return fGetDrawingLayerVisible.Call(_aapi.flash);
        }

        public void SetMeasureLayerVisible(bool visible)
        {
            // Sends the measure-layer flag through XMLUtil.bool2STR.
            fSetMeasureLayerVisible.Call(_aapi.flash, XMLUtil.bool2STR(visible));
        }

        public bool GetMeasureLayerVisible()
        {
            return fGetMeasureLayerVisible.Call(_aapi.flash);
        }

        public void SetAddressLocationsVisible(bool visible)
        {
            // Sends the address-locations flag; GetAddressLocationsVisible reads it back.
            fSetAddressLocationsVisible.Call(_aapi.flash, XMLUtil.bool2STR(visible));
        }

        public bool GetAddressLocationsVisible()
        {
            return fGetAddressLocationsVisible.Call(_aapi.flash);
        }

        /// <summary>
        /// Color is packed into one ARGB integer by Color2Uint and sent in the TN.NUM slot. For
        /// example, alpha 255 with RGB 12,34,56 in hex becomes "4279383126".
        /// </summary>
        public uint AddWFSLayer(string name, string url, string typeName, string wfsVersion, Color color)
        {
            _aapi.Check(true, new string[] { "name", "url", "typeName", "wfsVersion", "color" }, name, url, typeName, wfsVersion, color);
            return fAddWFSLayer_5args_color.Call(_aapi.flash, name, url, typeName, wfsVersion, Color2Uint(color).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Accepts either a Color or an SLD string in style and sends it to a different
        /// nine-argument descriptor for each type. The boolean flags are converted by
        /// XMLUtil.bool2STR, and minZoomLevel is sent in invariant digits.
        /// </summary>
        public uint AddWFSLayer(string name, string url, string typeName, string wfsVersion, object style, bool showInViewer, bool showInMap, int minZoomLevel, bool useProxy)
        {
            _aapi.Check(true, new string[] { "name", "url", "typeName", "wfsVersion" }, name, url, typeName, wfsVersion, useProxy);
            uint layerID = 0;
            string colorOrSld;
            // The is-test matches a boxed Color. The color is packed with Color2Uint before it
            // goes into the numeric style slot.
            if (style is Color)
            {
                colorOrSld = Color2Uint((Color)style).ToString(CultureInfo.InvariantCulture);
                layerID = fAddWFSLayer_9args_color.Call(_aapi.flash, name, url, typeName, wfsVersion, colorOrSld, XMLUtil.bool2STR(showInViewer), XMLUtil.bool2STR(showInMap), minZoomLevel.ToString(CultureInfo.InvariantCulture), XMLUtil.bool2STR(useProxy));
            }
            else if (style is string)
            {
                // A string style is passed through unchanged as SLD text in the TN.STR slot of
                // fAddWFSLayer_9args_sld.
                colorOrSld = (string)style;
                layerID = fAddWFSLayer_9args_sld.Call(_aapi.flash, name, url, typeName, wfsVersion, colorOrSld, XMLUtil.bool2STR(showInViewer), XMLUtil.bool2STR(showInMap), minZoomLevel.ToString(CultureInfo.InvariantCulture), XMLUtil.bool2STR(useProxy));
            }
            else
            {
                // Any other type, and also null (which fails both is-tests), leaves colorOrSld
                // null. No component call is made in this case.
                colorOrSld = null;
            }
            // The null sentinel turns an unsupported style into an ArgumentException after the
            // branches, so neither descriptor is called for a bad style.
            if (colorOrSld == null)
            {
                throw new ArgumentException("Invalid style object type. Must be Color or string");
            }
            // layerID keeps its initial 0 only on the exception path, so a returned value always
            // comes from the component.
            return layerID;
        }

        /// <summary>
        /// The plain four-string form with no style; the layer ID is read with Parser.xml2Uint.
        /// </summary>
        public uint AddWFSLayer(string name, string url, string typeName, string wfsVersion)
        {
            _aapi.Check(true, new string[] { "name", "url", "typeName", "wfsVersion" }, name, url, typeName, wfsVersion);
            return fAddWFSLayer_4args.Call(_aapi.flash, name, url, typeName, wfsVersion);
        }

        /// <summary>
        /// SLD text travels as a fifth string. The component distinguishes this from the color
        /// overload by the type of the fifth argument (TN.STR here, TN.NUM there).
        /// </summary>
        public uint AddWFSLayer(string name, string url, string typeName, string wfsVersion, string sld)
        {
            _aapi.Check(true, new string[] { "name", "url", "typeName", "wfsVersion", "sld", "useProxy" }, name, url, typeName, wfsVersion, sld);
            return fAddWFSLayer_5args_sld.Call(_aapi.flash, name, url, typeName, wfsVersion, sld);
        }

        /// <summary>
        /// Has no Check. The layer ID from an AddWFSLayer or AddGMLLayer call is sent in invariant
        /// digits, and the color is packed by Color2Uint.
        /// </summary>
        public void ApplyStyle(uint layer, Color color)
        {
            fApplyStyleColor.Call(_aapi.flash, layer.ToString(CultureInfo.InvariantCulture), Color2Uint(color).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sends the SLD string as is. Together with the color form, it shares the remote
        /// "applyStyle", with the second tag differing.
        /// </summary>
        public void ApplyStyle(uint layer, string SLD)
        {
            fApplyStyleSLD.Call(_aapi.flash, layer.ToString(CultureInfo.InvariantCulture), SLD);
        }

        /// <summary>
        /// Takes the uint that the add-layer methods return and sends it back in invariant digits.
        /// </summary>
        public void RemoveLayer(uint layerID)
        {
            _aapi.Check(true, new string[0]);
            fRemoveLayer.Call(_aapi.flash, layerID.ToString(CultureInfo.InvariantCulture));
        }
                
        /// <summary>
        /// Reads a per-viewer brightness as a double.
        /// </summary>
        public double GetBrightness(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            return fGetBrightness.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// brightness is sent as-is in invariant form, with no clamping on this side.
        /// </summary>
        public void SetBrightness(uint viewerID, double brightness)
        {
            _aapi.Check(true, new string[0]);
            fSetBrightness.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), brightness.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads the per-viewer overlay draw distance as a double.
        /// </summary>
        public double GetOverlayDrawDistance(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            return fGetOverlayDrawDistance.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// distance is formatted invariantly and sent without any local range check.
        /// </summary>
        public void SetOverlayDrawDistance(uint viewerID, double distance)
        {
            _aapi.Check(true, new string[0]);
            fSetOverlayDrawDistance.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), distance.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The reply is a key/value table, and Point3D is built from it. Any key handling is done
        /// inside Point3D, not here.
        /// </summary>
        public Point3D GetFocusPoint()
        {
            _aapi.Check(true, new string[0]);
            return new Point3D(fGetFocusPoint.Call(_aapi.flash));
        }

        /// <summary>
        /// Unlike the getter, the point is sent as three separate numbers taken from point.x,
        /// point.y and point.z. A null point throws a NullReferenceException before the call.
        /// </summary>
        public void SetFocusPoint(Point3D point)
        {
            _aapi.Check(true, new string[0]);
            fSetFocusPoint.Call(_aapi.flash, point.x.ToString(CultureInfo.InvariantCulture), point.y.ToString(CultureInfo.InvariantCulture), point.z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Has no Check guard; the current viewer ID is parsed with Parser.xml2Uint.
        /// </summary>
        public uint GetActiveViewer()
        {            
            return fGetActiveViewer.Call(_aapi.flash);
        }

        /// <summary>
        /// The viewer ID is sent in invariant digits; nothing is returned.
        /// </summary>
        public void ShowImageInformation(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            fShowImageInformation.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Goes through Check, while the matching getter GetActiveViewer does not.
        /// </summary>
        public void SetActiveViewer(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            fSetActiveViewer.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The viewer-behaviour flags from here down to GetViewerDetailImagesVisible skip Check and
        /// map straight onto remote boolean getters and setters.
        /// </summary>
        public bool GetActiveViewerReplaceMode()
        {   
            return fGetActiveViewerReplaceMode.Call(_aapi.flash);
        }

        public void SetActiveViewerReplaceMode(bool value)
        {
            // The flag passes through XMLUtil.bool2STR, matching the TN.BOOL tag on the
            // descriptor.
            fSetActiveViewerReplaceMode.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetFocusMode()
        {
            // Reads the focus-mode flag through Parser.xml2Bool.
            return fGetFocusMode.Call(_aapi.flash);
        }

        public void SetFocusMode(bool value)
        {
            fSetFocusMode.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetContextMenuEnabled()
        {            
            return fGetContextMenuEnabled.Call(_aapi.flash);
        }

        public void SetContextMenuEnabled(bool value)
        {
            // Sends the context-menu flag through XMLUtil.bool2STR.
            fSetContextMenuEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerTitleBarVisible()
        {
            return fGetViewerTitleBarVisible.Call(_aapi.flash);
        }

        public void SetViewerTitleBarVisible(bool value)
        {
            // Sets the title-bar flag, which is separate from the title flag handled by
            // SetViewerTitleVisible.
            fSetViewerTitleBarVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetTilingEnabled()
        {
            // Reads the tiling flag; its setter, SetTilingEnabled, comes a few members further
            // down.
            return fGetTilingEnabled.Call(_aapi.flash);
        }
        public void SetViewerTitleVisible(bool value)
        {
            // Sets the title flag; GetViewerTitleVisible reads it back.
            fSetViewerTitleVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerTitleVisible()
        {
            return fGetViewerTitleVisible.Call(_aapi.flash);
        }

        public void SetTilingEnabled(bool value)
        {
            fSetTilingEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetKeyboardEnabled()
        {
            return fGetKeyboardEnabled.Call(_aapi.flash);
        }

        public void SetKeyboardEnabled(bool value)
        {
            // Sends the keyboard flag; like its neighbours, it has no Check guard.
            fSetKeyboardEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetMapEnabled()
        {
            // Reads the map-enabled flag, which is distinct from GetShowMap's flag.
            return fGetMapEnabled.Call(_aapi.flash);
        }

        public bool GetMouseInteractionEnabled()
        {
            return fGetMouseInteractionEnabled.Call(_aapi.flash);
        }

        public void SetMapEnabled(bool value)
        {
            // Sends the map-enabled flag through XMLUtil.bool2STR.
            fSetMapEnabled.Call(_aapi.flash,XMLUtil.bool2STR(value));
        }

        public void SetMouseInteractionEnabled(bool value)
        {
            // Toggles mouse interaction without any Check.
            fSetMouseInteractionEnabled.Call(_aapi.flash,XMLUtil.bool2STR(value));
        }

        public bool GetShowMap()
        {
            return fGetShowMap.Call(_aapi.flash);
        }

        public void SetShowMap(bool value)
        {
            // Sets the show-map flag, which is separate from the map-enabled flag.
            fSetShowMap.Call(_aapi.flash,XMLUtil.bool2STR(value));
        }

        public bool GetUseDateRange()
        {
            return fGetUseDateRange.Call(_aapi.flash);
        }

        public void SetUseDateRange(bool value)
        {
            // Turns date-range filtering on or off. The bounds themselves are set with SetDateFrom
            // and SetDateTo.
            fSetUseDateRange.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetAutoMaximizeMap()
        {
            return fGetAutoMaximizeMap.Call(_aapi.flash);
        }

        public void SetAutoMaximizeMap(bool value)
        {
            // Sends the auto-maximize flag through XMLUtil.bool2STR.
            fSetAutoMaximizeMap.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetHideOverlaysWhenMeasuring()
        {
            return fGetHideOverlaysWhenMeasuring.Call(_aapi.flash);
        }

        public void SetHideOverlaysWhenMeasuring(bool value)
        {
            // Toggles hiding overlays while measuring, again without Check.
            fSetHideOverlaysWhenMeasuring.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerBrightnessEnabled()
        {
            return fGetViewerBrightnessEnabled.Call(_aapi.flash);
        }

        public void SetViewerBrightnessEnabled(bool value)
        {
            // Toggles the viewer brightness control flag, separate from the per-viewer brightness
            // value.
            fSetViewerBrightnessEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerOverlayDrawDistanceEnabled()
        {
            return fGetViewerOverlayDrawDistanceEnabled.Call(_aapi.flash);
        }

        public void SetViewerOverlayDrawDistanceEnabled(bool value)
        {
            // Toggles the viewer overlay draw-distance control, as opposed to
            // SetOverlayDrawDistance, which sets the value.
            fSetViewerOverlayDrawDistanceEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerCycleZoomLevelsEnabled()
        {
            return fGetViewerCycleZoomLevelsEnabled.Call(_aapi.flash);
        }

        public void SetViewerCycleZoomLevelsEnabled(bool value)
        {
            // Sends the cycle-zoom flag for viewers; SetMapCycleZoomLevelsEnabled is the map
            // counterpart.
            fSetViewerCycleZoomLevelsEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetImageInformationEnabled()
        {
            return fGetImageInformationEnabled.Call(_aapi.flash);
        }

        public void SetImageInformationEnabled(bool value)
        {
            // Sends the image-information flag. ShowImageInformation is the command that opens the
            // information view.
            fSetImageInformationEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerPrintImageEnabled()
        {
            return fGetViewerPrintImageEnabled.Call(_aapi.flash);
        }

        public void SetViewerPrintImageEnabled(bool value)
        {
            // Sends the print-image flag for viewers.
            fSetViewerPrintImageEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerSaveImageEnabled()
        {
            return fGetViewerSaveImageEnabled.Call(_aapi.flash);
        }

        public void SetViewerSaveImageEnabled(bool value)
        {
            // Sends the save-image flag for viewers.
            fSetViewerSaveImageEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerShowLocationEnabled()
        {
            return fGetViewerShowLocationEnabled.Call(_aapi.flash);
        }

        public void SetViewerShowLocationEnabled(bool value)
        {
            // Sends the show-location flag for viewers.
            fSetViewerShowLocationEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetCloseViewerEnabled()
        {
            return fGetCloseViewerEnabled.Call(_aapi.flash);
        }

        public void SetCloseViewerEnabled(bool value)
        {
            // Sends the close-viewer flag.
            fSetCloseViewerEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerWindowBorderVisible()
        {
            return fGetViewerWindowBorderVisible.Call(_aapi.flash);
        }

        public void SetViewerWindowBorderVisible(bool value)
        {
            // Sends the viewer window-border flag.
            fSetViewerWindowBorderVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerToolBarVisible()
        {
            return fGetViewerToolBarVisible.Call(_aapi.flash);
        }

        public void SetViewerToolBarVisible(bool value)
        {
            // Sends the viewer toolbar flag, which is separate from the toolbar-buttons flag set
            // further down.
            fSetViewerToolBarVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerCompassVisible()
        {
            return fGetViewerCompassVisible.Call(_aapi.flash);
        }

        public void SetViewerCompassVisible(bool value)
        {
            // Sends the viewer compass flag.
            fSetViewerCompassVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerRotationButtonsVisible()
        {
            return fGetViewerRotationButtonsVisible.Call(_aapi.flash);
        }

        public void SetViewerRotationButtonsVisible(bool value)
        {
            // Sends the rotation-buttons flag, distinct from SetViewerRotationEnabled.
            fSetViewerRotationButtonsVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerOverlayAlphaEnabled()
        {
            return fGetViewerOverlayAlphaEnabled.Call(_aapi.flash);
        }

        public void SetViewerOverlayAlphaEnabled(bool value)
        {
            // Sends the overlay-alpha control flag for viewers.
            fSetViewerOverlayAlphaEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerZoomBoxEnabled()
        {
            return fGetViewerZoomBoxEnabled.Call(_aapi.flash);
        }

        public void SetViewerZoomBoxEnabled(bool value)
        {
            // Sends the zoom-box flag.
            fSetViewerZoomBoxEnabled.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public bool GetViewerDetailImagesVisible()
        {
            return fGetViewerDetailImagesVisible.Call(_aapi.flash);
        }

        public void SetViewerDetailImagesVisible(bool value)
        {
            // Sends the detail-images flag; this is the last of the unguarded viewer flags.
            fSetViewerDetailImagesVisible.Call(_aapi.flash, XMLUtil.bool2STR(value));
        }

        public string GetDateFrom()
        {
            // Returns the range start exactly as the component formats it; no date parsing takes
            // place here.
            return fGetDateFrom.Call(_aapi.flash);
        }

        public void SetDateFrom(string date)
        {
            // The date string is forwarded untouched with no Check, so its format must already
            // match what the component expects.
            fSetDateFrom.Call(_aapi.flash, date);
        }

        public string GetDateTo()
        {
            return fGetDateTo.Call(_aapi.flash);
        }

        public void SetDateTo(string date)
        {
            // Like SetDateFrom, the string is forwarded unchanged as the range end.
            fSetDateTo.Call(_aapi.flash, date);
        }

        public void RotateLeft(uint viewerID, double degrees)
        {
            _aapi.Check(true, new string[0]);
            // degrees is formatted invariantly, so 2.5 is sent as "2.5"; no sign or range check
            // happens here.
            fRotateLeft.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), degrees.ToString(CultureInfo.InvariantCulture));
        }

        public void RotateRight(uint viewerID, double degrees)
        {
            _aapi.Check(true, new string[0]);
            // Same argument layout as RotateLeft, but sent to the remote "rotateRight".
            fRotateRight.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), degrees.ToString(CultureInfo.InvariantCulture));
        }

        public void RotateUp(uint viewerID, double degrees)
        {
            _aapi.Check(true, new string[0]);
            // Sends viewer ID and degrees to "rotateUp".
            fRotateUp.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), degrees.ToString(CultureInfo.InvariantCulture));
        }

        public void RotateDown(uint viewerID, double degrees)
        {
            _aapi.Check(true, new string[0]);
            // Sends viewer ID and degrees to "rotateDown".
            fRotateDown.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), degrees.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The color takes the fourth slot as a packed ARGB number. The two flags use
        /// XMLUtil.bool2STR, and minZoomLevel goes out in invariant digits. srsName is sent but is
        /// not among the checked values.
        /// </summary>
        public uint AddGMLLayer(string name, string gml, string srsName, Color color, bool showInViewer, bool showInMap, int minZoomLevel)
        {
            _aapi.Check(true, new string[] { "name", "gml", "color" }, name, gml, color);
            return fAddGMLLayer_7args_color.Call(_aapi.flash, name, gml, srsName, Color2Uint(color).ToString(CultureInfo.InvariantCulture), XMLUtil.bool2STR(showInViewer), XMLUtil.bool2STR(showInMap), minZoomLevel.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Matches the color form, except that the fourth slot carries SLD text. The two
        /// seven-argument descriptors differ only in that slot's tag.
        /// </summary>
        public uint AddGMLLayer(string name, string gml, string srsName, string sld, bool showInViewer, bool showInMap, int minZoomLevel)
        {
            _aapi.Check(true, new string[] { "name", "gml", "sld" }, name, gml, sld);
            return fAddGMLLayer_7args_sld.Call(_aapi.flash, name, gml, srsName, sld, XMLUtil.bool2STR(showInViewer), XMLUtil.bool2STR(showInMap), minZoomLevel.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The short color form, with no visibility flags or zoom level.
        /// </summary>
        public uint AddGMLLayer(string name, string gml, string srsName, Color color)
        {
            _aapi.Check(true, new string[] { "name", "gml", "color" }, name, gml, color);
            return fAddGMLLayer_4args_color.Call(_aapi.flash, name, gml, srsName, Color2Uint(color).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The short SLD form. The argument order sent to the component is name, gml, srsName, sld,
        /// whatever order the check list uses.
        /// </summary>
        public uint AddGMLLayer(string name, string gml, string srsName, string sld)
        {
            _aapi.Check(true, new string[] { "name", "srsName", "gml" }, name, srsName, gml);
            return fAddGMLLayer_4args_sld.Call(_aapi.flash, name, gml, srsName, sld);
        }

        public void SetDrawingMode(DrawingMode mode)
        {
            _aapi.Check(true, new string[] { "mode" }, mode);
            // The mode is cast to int and sent in invariant digits.
            fSetDrawingMode.Call(_aapi.flash, ((int)mode).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the ID of the new marker, which ClearMarker later takes as its drawingID.
        /// </summary>
        public uint DrawMarkerAtXY(uint viewerID, double x, double y)
        {
            _aapi.Check(true, new string[0]);
            return fDrawMarkerAtXY_3args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture));
        }

        public uint DrawMarkerAtXY(uint viewerID, double x, double y, string label)
        {
            _aapi.Check(true, new string[0]);
            // Adds a label string as a fourth argument under the same remote "drawMarkerAtXY".
            return fDrawMarkerAtXY_4args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture), label);
        }

        public uint DrawMarkerAtHV(uint viewerID, double h, double v)
        {
            _aapi.Check(true, new string[0]);
            // Places a marker from h and v values instead of x and y, and returns its ID.
            return fDrawMarkerAtHV_3args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), h.ToString(CultureInfo.InvariantCulture), v.ToString(CultureInfo.InvariantCulture));
        }

        public uint DrawMarkerAtHV(uint viewerID, double h, double v, string label)
        {
            _aapi.Check(true, new string[0]);
            // The labelled HV form, which uses the four-argument descriptor.
            return fDrawMarkerAtHV_4args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), h.ToString(CultureInfo.InvariantCulture), v.ToString(CultureInfo.InvariantCulture), label);
        }

        public uint DrawMarkerInDirection(uint viewerID, double x, double y, double z)
        {
            _aapi.Check(true, new string[0]);
            // Sends a direction as three coordinates after the viewer ID and returns the marker
            // ID.
            return fDrawMarkerInDirection_4args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture), z.ToString(CultureInfo.InvariantCulture));
        }

        public uint DrawMarkerInDirection(uint viewerID, double x, double y, double z, string label)
        {
            _aapi.Check(true, new string[0]);
            // The labelled direction form, sent with five arguments.
            return fDrawMarkerInDirection_5args.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture), z.ToString(CultureInfo.InvariantCulture), label);
        }

        public void ClearMarker(uint viewerID, uint drawingID)
        {
            _aapi.Check(true, new string[0]);
            // Needs the viewer ID along with the marker ID, so the pair has to match the viewer
            // the marker was drawn in.
            fClearMarker.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture), drawingID.ToString(CultureInfo.InvariantCulture));
        }

        public void ClearMarkers(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // Clears every marker of one viewer in a single call.
            fClearMarkers.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMarkerImageURL(string imageURL)
        {
            _aapi.Check(true, new string[] { "imageURL" }, imageURL);
            // The image URL is checked, then sent as one string.
            fSetMarkerImageURL.Call(_aapi.flash, imageURL);
        }

        public void SetMarkerColor(Color color)
        {
            _aapi.Check(true, new string[] { "color" }, color);
            // The color is packed with Color2Uint before sending.
            fSetMarkerColor.Call(_aapi.flash, Color2Uint(color).ToString(CultureInfo.InvariantCulture));
        }

        public void SetMarkerSize(double size)
        {
            _aapi.Check(true, new string[0]);
            // size is sent in invariant form without bounds checking.
            fSetMarkerSize.Call(_aapi.flash, size.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The point is serialized with Point3D.ToXMLString into the TN.OBJ slot. The returned int
        /// is the entity ID used by the entity methods further down.
        /// </summary>
        public int AddHeightEntity(string name, double height, Point3D point)
        {
            _aapi.Check(true, new string[] { "name", "point" }, name, point);
            return fAddHeightEntity.Call(_aapi.flash, name, height.ToString(CultureInfo.InvariantCulture), point.ToXMLString());
        }

        /// <summary>
        /// Both corner points are serialized as objects, and z is sent as a trailing number; the
        /// new entity ID is returned.
        /// </summary>
        public int AddAreaEntity(string name, double height, Point2D point1, Point2D point2, double z)
        {
            _aapi.Check(true, new string[] { "name", "point1", "point2" }, name, point1, point2);
            return fAddAreaEntity.Call(_aapi.flash, name, height.ToString(CultureInfo.InvariantCulture), point1.ToXMLString(), point2.ToXMLString(), z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Needs at least three points. They are sent as one TN.LST argument built by hand from
        /// property elements.
        /// </summary>
        public int AddVolumeEntity(string name, double height, List<Point2D> points, double z)
        {
            _aapi.Check(true, new string[] { "name", "points" }, name, points);
            // This test runs after Check. A list of two points raises an ArgumentException before
            // any component call.
            if (points.Count < 3)
            {
                throw new ArgumentException("Number of points must be at least 3");
            }
            // Three points produce three property elements with ids "0", "1" and "2", each
            // wrapping that point's ToXMLString output, all concatenated with no separators.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                sb.AppendFormat("<property id=\"{0}\">", i.ToString(CultureInfo.InvariantCulture));
                sb.Append(points[i].ToXMLString());
                sb.Append("</property>");
            }
            return fAddVolumeEntity.Call(_aapi.flash, name, height.ToString(CultureInfo.InvariantCulture), sb.ToString(), z.ToString(CultureInfo.InvariantCulture));
        }

        public string GetEntityName(int entityID)
        {
            _aapi.Check(true, new string[0]);
            // The entity ID is signed here, unlike the uint viewer and layer IDs, and is sent in
            // invariant digits.
            return fGetEntityName.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetEntityDescription(int entityID, string description)
        {
            _aapi.Check(true, new string[0]);
            // description is not among the checked values and is forwarded as it is.
            fSetEntityDescription.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture), description);
        }

        public string GetEntityDescription(int entityID)
        {
            _aapi.Check(true, new string[0]);
            return fGetEntityDescription.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture));
        }

        public EntityData GetEntityData(int entityID)
        {
            _aapi.Check(true, new string[0]);
            // EntityDataFactory.CreateEntityData, named in the descriptor, turns the XML reply
            // into EntityData.
            return fGetEntityData.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture));
        }

        public int GetFocusEntity()
        {
            _aapi.Check(true, new string[0]);
            // Returns the focused entity's ID as an int.
            return fGetFocusEntity.Call(_aapi.flash);
        }

        public void SetFocusEntity(int entityID)
        {
            _aapi.Check(true, new string[0]);
            // Sets the focused entity by the ID returned from the add methods.
            fSetFocusEntity.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture));
        }

        public void RemoveEntity(int entityID)
        {
            _aapi.Check(true, new string[0]);
            // Removes a single entity by ID.
            fRemoveEntity.Call(_aapi.flash, entityID.ToString(CultureInfo.InvariantCulture));
        }

        public void RemoveAllEntities()
        {
            _aapi.Check(true, new string[0]);
            // Removes every entity in one call with no arguments.
            fRemoveAllEntities.Call(_aapi.flash);
        }

        public string GetLanguageLocale()
        {
            _aapi.Check(true, new string[0]);
            // Returns the current locale as a plain string.
            return fGetLanguageLocale.Call(_aapi.flash);
        }

        public bool SetLanguageLocale(string locale)
        {
            _aapi.Check(true, new string[0]);
            // Unlike most setters, this one returns the component's boolean reply rather than
            // ignoring it.
            return fSetLanguageLocale.Call(_aapi.flash, locale);
        }

        public string[] GetSupportedLanguageLocales()
        {
            _aapi.Check(true, new string[0]);
            // Parser.xml2Array turns the reply into a string array.
            return fGetSupportedLanguageLocales.Call(_aapi.flash);
        }

        public string[] GetSupportedAddressDatabases()
        {
            _aapi.Check(true, new string[0]);
            // The list is parsed the same way as the supported locales.
            return fGetSupportedAddressDatabases.Call(_aapi.flash);
        }

        public Bitmap GetViewshot(uint viewer)
        {
            // Only forwards to GetViewerScreenshot, so both names share one code path and one
            // error message.
            return GetViewerScreenshot(viewer);
        }

        public Bitmap GetViewerScreenshot(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // The reply is a key/value table holding the image size and base64 pixel data.
            Dictionary<string, string> data = fGetViewerScreenshot.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
            // A missing or unreadable width or height falls back to 0, and missing data falls back
            // to an empty string. Any failure this causes while building the bitmap surfaces as
            // the InvalidDataException below.
            int width = TableUtils.GetInt(data, "width", 0);
            int height = TableUtils.GetInt(data, "height", 0);
            string input = TableUtils.GetString(data, "data", string.Empty);
            try
            {
                return CreateBitmapFromXshot(width, height, input);
            }
            catch (Exception exception)
            {
                // Any exception from decoding or bitmap building is wrapped with the tail of the
                // input attached. Math.Max keeps Substring valid: a 1000-character input
                // contributes characters 744 to 999, and a 100-character input contributes all of
                // them.
                throw new System.IO.InvalidDataException(string.Format("Image (viewshot) could not be reconstructed, because: {0} Last 256 tokens of the base64-encoded string: {1}", exception.Message, input.Substring(Math.Max(0, input.Length - 256))), exception);
            }
        }

        public void ZoomViewerToMaxLevel(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Zooms one viewer to its maximum level; nothing is returned.
            fZoomViewerToMaxLevel.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        public void ZoomViewerToMedLevel(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Zooms to the middle level.
            fZoomViewerToMedLevel.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        public void ZoomViewerToMinLevel(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Zooms to the minimum level.
            fZoomViewerToMinLevel.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        public void ShowViewerSaveDialog(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Opens the component's save dialog for the given viewer.
            fShowViewerSaveDialog.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        public void ShowViewerPrintDialog(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Opens the print dialog for the given viewer.
            fShowViewerPrintDialog.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        public void ShowViewerLocationOnMap(uint viewer)
        {
            _aapi.Check(true, new string[0]);
            // Shows the given viewer's location on the map.
            fShowViewerLocationOnMap.Call(_aapi.flash, viewer.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Uses the false Check flag like the other setup calls, and forwards TID without listing
        /// it among the checked values.
        /// </summary>
        public void SetTID(string TID)
        {
            _aapi.Check(false, new string[0]);
            fSetTID.Call(_aapi.flash, TID);
        }
        
        /// <summary>
        /// Goes to the remote "closeViewer" rather than a name matching this method.
        /// </summary>
        public void CloseImage(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            fCloseImage.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the component's uint reply instead of void, so callers can see the value it
        /// answers with.
        /// </summary>
        public uint SetMaxViewers(uint max)
        {
            _aapi.Check(true, new string[0]);
            return fSetMaxViewers.Call(_aapi.flash, max.ToString(CultureInfo.InvariantCulture));
        }

        public uint GetMaxViewers()
        {
            _aapi.Check(true, new string[0]);
            // Reads the maximum as a uint with no argument.
            return fGetMaxViewers.Call(_aapi.flash);
        }

        public uint GetViewerCount()
        {
            _aapi.Check(true, new string[0]);
            // Returns the number of viewers as a uint.
            return fGetViewerCount.Call(_aapi.flash);
        }

        public Color GetViewerBorderColor(uint viewerID)
        {
            _aapi.Check(true, new string[0]);
            // The uint reply is unpacked into a Color by Uint2Color.
            return Uint2Color(fGetViewerBorderColor.Call(_aapi.flash, viewerID.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Builds a TN.LST payload of numbered property elements. A one-element array holding
        /// Color.Red gives property id "0" wrapping a number element with 4294901760. An empty
        /// array sends an empty string, and a null array throws at colorScheme.Length.
        /// </summary>
        public void SetViewerBorderColorScheme(Color[] colorScheme)
        {
            _aapi.Check(true, new string[0]);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < colorScheme.Length; i++)
            {
                sb.AppendFormat("<property id=\"{0}\">", i.ToString(CultureInfo.InvariantCulture));
                // Each color is packed by Color2Uint and written in invariant digits inside a
                // number element.
                sb.AppendFormat("<number>{0}</number>", Color2Uint(colorScheme[i]).ToString(CultureInfo.InvariantCulture));
                sb.Append("</property>");
            }
            fSetViewerBorderColorScheme.Call(_aapi.flash, sb.ToString());
        }

        public Color[] GetViewerBorderColorScheme()
        {
            // This getter runs no Check. Parser.xml2UintArray returns the raw packed values.
            uint[] scheme = fGetViewerBorderColorScheme.Call(_aapi.flash);
            Color[] colorScheme = new Color[scheme.Length];
            for (int i = 0; i < scheme.Length; i++)
            {
                // Each packed value is unpacked into its own Color, in the same order as the
                // reply.
                colorScheme[i] = Uint2Color(scheme[i]);
            }
            return colorScheme;
        }

        public Color getRecordingLocationColorFromDate(string date)
        {
            // No Check guard. The date string goes out unchanged and the packed color reply is
            // unpacked.
            return Uint2Color(fGetRecordingLocationColorFromDate.Call(_aapi.flash, date));
        }

        public uint GetWindowingMode()
        {
            // Returns the raw uint rather than MDIWindowingMode, so callers must cast it
            // themselves.
            return fGetWindowingMode.Call(_aapi.flash);
        }

        public void SetWindowingMode(MDIWindowingMode windowingMode)
        {
            // The enum is sent as its uint value, with no Check.
            fSetWindowingMode.Call(_aapi.flash, ((uint)windowingMode).ToString(CultureInfo.InvariantCulture));
        }

        public int AddPointMeasurement(string name)
        {
            _aapi.Check(true, new string[0]);
            // Returns the new measurement's entity ID as an int, which the measurement methods
            // below take as EntityID.
            return fAddPointMeasurement.Call(_aapi.flash, name);
        }

        public int AddLineMeasurement(string name)
        {
            _aapi.Check(true, new string[0]);
            // Creates a line measurement and returns its ID.
            return fAddLineMeasurement.Call(_aapi.flash, name);
        }

        public int AddSurfaceMeasurement(string name)
        {
            _aapi.Check(true, new string[0]);
            // Creates a surface measurement and returns its ID.
            return fAddSurfaceMeasurement.Call(_aapi.flash, name);
        }

        public void OpenMeasurement(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Takes the ID returned by one of the add-measurement calls.
            fOpenMeasurement.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void CloseMeasurement(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Closes the measurement with the given ID.
            fCloseMeasurement.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void CancelMeasurement(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Cancels the measurement with the given ID; nothing is returned.
            fCancelMeasurement.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetMeasurementDirectionEnabled(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Reads a per-measurement flag, with the ID sent in invariant digits.
            return fGetMeasurementDirectionEnabled.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMeasurementDirectionEnabled(int EntityID, bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the ID and the flag, in that order.
            fSetMeasurementDirectionEnabled.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), XMLUtil.bool2STR(enabled));
        }

        public int GetMeasurementDirection(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // The direction comes back as an int.
            return fGetMeasurementDirection.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMeasurementDirection(int EntityID, int direction)
        {
            _aapi.Check(true, new string[0]);
            // The direction int is sent invariantly, with no range check.
            fSetMeasurementDirection.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), direction.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetMeasurementExtrusionEnabled(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Reads the per-measurement extrusion flag.
            return fGetMeasurementExtrusionEnabled.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMeasurementExtrusionEnabled(int EntityID, bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the ID and the extrusion flag.
            fSetMeasurementExtrusionEnabled.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), XMLUtil.bool2STR(enabled));
        }

        public double GetMeasurementExtrusion(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Returns a double, while the setter below takes a float.
            return fGetMeasurementExtrusion.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMeasurementExtrusion(int EntityID, float extrusion)
        {
            _aapi.Check(true, new string[0]);
            // The float is formatted invariantly, so a value such as 1.5f travels as "1.5".
            fSetMeasurementExtrusion.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), extrusion.ToString(CultureInfo.InvariantCulture));
        }

        public int CreateMeasurementPoint(int EntityID, Point3D point)
        {
            _aapi.Check(true, new string[0]);
            // The point is serialized by ToXMLString into TN.OBJ, and the new point ID is
            // returned.
            return fCreateMeasurementPoint.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), point.ToXMLString());
        }

        public int AddMeasurementPoint(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Adds a point by entity ID alone and returns the new point ID.
            return fAddMeasurementPoint.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public bool RemoveMeasurementPoint(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // Returns the component's boolean reply, so a failed removal appears as false rather
            // than as an exception.
            return fRemoveMeasurementPoint.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public bool OpenMeasurementPoint(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // Opens a measurement point and returns the component's boolean.
            return fOpenMeasurementPoint.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public bool CloseMeasurementPoint(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // Closes a measurement point and returns the component's boolean.
            return fCloseMeasurementPoint.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public void MoveMeasurementPointToIndex(int EntityID, int PointID, int index)
        {
            _aapi.Check(true, new string[0]);
            // Sends three invariant integers: entity, point, then the target index.
            fMoveMeasurementPointToIndex.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture), index.ToString(CultureInfo.InvariantCulture));
        }

        public int GetMeasurementPointIndex(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // Returns the point's current index as an int.
            return fGetMeasurementPointIndex.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public bool RemoveMeasurementPointObservation(int EntityID, int PointID, string ImageID)
        {
            _aapi.Check(true, new string[0]);
            // The image ID is passed as a string in the third slot, and the boolean result is
            // returned.
            return fRemoveMeasurementPointObservation.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture), ImageID);
        }

        public string[] GetMeasurementIDs()
        {
            _aapi.Check(true, new string[0]);
            // Returns measurement IDs as strings, although the other measurement calls take int
            // IDs.
            return fGetMeasurementIDs.Call(_aapi.flash);
        }

        public int[] GetMeasurementPointIDs(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Returns the point IDs of one measurement as ints.
            return fGetMeasurementPointIDs.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public string[] GetMeasurementPointObservationImageIDs(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // Returns image IDs as strings for the given point.
            return fGetMeasurementPointObservationImageIDs.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public PointMeasurementData GetMeasurementPointData(int EntityID, int PointID)
        {
            _aapi.Check(true, new string[0]);
            // EntityDataFactory.CreateEntityPointData, named in the descriptor, builds the result.
            return fGetMeasurementPointData.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture));
        }

        public ObservationMeasurementData GetMeasurementPointObservationData(int EntityID, int PointID, string ImageID)
        {
            _aapi.Check(true, new string[0]);
            // EntityDataFactory.CreateEntityObservationData builds the result. The image ID takes
            // the TN.STR slot.
            return fGetMeasurementPointObservationData.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture), PointID.ToString(CultureInfo.InvariantCulture), ImageID);
        }

        public bool GetMeasurementSeriesModeEnabled()
        {
            _aapi.Check(true, new string[0]);
            // Reads the series-mode flag. This global flag takes no entity ID.
            return fGetMeasurementSeriesModeEnabled.Call(_aapi.flash);
        }

        public void SetMeasurementSeriesModeEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the series-mode flag through XMLUtil.bool2STR.
            fSetMeasurementSeriesModeEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public void ResetMeasurementSeries(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Resets the series for one measurement entity.
            fResetMeasurementSeries.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public void NextMeasurementSeries(int EntityID)
        {
            _aapi.Check(true, new string[0]);
            // Advances the series for one measurement entity.
            fNextMeasurementSeries.Call(_aapi.flash, EntityID.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetMeasurementDistancesVisible()
        {
            _aapi.Check(true, new string[0]);
            // The measurement display flags from here to SetMeasurementAreaVisible are global and
            // pass through Check.
            return fGetMeasurementDistancesVisible.Call(_aapi.flash);
        }

        public void SetMeasurementDistancesVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the distances-visible flag.
            fSetMeasurementDistancesVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMeasurementAnglesVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMeasurementAnglesVisible.Call(_aapi.flash);
        }

        public void SetMeasurementAnglesVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the angles-visible flag.
            fSetMeasurementAnglesVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMeasurementSlopesVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMeasurementSlopesVisible.Call(_aapi.flash);
        }

        public void SetMeasurementSlopesVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the slopes-visible flag.
            fSetMeasurementSlopesVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMeasurementAreaVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMeasurementAreaVisible.Call(_aapi.flash);
        }

        public void SetMeasurementAreaVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the area-visible flag.
            fSetMeasurementAreaVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapRotationEnabled()
        {
            _aapi.Check(true, new string[0]);
            // The map settings from here on go through Check, unlike the viewer flags earlier in
            // the class.
            return fGetMapRotationEnabled.Call(_aapi.flash);
        }

        public void SetMapRotationEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map-rotation flag.
            fSetMapRotationEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapCoordinateInfoVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapCoordinateInfoVisible.Call(_aapi.flash);
        }

        public void SetMapCoordinateInfoVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the coordinate-info flag.
            fSetMapCoordinateInfoVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public double GetMapOverlayAlpha()
        {
            _aapi.Check(true, new string[0]);
            // Reads the map overlay alpha as a double.
            return fGetMapOverlayAlpha.Call(_aapi.flash);
        }

        public void SetMapOverlayAlpha(double alpha)
        {
            _aapi.Check(true, new string[0]);
            // alpha is formatted invariantly with no clamping here.
            fSetMapOverlayAlpha.Call(_aapi.flash, alpha.ToString(CultureInfo.InvariantCulture));
        }

        public double GetOverlayAlpha(int viewerId)
        {
            _aapi.Check(true, new string[0]);
            // viewerId is a signed int here, unlike the uint viewer IDs elsewhere, so a negative
            // value is sent as it is, for example "-1".
            return fGetOverlayAlpha.Call(_aapi.flash, viewerId.ToString(CultureInfo.InvariantCulture));
        }

        public void SetOverlayAlpha(int viewerId, double alpha)
        {
            _aapi.Check(true, new string[0]);
            // Sends the viewer ID, then alpha.
            fSetOverlayAlpha.Call(_aapi.flash, viewerId.ToString(CultureInfo.InvariantCulture), alpha.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetMapToolBarButtonsVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapToolBarButtonsVisible.Call(_aapi.flash);
        }

        public void SetMapToolBarButtonsVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map toolbar-buttons flag.
            fSetMapToolBarButtonsVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetViewerRotationEnabled()
        {
            _aapi.Check(true, new string[0]);
            return fGetViewerRotationEnabled.Call(_aapi.flash);
        }

        public void SetViewerRotationEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the viewer rotation flag, which is guarded by Check unlike the earlier viewer
            // flags.
            fSetViewerRotationEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetViewerToolBarButtonsVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetViewerToolBarButtonsVisible.Call(_aapi.flash);
        }

        public void SetViewerToolBarButtonsVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the viewer toolbar-buttons flag.
            fSetViewerToolBarButtonsVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetSwapViewersEnabled()
        {
            _aapi.Check(true, new string[0]);
            return fGetSwapViewersEnabled.Call(_aapi.flash);
        }

        public void SetSwapViewersEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the swap-viewers flag.
            fSetSwapViewersEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetDividerDrag()
        {
            _aapi.Check(true, new string[0]);
            return fGetDividerDrag.Call(_aapi.flash);
        }

        public void SetDividerDrag(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the divider-drag flag.
            fSetDividerDrag.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public double GetDividerPosition()
        {
            _aapi.Check(true, new string[0]);
            // Returns the divider position as a double.
            return fGetDividerPosition.Call(_aapi.flash);
        }

        public void SetDividerPosition(double position)
        {
            _aapi.Check(true, new string[0]);
            // The position is formatted invariantly and sent without range checks.
            fSetDividerPosition.Call(_aapi.flash, position.ToString(CultureInfo.InvariantCulture));
        }

        public void SetGlobalViewerBrightness(double brightness)
        {
            _aapi.Check(true, new string[0]);
            // Sets the global brightness, as opposed to SetBrightness, which sets it per viewer.
            fSetGlobalViewerBrightness.Call(_aapi.flash, brightness.ToString(CultureInfo.InvariantCulture));
        }

        public double GetGlobalViewerBrightness()
        {
            _aapi.Check(true, new string[0]);
            return fGetGlobalViewerBrightness.Call(_aapi.flash);
        }

        public void SetGlobalViewerOverlayAlpha(double alpha)
        {
            _aapi.Check(true, new string[0]);
            // Sets the global overlay alpha, as opposed to SetOverlayAlpha, which sets it per
            // viewer.
            fSetGlobalViewerOverlayAlpha.Call(_aapi.flash, alpha.ToString(CultureInfo.InvariantCulture));
        }

        public double GetGlobalViewerOverlayAlpha()
        {
            _aapi.Check(true, new string[0]);
            return fGetGlobalViewerOverlayAlpha.Call(_aapi.flash);
        }

        public void SetGlobalViewerOverlayDrawDistance(double distance)
        {
            _aapi.Check(true, new string[0]);
            // Sets the global overlay draw distance, as opposed to the per-viewer setter.
            fSetGlobalViewerOverlayDrawDistance.Call(_aapi.flash, distance.ToString(CultureInfo.InvariantCulture));
        }

        public double GetGlobalViewerOverlayDrawDistance()
        {
            _aapi.Check(true, new string[0]);
            // Reads the global draw distance back as a double.
            return fGetGlobalViewerOverlayDrawDistance.Call(_aapi.flash);
        }

        public void SetBaseLayerOSM(string name, uint type, string srsName, OSMLayer layer, bool useProxy)
        {
            _aapi.Check(true, new string[] { "name", "srsName" }, name, srsName);
            // The OSM layer is serialized by ToXMLString into the TN.OBJ slot. type goes out in
            // invariant digits.
            fSetBaseLayer.Call(_aapi.flash, name, type.ToString(CultureInfo.InvariantCulture), srsName, layer.ToXMLString(), XMLUtil.bool2STR(useProxy));
        }        
        
        public void SetBaseLayerWMS(string name, uint type, string srsName, WMSLayer layer, bool useProxy)
        {
            _aapi.Check(true, new string[] { "name", "srsName" }, name, srsName);
            // Shares fSetBaseLayer with the OSM form; only the object that produces the XML
            // differs.
            fSetBaseLayer.Call(_aapi.flash, name, type.ToString(CultureInfo.InvariantCulture), srsName, layer.ToXMLString(), XMLUtil.bool2STR(useProxy));
        }

        public uint AddWMSLayer(string name, string url, string layers, string version, bool transparent, bool tiled, uint maxZoomLevel)
        {
            _aapi.Check(true, new string[] { "name", "url", "layer", "version" },
                name, url, layers, version);
            // The two booleans pass through XMLUtil.bool2STR, and maxZoomLevel goes out in
            // invariant digits. The layer ID is returned.
            return fAddWMSLayer_7args.Call(_aapi.flash, name, url, layers, version, XMLUtil.bool2STR(transparent), XMLUtil.bool2STR(tiled), maxZoomLevel.ToString(CultureInfo.InvariantCulture));
        }

        public uint AddWMSLayer(string name, string url, string layers, string version, bool transparent, bool tiled, uint maxZoomLevel, uint minZoomLevel, Color bgColor, bool useProxy, bool getFeatureInfo)
        {
            _aapi.Check(true, new string[] { "name", "url", "layer", "version" },
                name, url, layers, version);
            // Adds a minimum zoom level, a background color packed by Color2Uint, and the proxy
            // and feature-info flags, eleven arguments in all.
            return fAddWMSLayer_11args.Call(_aapi.flash, name, url, layers, version, XMLUtil.bool2STR(transparent), XMLUtil.bool2STR(tiled), maxZoomLevel.ToString(CultureInfo.InvariantCulture), minZoomLevel.ToString(CultureInfo.InvariantCulture), Color2Uint(bgColor).ToString(CultureInfo.InvariantCulture),
                XMLUtil.bool2STR(useProxy), XMLUtil.bool2STR(getFeatureInfo));
        }

        public Point2D GetMapCenter()
        {
            _aapi.Check(true, new string[0]);
            // The table reply is turned into a Point2D by its table constructor.
            return new Point2D(fGetMapCenter.Call(_aapi.flash));
        }

        public void SetMapCenter(Point2D p)
        {
            _aapi.Check(true, new string[0]);
            // Sends x, then y, as separate invariant numbers. A null p throws before the call.
            fSetMapCenter.Call(_aapi.flash, p.x.ToString(CultureInfo.InvariantCulture), p.y.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMapClickMode(MapClickMode mode)
        {
            _aapi.Check(true, new string[0]);
            // The enum is sent as its uint value.
            fSetMapClickMode.Call(_aapi.flash, ((uint)mode).ToString(CultureInfo.InvariantCulture));
        }

        public MapClickMode GetMapClickMode()
        {
            _aapi.Check(true, new string[0]);
            // Casts the uint reply without checking that a matching MapClickMode member exists.
            return (MapClickMode)fGetMapClickMode.Call(_aapi.flash);
        }

        public void SetMapExtent(MapExtent extent)
        {
            _aapi.Check(true, new string[0]);
            // The extent is serialized into one TN.OBJ argument.
            fSetMapExtent.Call(_aapi.flash, extent.ToXMLString());
        }

        public MapExtent GetMapExtent()
        {
            _aapi.Check(true, new string[0]);
            // The extent is rebuilt from the reply table.
            return new MapExtent(fGetMapExtent.Call(_aapi.flash));
        }

        public void SetMapZoom(uint zoomLevel)
        {
            _aapi.Check(true, new string[0]);
            // The zoom level is sent as an invariant uint.
            fSetMapZoom.Call(_aapi.flash, zoomLevel.ToString(CultureInfo.InvariantCulture));
        }

        public uint GetMapZoom()
        {
            _aapi.Check(true, new string[0]);
            // Reads the zoom level as a uint.
            return fGetMapZoom.Call(_aapi.flash);
        }

        public void ShowMapPrintDialog()
        {
            _aapi.Check(true, new string[0]);
            // Opens the map print dialog; no arguments are sent.
            fShowMapPrintDialog.Call(_aapi.flash);
        }

        public void ShowMapSaveDialog()
        {
            _aapi.Check(true, new string[0]);
            // Opens the map save dialog.
            fShowMapSaveDialog.Call(_aapi.flash);
        }

        public Bitmap GetMapScreenshot()
        {
            _aapi.Check(true, new string[0]);
            // Takes the same decoding path as GetViewerScreenshot, without a viewer ID, and keeps
            // the "viewshot" wording in its error message.
            Dictionary<string, string> data = fGetMapScreenshot.Call(_aapi.flash);
            int width = TableUtils.GetInt(data, "width", 0);
            int height = TableUtils.GetInt(data, "height", 0);
            // Falls back to an empty string when "data" is missing, which is the same fallback the
            // viewer screenshot uses.
            string input = TableUtils.GetString(data, "data", "");
            try
            {
                return CreateBitmapFromXshot(width, height, input);
            }
            catch (Exception exception)
            {
                throw new System.IO.InvalidDataException(string.Format("Image (viewshot) could not be reconstructed, because: {0} Last 256 tokens of the base64-encoded string: {1}", exception.Message, input.Substring(Math.Max(0, input.Length - 256))), exception);
            }
        }


        public void SetMapRotation(double rotation)
        {
            _aapi.Check(true, new string[0]);
            // The rotation is sent as an invariant double.
            fSetMapRotation.Call(_aapi.flash, rotation.ToString(CultureInfo.InvariantCulture));
        }

        public double GetMapRotation()
        {
            _aapi.Check(true, new string[0]);
            // Reads the map rotation as a double.
            return fGetMapRotation.Call(_aapi.flash);
        }

        public void ZoomMapToMaxLevel()
        {
            _aapi.Check(true, new string[0]);
            // Zooms the map to its maximum level.
            fZoomMapToMaxLevel.Call(_aapi.flash);
        }

        public void ZoomMapToFeatureLevel()
        {
            _aapi.Check(true, new string[0]);
            // Zooms the map to the feature level.
            fZoomMapToFeatureLevel.Call(_aapi.flash);
        }

        public void ZoomMapToMinLevel()
        {
            _aapi.Check(true, new string[0]);
            // Zooms the map to its minimum level.
            fZoomMapToMinLevel.Call(_aapi.flash);
        }

        public void SetMapCompassVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map compass flag.
            fSetMapCompassVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapCompassVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapCompassVisible.Call(_aapi.flash);
        }

        public void SetMapCycleZoomLevelsEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the cycle-zoom flag for the map.
            fSetMapCycleZoomLevelsEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapCycleZoomLevelsEnabled()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapCycleZoomLevelsEnabled.Call(_aapi.flash);
        }

        public void SetMapPrintImageEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map print-image flag.
            fSetMapPrintImageEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapPrintImageEnabled()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapPrintImageEnabled.Call(_aapi.flash);
        }

        public void SetMapSaveImageEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map save-image flag.
            fSetMapSaveImageEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapSaveImageEnabled()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapSaveImageEnabled.Call(_aapi.flash);
        }

        public void SetMapScaleLineVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the scale-line flag.
            fSetMapScaleLineVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapScaleLineVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapScaleLineVisible.Call(_aapi.flash);
        }

        public void SetMapTitleBarVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map title-bar flag.
            fSetMapTitleBarVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapTitleBarVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapTitleBarVisible.Call(_aapi.flash);
        }

        public void SetMapTitleVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map title flag.
            fSetMapTitleVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapTitleVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapTitleVisible.Call(_aapi.flash);
        }

        public void SetMapToolBarVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map toolbar flag.
            fSetMapToolBarVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapToolBarVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapToolBarVisible.Call(_aapi.flash);
        }

        public void SetMapWindowBorderVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the map window-border flag.
            fSetMapWindowBorderVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapWindowBorderVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapWindowBorderVisible.Call(_aapi.flash);
        }

        public void SetMapZoomControlVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the zoom-control flag.
            fSetMapZoomControlVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool GetMapZoomControlVisible()
        {
            _aapi.Check(true, new string[0]);
            return fGetMapZoomControlVisible.Call(_aapi.flash);
        }

        public string GetAddressDatabase()
        {
            // Runs no Check, unlike SetAddressDatabase.
            return fGetAddressDatabase.Call(_aapi.flash);
        }

        public void SetAddressDatabase(string name)
        {
            _aapi.Check(false, new string[0]);
            // name is expected to be one of the values from GetSupportedAddressDatabases; no local
            // check enforces this.
            fSetAddressDatabase.Call(_aapi.flash, name);
        }

        public string GetDateFormat()
        {
            // Returns the date format string unchanged.
            return fGetDateFormat.Call(_aapi.flash);
        }

        public void SetDateFormat(string format)
        {
            _aapi.Check(false, new string[0]);
            // The format string is forwarded without validation.
            fSetDateFormat.Call(_aapi.flash, format);
        }

        public string GetTimeFormat()
        {
            return fGetTimeFormat.Call(_aapi.flash);
        }

        public void SetTimeFormat(string format)
        {
            _aapi.Check(false, new string[0]);
            // Forwards the time format with the false Check flag.
            fSetTimeFormat.Call(_aapi.flash, format);
        }

        public void AutoComplete(string request)
        {
            _aapi.Check(false, new string[0]);
            // Sends the request and ignores any reply.
            fAutoComplete.Call(_aapi.flash, request);
        }

        public bool getMeasurementSmartClickModeEnabled()
        {
            _aapi.Check(true, new string[0]);
            // The measurement smart-click flag; the getter name starts with a lower-case g.
            return fGetMeasurementSmartClickModeEnabled.Call(_aapi.flash);
        }

        public void SetMeasurementSmartClickModeEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            fSetMeasurementSmartClickModeEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool getObliqueModeEnabled()
        {
            _aapi.Check(true, new string[0]);
            // Reads the oblique-mode flag.
            return fGetObliqueModeEnabled.Call(_aapi.flash);
        }

        public void SetObliqueModeEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the oblique-mode flag.
            fSetObliqueModeEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool getMapObliqueDirectionsEnabled()
        {
            _aapi.Check(true, new string[0]);
            // Reads the oblique-directions flag; its setter appears further down.
            return fGetMapObliqueDirectionsEnabled.Call(_aapi.flash);
        }

        public string getLengthUnitLabel()
        {
            _aapi.Check(true, new string[0]);
            // Reads the length unit label.
            return fGetLengthUnitLabel.Call(_aapi.flash);
        }

        public int getLengthUnitFactor()
        {
            _aapi.Check(true, new string[0]);
            // The length factor is an int, so fractional factors cannot be represented through
            // this API.
            return fGetLengthUnitFactor.Call(_aapi.flash);
        }

        public int getLengthUnitPrecision()
        {
            _aapi.Check(true, new string[0]);
            // Returns the number of decimals as an int.
            return fGetLengthUnitPrecision.Call(_aapi.flash);
        }

        public string getAreaUnitLabel()
        {
            _aapi.Check(true, new string[0]);
            // Reads the area unit label.
            return fGetAreaUnitLabel.Call(_aapi.flash);
        }

        public int getAreaUnitFactor()
        {
            _aapi.Check(true, new string[0]);
            // Reads the area factor as an int.
            return fGetAreaUnitFactor.Call(_aapi.flash);
        }

        public int getAreaUnitPrecision()
        {
            _aapi.Check(true, new string[0]);
            // Reads the area precision.
            return fGetAreaUnitPrecision.Call(_aapi.flash);
        }

        public string getVolumeUnitLabel()
        {
            _aapi.Check(true, new string[0]);
            // Reads the volume unit label.
            return fGetVolumeUnitLabel.Call(_aapi.flash);
        }

        public int getVolumeUnitFactor()
        {
            _aapi.Check(true, new string[0]);
            // Reads the volume factor as an int.
            return fGetVolumeUnitFactor.Call(_aapi.flash);
        }

        public int getVolumeUnitPrecision()
        {
            _aapi.Check(true, new string[0]);
            // Reads the volume precision.
            return fGetVolumeUnitPrecision.Call(_aapi.flash);
        }

        public void setLengthUnitLabel(String label)
        {
            _aapi.Check(true, new string[0]);
            // The label is forwarded as a string without validation.
            fSetLengthUnitLabel.Call(_aapi.flash, label);
        }

        public void setLengthUnitFactor(int factor)
        {
            _aapi.Check(true, new string[0]);
            // The factor is sent as an invariant int.
            fSetLengthUnitFactor.Call(_aapi.flash, factor.ToString(CultureInfo.InvariantCulture));
        }

        public void setLengthUnitPrecision(int precision)
        {
            _aapi.Check(true, new string[0]);
            // The precision is sent as an invariant int.
            fSetLengthUnitPrecision.Call(_aapi.flash, precision.ToString(CultureInfo.InvariantCulture));
        }

        public void setAreaUnitLabel(String label)
        {
            _aapi.Check(true, new string[0]);
            // Forwards the area unit label.
            fSetAreaUnitLabel.Call(_aapi.flash, label);
        }

        public void setAreaUnitFactor(int factor)
        {
            _aapi.Check(true, new string[0]);
            // Sends the area factor.
            fSetAreaUnitFactor.Call(_aapi.flash, factor.ToString(CultureInfo.InvariantCulture));
        }

        public void setAreaUnitPrecision(int precision)
        {
            _aapi.Check(true, new string[0]);
            // Sends the area precision.
            fSetAreaUnitPrecision.Call(_aapi.flash, precision.ToString(CultureInfo.InvariantCulture));
        }

        public void setVolumeUnitLabel(String label)
        {
            _aapi.Check(true, new string[0]);
            // Forwards the volume unit label.
            fSetVolumeUnitLabel.Call(_aapi.flash, label);
        }

        public void setVolumeUnitFactor(int factor)
        {
            _aapi.Check(true, new string[0]);
            // Sends the volume factor.
            fSetVolumeUnitFactor.Call(_aapi.flash, factor.ToString(CultureInfo.InvariantCulture));
        }

        public void setVolumeUnitPrecision(int precision)
        {
            _aapi.Check(true, new string[0]);
            // Sends the volume precision.
            fSetVolumeUnitPrecision.Call(_aapi.flash, precision.ToString(CultureInfo.InvariantCulture));
        }

        public void SetMapObliqueDirectionsEnabled(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // The setter paired with getMapObliqueDirectionsEnabled.
            fSetMapObliqueDirectionsEnabled.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public bool getMapObliqueToggleVisible()
        {
            _aapi.Check(true, new string[0]);
            // Reads the oblique-toggle flag.
            return fGetMapObliqueToggleVisible.Call(_aapi.flash);
        }

        public void SetMapObliqueToggleVisible(bool enabled)
        {
            _aapi.Check(true, new string[0]);
            // Sends the oblique-toggle flag.
            fSetMapObliqueToggleVisible.Call(_aapi.flash, XMLUtil.bool2STR(enabled));
        }

        public void ObliqueViewFromBehind()
        {
            _aapi.Check(true, new string[0]);
            // Switches the oblique view to "from behind"; no arguments are sent.
            fObliqueViewFromBehind.Call(_aapi.flash);
        }

        public void obliqueViewFromLeft()
        {
            _aapi.Check(true, new string[0]);
            // Switches the oblique view to "from left".
            fObliqueViewFromLeft.Call(_aapi.flash);
        }

        public void obliqueViewFromRight()
        {
            _aapi.Check(true, new string[0]);
            // Switches the oblique view to "from right".
            fObliqueViewFromRight.Call(_aapi.flash);
        }

        /// <summary>
        /// Packs A, R, G and B into bits 31-24, 23-16, 15-8 and 7-0 of one uint. Opaque RGB
        /// 12,34,56 in hex gives 0xFF123456, which is 4279383126.
        /// </summary>
        internal static uint Color2Uint(Color c)
        {
            return ((uint)c.A << 24) | ((uint)c.R << 16) | ((uint)c.G << 8) | ((uint)c.B);
        }
        /// <summary>
        /// The inverse of Color2Uint: each shift-and-mask pulls one byte out again. 2164195328
        /// (0x80FF0000) becomes A=128, R=255, G=0, B=0.
        /// </summary>
        internal static Color Uint2Color(uint argb)
        {
            return Color.FromArgb(((int)(argb >> 24) & 0xFF), ((int)(argb >> 16) & 0xFF), ((int)(argb >> 8) & 0xFF), ((int)(argb) & 0xFF));
        }

        /// <summary>
        /// Returns null for null input and throws on malformed base64 or a byte count that is not a
        /// multiple of four. The decoded bytes must hold exactly width*height four-byte pixels, row
        /// after row, because the whole array is copied from Scan0 onward.
        /// </summary>
        internal static Bitmap CreateBitmapFromXshot(int width, int height, string input)
        {
            Bitmap ret = null;
            if (input != null)
            {
                byte[] rgba = Convert.FromBase64String(input);
                if ((rgba.Length % 4) != 0)
                {
                    throw new Exception("Byte-array does not form 32bit values.");
                }
                // Reverses each four-byte group in place: bytes 11 22 33 44 become 44 33 22 11. A
                // group arriving as A,R,G,B thus becomes B,G,R,A, which is the in-memory byte
                // order of Format32bppArgb on little-endian machines.
                for (long i = 0; i < rgba.Length; i += 4)
                {
                    byte r = rgba[i + 0];
                    byte g = rgba[i + 1];
                    byte b = rgba[i + 2];
                    byte a = rgba[i + 3];

                    rgba[i + 0] = a;
                    rgba[i + 1] = b;
                    rgba[i + 2] = g;
                    rgba[i + 3] = r;
                }
                ret = new Bitmap(width, height);
                // Format32bppArgb rows are width*4 bytes with no padding, so one flat copy fills
                // every row. The bits must be unlocked afterwards before the bitmap is used.
                BitmapData data = ret.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                System.Runtime.InteropServices.Marshal.Copy(rgba, 0, data.Scan0, rgba.Length);
                ret.UnlockBits(data);
            }
            return ret;
        }

        /// <summary>
        /// Created by the public constructors; every instance member reaches the component through
        /// it.
        /// </summary>
        internal AAPI _aapi;
        /// <summary>
        /// Used by API(InitType) when ftype is InitType.LOCAL.
        /// </summary>
        private const string DEFAULT_SWF_LOCAL = "viewer_api.swf";
        /// <summary>
        /// Used by API(InitType) for every InitType value other than LOCAL.
        /// </summary>
        private const string DEFAULT_SWF_REMOTE = "https://viewer.example/v28/api/viewer_api.swf";
        
        /// <summary>
        /// Each descriptor pairs a remote function name with a parser for its XML reply. The TN
        /// values that follow line up one-to-one with the arguments its wrapper passes to Call.
        /// Several descriptors share one remote name and differ only in argument count or tags;
        /// they are static readonly, built once and shared by all instances.
        /// </summary>
        private static readonly FlashFunction<string> fGetXMLLog = new FlashFunction<string>("getLogXML", Parser.xml2String);
        /// <summary>
        /// Parser.VOID stands in where the wrapper discards the reply; the result type is then
        /// object.
        /// </summary>
        private static readonly FlashFunction<object> fSetServiceURL = new FlashFunction<object>("setServiceURL", Parser.VOID, TN.STR,TN.NUM);
        private static readonly FlashFunction<object> fSetAPIKey = new FlashFunction<object>("setAPIKey", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetAdressLanguageCode = new FlashFunction<object>("setAddressLanguageCode", Parser.VOID, TN.STR);
        private static readonly FlashFunction<string> fGetAdressLanguageCode = new FlashFunction<string>("getAddressLanguageCode", Parser.xml2String);
        private static readonly FlashFunction<object> fSetSrsNameViewer = new FlashFunction<object>("setSRSNameViewer", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetSrsNameAddress = new FlashFunction<object>("setSRSNameAddress", Parser.VOID, TN.STR);
        private static readonly FlashFunction<string> fGetMajorVersion = new FlashFunction<string>("getMajorVersion", Parser.xml2String);
        private static readonly FlashFunction<string> fGetMinorVersion = new FlashFunction<string>("getMinorVersion", Parser.xml2String);
        private static readonly FlashFunction<bool> fGetAPIReadyState = new FlashFunction<bool>("getAPIReadyState", Parser.xml2Bool);
        /// <summary>
        /// An inline delegate turns the parsed table into Permissions, so the parser produces the
        /// final type directly.
        /// </summary>
        private static readonly FlashFunction<Permissions> fGetPermissions = new FlashFunction<Permissions>("getPermissions", delegate(XmlNode x) { return new Permissions(Parser.xml2Table(x)); });
        private static readonly FlashFunction<object> fSetUserNamePassword = new FlashFunction<object>("setUserNamePassword", Parser.VOID, TN.STR, TN.STR);
        private static readonly FlashFunction<uint> fGetViewerClickMode = new FlashFunction<uint>("getViewerClickMode", Parser.xml2Uint);
        private static readonly FlashFunction<object> fSetViewerClickMode = new FlashFunction<object>("setViewerClickMode", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fOpenImage = new FlashFunction<object>("openImage", Parser.VOID, TN.STR);
        /// <summary>
        /// The second argument is tagged TN.OBJ because it carries XML produced by
        /// ViewerParameters.ToXMLString.
        /// </summary>
        private static readonly FlashFunction<object> fOpenImage_2args = new FlashFunction<object>("openImage", Parser.VOID, TN.STR,TN.OBJ);
        private static readonly FlashFunction<object> fOpenNearestImage = new FlashFunction<object>("openNearestImage", Parser.VOID, TN.STR, TN.NUM);
        private static readonly FlashFunction<object> fCloseImage = new FlashFunction<object>("closeViewer", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<string> fGetImageID = new FlashFunction<string>("getImageID", Parser.xml2String, TN.NUM);
        private static readonly FlashFunction<double> fGetYaw = new FlashFunction<double>("getYaw", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetYaw = new FlashFunction<object>("setYaw", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<double> fGetPitch = new FlashFunction<double>("getPitch", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetPitch = new FlashFunction<object>("setPitch", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<double> fGetHFov = new FlashFunction<double>("getHFov", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetHFov = new FlashFunction<object>("setHFov", Parser.VOID, TN.NUM, TN.NUM);
        /// <summary>
        /// Like fGetPermissions, this wraps the table in its target type inside the delegate.
        /// </summary>
        private static readonly FlashFunction<RecordingLocation> fGetRecordingLocation = new FlashFunction<RecordingLocation>("getRecordingLocation", delegate(XmlNode x) { return new RecordingLocation(Parser.xml2Table(x)); }, TN.NUM);
        private static readonly FlashFunction<object> fLookAtCoordinate_3args = new FlashFunction<object>("lookAtCoordinate", Parser.VOID, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fLookAtCoordinate_4args = new FlashFunction<object>("lookAtCoordinate", Parser.VOID, TN.NUM, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fSetRecordingLocationsVisible = new FlashFunction<object>("setRecordingLocationsVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetRecordingLocationsVisible = new FlashFunction<bool>("getRecordingLocationsVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetAddressLocationsVisible = new FlashFunction<object>("setAddressLocationsVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetAddressLocationsVisible = new FlashFunction<bool>("getAddressLocationsVisible", Parser.xml2Bool);
        /// <summary>
        /// All five addWFSLayer descriptors share the same remote name. Argument count and the tag
        /// of the fifth slot (TN.NUM for color, TN.STR for SLD) distinguish them.
        /// </summary>
        private static readonly FlashFunction<uint> fAddWFSLayer_4args = new FlashFunction<uint>("addWFSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR);
        private static readonly FlashFunction<uint> fAddWFSLayer_5args_color = new FlashFunction<uint>("addWFSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.NUM);
        private static readonly FlashFunction<uint> fAddWFSLayer_5args_sld = new FlashFunction<uint>("addWFSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.STR);
        private static readonly FlashFunction<uint> fAddWFSLayer_9args_color = new FlashFunction<uint>("addWFSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.NUM, TN.BOOL, TN.BOOL, TN.NUM, TN.BOOL);
        private static readonly FlashFunction<uint> fAddWFSLayer_9args_sld = new FlashFunction<uint>("addWFSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.STR, TN.BOOL, TN.BOOL, TN.NUM, TN.BOOL);
        /// <summary>
        /// The two applyStyle descriptors differ only in their second tag: TN.STR for SLD, TN.NUM
        /// for a packed color.
        /// </summary>
        private static readonly FlashFunction<object> fApplyStyleSLD = new FlashFunction<object>("applyStyle", Parser.VOID, TN.NUM, TN.STR);
        private static readonly FlashFunction<object> fApplyStyleColor = new FlashFunction<object>("applyStyle", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fRemoveLayer = new FlashFunction<object>("removeLayer", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<double> fGetBrightness = new FlashFunction<double>("getBrightness", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetBrightness = new FlashFunction<object>("setBrightness", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<bool> fGetUseDateRange = new FlashFunction<bool>("getUseDateRange", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetUseDateRange = new FlashFunction<object>("setUseDateRange", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<string> fGetDateFrom = new FlashFunction<string>("getDateFrom", Parser.xml2String);
        private static readonly FlashFunction<object> fSetDateFrom = new FlashFunction<object>("setDateFrom", Parser.VOID, TN.STR);
        private static readonly FlashFunction<string> fGetDateTo = new FlashFunction<string>("getDateTo", Parser.xml2String);
        private static readonly FlashFunction<object> fSetDateTo = new FlashFunction<object>("setDateTo", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetTID = new FlashFunction<object>("setTID", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fShowImageInformation = new FlashFunction<object>("showImageInformation", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<uint> fGetActiveViewer = new FlashFunction<uint>("getActiveViewer", Parser.xml2Uint);
        private static readonly FlashFunction<object> fSetActiveViewer = new FlashFunction<object>("setActiveViewer", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<bool> fGetActiveViewerReplaceMode = new FlashFunction<bool>("getActiveViewerReplaceMode", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetActiveViewerReplaceMode = new FlashFunction<object>("setActiveViewerReplaceMode", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetFocusMode = new FlashFunction<bool>("getFocusMode", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetFocusMode = new FlashFunction<object>("setFocusMode", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<object> fSetViewerTitleVisible = new FlashFunction<object>("setViewerTitleVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerTitleVisible = new FlashFunction<bool>("getViewerTitleVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerTitleBarVisible = new FlashFunction<object>("setViewerTitleBarVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerTitleBarVisible = new FlashFunction<bool>("getViewerTitleBarVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetTilingEnabled = new FlashFunction<object>("setTilingEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetTilingEnabled = new FlashFunction<bool>("getTilingEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<bool> fGetContextMenuEnabled = new FlashFunction<bool>("getContextMenuEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetContextMenuEnabled = new FlashFunction<object>("setContextMenuEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetKeyboardEnabled = new FlashFunction<bool>("getKeyboardEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetKeyboardEnabled = new FlashFunction<object>("setKeyboardEnabled", Parser.VOID, TN.BOOL);
        /// <summary>
        /// Returns the raw table; GetFocusPoint builds the Point3D from it.
        /// </summary>
        private static readonly FlashFunction<Dictionary<string, string>> fGetFocusPoint = new FlashFunction<Dictionary<string, string>>("getFocusPoint", Parser.xml2Table);
        private static readonly FlashFunction<object> fSetFocusPoint = new FlashFunction<object>("setFocusPoint", Parser.VOID, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<double> fGetOverlayDrawDistance = new FlashFunction<double>("getOverlayDrawDistance", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetOverlayDrawDistance = new FlashFunction<object>("setOverlayDrawDistance", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<bool> fGetHideOverlaysWhenMeasuring = new FlashFunction<bool>("getHideOverlaysWhenMeasuring", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetHideOverlaysWhenMeasuring = new FlashFunction<object>("setHideOverlaysWhenMeasuring", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerBrightnessEnabled = new FlashFunction<bool>("getViewerBrightnessEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerBrightnessEnabled= new FlashFunction<object>("setViewerBrightnessEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerOverlayDrawDistanceEnabled = new FlashFunction<bool>("getViewerOverlayDrawDistanceEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerOverlayDrawDistanceEnabled= new FlashFunction<object>("setViewerOverlayDrawDistanceEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerCycleZoomLevelsEnabled = new FlashFunction<bool>("getViewerCycleZoomLevelsEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerCycleZoomLevelsEnabled= new FlashFunction<object>("setViewerCycleZoomLevelsEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetImageInformationEnabled = new FlashFunction<bool>("getImageInformationEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetImageInformationEnabled= new FlashFunction<object>("setImageInformationEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerPrintImageEnabled = new FlashFunction<bool>("getViewerPrintImageEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerPrintImageEnabled= new FlashFunction<object>("setViewerPrintImageEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerSaveImageEnabled = new FlashFunction<bool>("getViewerSaveImageEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerSaveImageEnabled= new FlashFunction<object>("setViewerSaveImageEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerShowLocationEnabled = new FlashFunction<bool>("getViewerShowLocationEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerShowLocationEnabled= new FlashFunction<object>("setViewerShowLocationEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetCloseViewerEnabled = new FlashFunction<bool>("getCloseViewerEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetCloseViewerEnabled= new FlashFunction<object>("setCloseViewerEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerWindowBorderVisible = new FlashFunction<bool>("getViewerWindowBorderVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerWindowBorderVisible= new FlashFunction<object>("setViewerWindowBorderVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerToolBarVisible = new FlashFunction<bool>("getViewerToolBarVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerToolBarVisible= new FlashFunction<object>("setViewerToolBarVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerCompassVisible = new FlashFunction<bool>("getViewerCompassVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerCompassVisible= new FlashFunction<object>("setViewerCompassVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerRotationButtonsVisible = new FlashFunction<bool>("getViewerRotationButtonsVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerRotationButtonsVisible= new FlashFunction<object>("setViewerRotationButtonsVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerOverlayAlphaEnabled = new FlashFunction<bool>("getViewerOverlayAlphaEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerOverlayAlphaEnabled= new FlashFunction<object>("setViewerOverlayAlphaEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerZoomBoxEnabled = new FlashFunction<bool>("getViewerZoomBoxEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerZoomBoxEnabled= new FlashFunction<object>("setViewerZoomBoxEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerDetailImagesVisible = new FlashFunction<bool>("getViewerDetailImagesVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerDetailImagesVisible= new FlashFunction<object>("setViewerDetailImagesVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<object> fRotateLeft = new FlashFunction<object>("rotateLeft", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fRotateRight = new FlashFunction<object>("rotateRight", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fRotateUp = new FlashFunction<object>("rotateUp", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fRotateDown = new FlashFunction<object>("rotateDown", Parser.VOID, TN.NUM, TN.NUM);
        /// <summary>
        /// Of the four addGMLLayer variants, the color forms put TN.NUM in the fourth slot and the
        /// SLD forms TN.STR.
        /// </summary>
        private static readonly FlashFunction<uint> fAddGMLLayer_4args_sld = new FlashFunction<uint>("addGMLLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR);
        private static readonly FlashFunction<uint> fAddGMLLayer_4args_color = new FlashFunction<uint>("addGMLLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.NUM);
        private static readonly FlashFunction<uint> fAddGMLLayer_7args_sld = new FlashFunction<uint>("addGMLLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.BOOL, TN.BOOL, TN.NUM);
        private static readonly FlashFunction<uint> fAddGMLLayer_7args_color = new FlashFunction<uint>("addGMLLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.NUM, TN.BOOL, TN.BOOL, TN.NUM);
        private static readonly FlashFunction<object> fSetDrawingLayerVisible = new FlashFunction<object>("setDrawingLayerVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetDrawingLayerVisible = new FlashFunction<bool>("getDrawingLayerVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasureLayerVisible = new FlashFunction<object>("setMeasureLayerVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMeasureLayerVisible = new FlashFunction<bool>("getMeasureLayerVisible", Parser.xml2Bool);        
        /// <summary>
        /// The marker descriptors return uint IDs, and the labelled variants add one trailing
        /// TN.STR.
        /// </summary>
        private static readonly FlashFunction<uint> fDrawMarkerAtXY_3args = new FlashFunction<uint>("drawMarkerAtXY", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<uint> fDrawMarkerAtHV_3args = new FlashFunction<uint>("drawMarkerAtHV", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<uint> fDrawMarkerInDirection_4args = new FlashFunction<uint>("drawMarkerInDirection", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<uint> fDrawMarkerAtXY_4args = new FlashFunction<uint>("drawMarkerAtXY", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM, TN.STR);
        private static readonly FlashFunction<uint> fDrawMarkerAtHV_4args = new FlashFunction<uint>("drawMarkerAtHV", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM, TN.STR);
        private static readonly FlashFunction<uint> fDrawMarkerInDirection_5args = new FlashFunction<uint>("drawMarkerInDirection", Parser.xml2Uint, TN.NUM, TN.NUM, TN.NUM, TN.NUM, TN.STR);
        private static readonly FlashFunction<object> fClearMarker = new FlashFunction<object>("clearMarker", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fClearMarkers = new FlashFunction<object>("clearMarkers", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetDrawingMode = new FlashFunction<object>("setDrawingMode", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetMarkerImageURL = new FlashFunction<object>("setMarkerImageURL", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetMarkerColor = new FlashFunction<object>("setMarkerColor", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetMarkerSize = new FlashFunction<object>("setMarkerSize", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<int> fAddHeightEntity = new FlashFunction<int>("addHeightEntity", Parser.xml2Int, TN.STR, TN.NUM, TN.OBJ);
        private static readonly FlashFunction<int> fAddAreaEntity = new FlashFunction<int>("addAreaEntity", Parser.xml2Int, TN.STR, TN.NUM, TN.OBJ, TN.OBJ, TN.NUM);
        /// <summary>
        /// TN.LST receives the property-element string assembled in AddVolumeEntity.
        /// </summary>
        private static readonly FlashFunction<int> fAddVolumeEntity = new FlashFunction<int>("addVolumeEntity", Parser.xml2Int, TN.STR, TN.NUM, TN.LST, TN.NUM);
        private static readonly FlashFunction<string> fGetEntityName = new FlashFunction<string>("getEntityName", Parser.xml2String, TN.NUM);
        /// <summary>
        /// A factory method serves as the parser here, building EntityData from the XML reply.
        /// </summary>
        private static readonly FlashFunction<EntityData> fGetEntityData = new FlashFunction<EntityData>("getEntityData", EntityDataFactory.CreateEntityData, TN.NUM);
        private static readonly FlashFunction<object> fSetEntityDescription = new FlashFunction<object>("setEntityDescription", Parser.VOID, TN.NUM, TN.STR);
        private static readonly FlashFunction<string> fGetEntityDescription = new FlashFunction<string>("getEntityDescription", Parser.xml2String, TN.NUM);
        private static readonly FlashFunction<int> fGetFocusEntity = new FlashFunction<int>("getFocusEntity", Parser.xml2Int);
        private static readonly FlashFunction<object> fSetFocusEntity = new FlashFunction<object>("setFocusEntity", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fRemoveEntity = new FlashFunction<object>("removeEntity", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fRemoveAllEntities = new FlashFunction<object>("removeAllEntities", Parser.VOID);
        private static readonly FlashFunction<string> fGetLanguageLocale = new FlashFunction<string>("getLanguageLocale", Parser.xml2String);
        private static readonly FlashFunction<bool> fSetLanguageLocale = new FlashFunction<bool>("setLanguageLocale", Parser.xml2Bool, TN.STR);
        private static readonly FlashFunction<string[]> fGetSupportedLanguageLocales = new FlashFunction<string[]>("getSupportedLanguageLocales", Parser.xml2Array);
        /// <summary>
        /// Returns the raw table of width, height and data that GetViewerScreenshot decodes.
        /// </summary>
        private static readonly FlashFunction<Dictionary<string, string>> fGetViewerScreenshot = new FlashFunction<Dictionary<string, string>>("getViewerScreenshot", Parser.xml2Table, TN.NUM);
        private static readonly FlashFunction<object> fShowViewerSaveDialog = new FlashFunction<object>("showViewerSaveDialog", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fZoomViewerToMaxLevel = new FlashFunction<object>("zoomViewerToMaxLevel", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fZoomViewerToMedLevel = new FlashFunction<object>("zoomViewerToMedLevel", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fZoomViewerToMinLevel = new FlashFunction<object>("zoomViewerToMinLevel", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fShowViewerPrintDialog = new FlashFunction<object>("showViewerPrintDialog", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fShowViewerLocationOnMap = new FlashFunction<object>("showViewerLocationOnMap", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<uint> fSetMaxViewers = new FlashFunction<uint>("setMaxViewers", Parser.xml2Uint, TN.NUM);
        private static readonly FlashFunction<uint> fGetMaxViewers = new FlashFunction<uint>("getMaxViewers", Parser.xml2Uint);
        private static readonly FlashFunction<uint> fGetViewerCount = new FlashFunction<uint>("getViewerCount", Parser.xml2Uint);
        private static readonly FlashFunction<uint> fGetWindowingMode = new FlashFunction<uint>("getWindowingMode", Parser.xml2Uint);
        private static readonly FlashFunction<object> fSetWindowingMode = new FlashFunction<object>("setWindowingMode", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<uint> fGetViewerBorderColor = new FlashFunction<uint>("getViewerBorderColor", Parser.xml2Uint, TN.NUM);
        /// <summary>
        /// Receives the numbered property list built in SetViewerBorderColorScheme.
        /// </summary>
        private static readonly FlashFunction<object> fSetViewerBorderColorScheme = new FlashFunction<object>("setViewerBorderColorScheme", Parser.VOID, TN.LST);
        /// <summary>
        /// Parser.xml2UintArray returns packed colors, which GetViewerBorderColorScheme converts
        /// one by one.
        /// </summary>
        private static readonly FlashFunction<uint[]> fGetViewerBorderColorScheme = new FlashFunction<uint[]>("getViewerBorderColorScheme", Parser.xml2UintArray);
        private static readonly FlashFunction<uint> fGetRecordingLocationColorFromDate = new FlashFunction<uint>("getRecordingLocationColorFromDate", Parser.xml2Uint, TN.STR);
        private static readonly FlashFunction<int> fAddPointMeasurement = new FlashFunction<int>("addPointMeasurement", Parser.xml2Int, TN.STR);
        private static readonly FlashFunction<int> fAddLineMeasurement = new FlashFunction<int>("addLineMeasurement", Parser.xml2Int, TN.STR);
        private static readonly FlashFunction<object> fCloseMeasurement = new FlashFunction<object>("closeMeasurement", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fCancelMeasurement = new FlashFunction<object>("cancelMeasurement", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fOpenMeasurement = new FlashFunction<object>("openMeasurement", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<int> fAddSurfaceMeasurement = new FlashFunction<int>("addSurfaceMeasurement", Parser.xml2Int, TN.STR);
        private static readonly FlashFunction<bool> fGetMeasurementDirectionEnabled = new FlashFunction<bool>("getMeasurementDirectionEnabled", Parser.xml2Bool, TN.NUM);
        private static readonly FlashFunction<object> fSetMeasurementDirectionEnabled = new FlashFunction<object>("setMeasurementDirectionEnabled", Parser.VOID, TN.NUM,TN.BOOL);
        private static readonly FlashFunction<int> fGetMeasurementDirection = new FlashFunction<int>("getMeasurementDirection", Parser.xml2Int, TN.NUM);
        private static readonly FlashFunction<object> fSetMeasurementDirection = new FlashFunction<object>("setMeasurementDirection", Parser.VOID, TN.NUM,TN.NUM);
        private static readonly FlashFunction<bool> fGetMeasurementExtrusionEnabled = new FlashFunction<bool>("getMeasurementExtrusionEnabled", Parser.xml2Bool, TN.NUM);
        private static readonly FlashFunction<object> fSetMeasurementExtrusionEnabled = new FlashFunction<object>("setMeasurementExtrusionEnabled", Parser.VOID, TN.NUM,TN.BOOL);
        private static readonly FlashFunction<double> fGetMeasurementExtrusion = new FlashFunction<double>("getMeasurementExtrusion", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetMeasurementExtrusion = new FlashFunction<object>("setMeasurementExtrusion", Parser.VOID, TN.NUM,TN.NUM);
        private static readonly FlashFunction<int> fCreateMeasurementPoint = new FlashFunction<int>("createMeasurementPoint", Parser.xml2Int, TN.NUM,TN.OBJ);
        private static readonly FlashFunction<int> fAddMeasurementPoint = new FlashFunction<int>("addMeasurementPoint", Parser.xml2Int, TN.NUM);
        private static readonly FlashFunction<bool> fRemoveMeasurementPoint = new FlashFunction<bool>("removeMeasurementPoint", Parser.xml2Bool, TN.NUM, TN.NUM);
        private static readonly FlashFunction<bool> fOpenMeasurementPoint = new FlashFunction<bool>("openMeasurementPoint", Parser.xml2Bool, TN.NUM, TN.NUM);
        private static readonly FlashFunction<bool> fCloseMeasurementPoint = new FlashFunction<bool>("closeMeasurementPoint", Parser.xml2Bool, TN.NUM, TN.NUM);
        private static readonly FlashFunction<object> fMoveMeasurementPointToIndex = new FlashFunction<object>("moveMeasurementPointToIndex", Parser.VOID, TN.NUM, TN.NUM, TN.NUM);
        private static readonly FlashFunction<int> fGetMeasurementPointIndex = new FlashFunction<int>("getMeasurementPointIndex", Parser.xml2Int, TN.NUM, TN.NUM);
        private static readonly FlashFunction<bool> fRemoveMeasurementPointObservation = new FlashFunction<bool>("removeMeasurementPointObservation", Parser.xml2Bool, TN.NUM, TN.NUM, TN.STR);
        private static readonly FlashFunction<string[]> fGetMeasurementIDs = new FlashFunction<string[]>("getMeasurementIDs",Parser.xml2Array);
        private static readonly FlashFunction<int[]> fGetMeasurementPointIDs = new FlashFunction<int[]>("getMeasurementPointIDs", Parser.xml2IntArray, TN.NUM);
        private static readonly FlashFunction<string[]> fGetMeasurementPointObservationImageIDs = new FlashFunction<string[]>("getMeasurementPointObservationImageIDs", Parser.xml2Array, TN.NUM, TN.NUM);
        private static readonly FlashFunction<string[]> fGetSupportedAddressDatabases = new FlashFunction<string[]>("getSupportedAddressDatabases", Parser.xml2Array);
        /// <summary>
        /// Point and observation data each have their own factory method as parser.
        /// </summary>
        private static readonly FlashFunction<PointMeasurementData> fGetMeasurementPointData = new FlashFunction<PointMeasurementData>("getMeasurementPointData", EntityDataFactory.CreateEntityPointData, TN.NUM, TN.NUM);
        private static readonly FlashFunction<ObservationMeasurementData> fGetMeasurementPointObservationData = new FlashFunction<ObservationMeasurementData>("getMeasurementPointObservationData", EntityDataFactory.CreateEntityObservationData, TN.NUM, TN.NUM, TN.STR);
        private static readonly FlashFunction<bool> fGetMeasurementSeriesModeEnabled = new FlashFunction<bool>("getMeasurementSeriesModeEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementSeriesModeEnabled = new FlashFunction<object>("setMeasurementSeriesModeEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<object> fResetMeasurementSeries = new FlashFunction<object>("resetMeasurementSeries", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fNextMeasurementSeries = new FlashFunction<object>("nextMeasurementSeries", Parser.VOID, TN.NUM);
        /// <summary>
        /// Point2D is built from this table in GetMapCenter.
        /// </summary>
        private static readonly FlashFunction<Dictionary<string,string>> fGetMapCenter = new FlashFunction<Dictionary<string,string>>("getMapCenter", Parser.xml2Table);
        private static readonly FlashFunction<object> fSetMapCenter = new FlashFunction<object>("setMapCenter", Parser.VOID, TN.NUM, TN.NUM);
        private static readonly FlashFunction<Dictionary<string, string>> fGetMapExtent = new FlashFunction<Dictionary<string, string>>("getMapExtent", Parser.xml2Table);
        private static readonly FlashFunction<object> fSetMapExtent = new FlashFunction<object>("setMapExtent", Parser.VOID, TN.OBJ);
        private static readonly FlashFunction<object> fSetMapZoom = new FlashFunction<object>("setMapZoom", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<uint> fGetMapZoom = new FlashFunction<uint>("getMapZoom", Parser.xml2Uint);
        private static readonly FlashFunction<object> fShowMapPrintDialog = new FlashFunction<object>("showMapPrintDialog", Parser.VOID);
        private static readonly FlashFunction<object> fShowMapSaveDialog = new FlashFunction<object>("showMapSaveDialog", Parser.VOID);
        /// <summary>
        /// Same table layout as fGetViewerScreenshot, but it takes no viewer argument.
        /// </summary>
        private static readonly FlashFunction<Dictionary<string, string>> fGetMapScreenshot = new FlashFunction<Dictionary<string, string>>("getMapScreenshot", Parser.xml2Table);
        /// <summary>
        /// The seven- and eleven-argument addWMSLayer forms share a remote name and the first seven
        /// tags.
        /// </summary>
        private static readonly FlashFunction<uint> fAddWMSLayer_7args = new FlashFunction<uint>("addWMSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.BOOL, TN.BOOL, TN.NUM);
        private static readonly FlashFunction<uint> fAddWMSLayer_11args = new FlashFunction<uint>("addWMSLayer", Parser.xml2Uint, TN.STR, TN.STR, TN.STR, TN.STR, TN.BOOL, TN.BOOL, TN.NUM, TN.NUM, TN.NUM, TN.BOOL, TN.BOOL);
        /// <summary>
        /// Shared by SetBaseLayerOSM and SetBaseLayerWMS; the layer XML goes in the TN.OBJ slot.
        /// </summary>
        private static readonly FlashFunction<object> fSetBaseLayer = new FlashFunction<object>("setBaseLayer", Parser.VOID, TN.STR, TN.NUM, TN.STR, TN.OBJ, TN.BOOL);
        private static readonly FlashFunction<bool> fGetShowMap = new FlashFunction<bool>("getShowMap", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetShowMap = new FlashFunction<object>("setShowMap", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapEnabled = new FlashFunction<bool>("getMapEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<bool> fGetMouseInteractionEnabled = new FlashFunction<bool>("getMouseInteractionEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapEnabled = new FlashFunction<object>("setMapEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<object> fSetMouseInteractionEnabled = new FlashFunction<object>("setMouseInteractionEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetAutoMaximizeMap = new FlashFunction<bool>("getAutoMaximizeMap", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetAutoMaximizeMap = new FlashFunction<object>("setAutoMaximizeMap", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<double> fGetMapRotation = new FlashFunction<double>("getMapRotation", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetMapRotation = new FlashFunction<object>("setMapRotation", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetMapClickMode = new FlashFunction<object>("setMapClickMode", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<uint> fGetMapClickMode = new FlashFunction<uint>("getMapClickMode", Parser.xml2Uint);
        private static readonly FlashFunction<object> fZoomMapToMaxLevel = new FlashFunction<object>("zoomMapToMaxLevel", Parser.VOID);
        private static readonly FlashFunction<object> fZoomMapToFeatureLevel = new FlashFunction<object>("zoomMapToFeatureLevel", Parser.VOID);
        private static readonly FlashFunction<object> fZoomMapToMinLevel = new FlashFunction<object>("zoomMapToMinLevel", Parser.VOID);
        private static readonly FlashFunction<bool> fGetMapCompassVisible = new FlashFunction<bool>("getMapCompassVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapCompassVisible = new FlashFunction<object>("setMapCompassVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapCycleZoomLevelsEnabled = new FlashFunction<bool>("getMapCycleZoomLevelsEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapCycleZoomLevelsEnabled = new FlashFunction<object>("setMapCycleZoomLevelsEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapPrintImageEnabled = new FlashFunction<bool>("getMapPrintImageEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapPrintImageEnabled = new FlashFunction<object>("setMapPrintImageEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapSaveImageEnabled = new FlashFunction<bool>("getMapSaveImageEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapSaveImageEnabled = new FlashFunction<object>("setMapSaveImageEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapScaleLineVisible = new FlashFunction<bool>("getMapScaleLineVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapScaleLineVisible = new FlashFunction<object>("setMapScaleLineVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapTitleBarVisible = new FlashFunction<bool>("getMapTitleBarVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapTitleBarVisible = new FlashFunction<object>("setMapTitleBarVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapTitleVisible = new FlashFunction<bool>("getMapTitleVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapTitleVisible = new FlashFunction<object>("setMapTitleVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapToolBarVisible = new FlashFunction<bool>("getMapToolBarVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapToolBarVisible = new FlashFunction<object>("setMapToolBarVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapWindowBorderVisible = new FlashFunction<bool>("getMapWindowBorderVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapWindowBorderVisible = new FlashFunction<object>("setMapWindowBorderVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapZoomControlVisible = new FlashFunction<bool>("getMapZoomControlVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapZoomControlVisible = new FlashFunction<object>("setMapZoomControlVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMeasurementDistancesVisible = new FlashFunction<bool>("getMeasurementDistancesVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementDistancesVisible = new FlashFunction<object>("setMeasurementDistancesVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMeasurementAnglesVisible = new FlashFunction<bool>("getMeasurementAnglesVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementAnglesVisible = new FlashFunction<object>("setMeasurementAnglesVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMeasurementSlopesVisible = new FlashFunction<bool>("getMeasurementSlopesVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementSlopesVisible = new FlashFunction<object>("setMeasurementSlopesVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMeasurementAreaVisible = new FlashFunction<bool>("getMeasurementAreaVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementAreaVisible = new FlashFunction<object>("setMeasurementAreaVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapRotationEnabled = new FlashFunction<bool>("getMapRotationEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapRotationEnabled = new FlashFunction<object>("setMapRotationEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapCoordinateInfoVisible = new FlashFunction<bool>("getMapCoordinateInfoVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapCoordinateInfoVisible = new FlashFunction<object>("setMapCoordinateInfoVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<double> fGetMapOverlayAlpha = new FlashFunction<double>("getMapOverlayAlpha", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetMapOverlayAlpha = new FlashFunction<object>("setMapOverlayAlpha", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<double> fGetOverlayAlpha = new FlashFunction<double>("getOverlayAlpha", Parser.xml2Double, TN.NUM);
        private static readonly FlashFunction<object> fSetOverlayAlpha = new FlashFunction<object>("setOverlayAlpha", Parser.VOID, TN.NUM,TN.NUM);
        private static readonly FlashFunction<bool> fGetMapToolBarButtonsVisible = new FlashFunction<bool>("getMapToolBarButtonsVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapToolBarButtonsVisible = new FlashFunction<object>("setMapToolBarButtonsVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerRotationEnabled = new FlashFunction<bool>("getViewerRotationEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerRotationEnabled = new FlashFunction<object>("setViewerRotationEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetViewerToolBarButtonsVisible = new FlashFunction<bool>("getViewerToolBarButtonsVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetViewerToolBarButtonsVisible = new FlashFunction<object>("setViewerToolBarButtonsVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetSwapViewersEnabled = new FlashFunction<bool>("getSwapViewersEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetSwapViewersEnabled = new FlashFunction<object>("setSwapViewersEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetDividerDrag = new FlashFunction<bool>("getDividerDrag", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetDividerDrag = new FlashFunction<object>("setDividerDrag", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<double> fGetDividerPosition = new FlashFunction<double>("getDividerPosition", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetDividerPosition = new FlashFunction<object>("setDividerPosition", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<double> fGetGlobalViewerBrightness = new FlashFunction<double>("getGlobalViewerBrightness", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetGlobalViewerBrightness = new FlashFunction<object>("setGlobalViewerBrightness", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<double> fGetGlobalViewerOverlayAlpha = new FlashFunction<double>("getGlobalViewerOverlayAlpha", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetGlobalViewerOverlayAlpha = new FlashFunction<object>("setGlobalViewerOverlayAlpha", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<double> fGetGlobalViewerOverlayDrawDistance = new FlashFunction<double>("getGlobalViewerOverlayDrawDistance", Parser.xml2Double);
        private static readonly FlashFunction<object> fSetGlobalViewerOverlayDrawDistance = new FlashFunction<object>("setGlobalViewerOverlayDrawDistance", Parser.VOID, TN.NUM);
        /// <summary>
        /// Parsed into signed ints, which is why GetViewerIDs returns int[].
        /// </summary>
        private static readonly FlashFunction<int[]> fGetViewerIDs = new FlashFunction<int[]>("getViewerIDs", Parser.xml2IntArray);
        private static readonly FlashFunction<string> fGetAddressDatabase = new FlashFunction<string>("getAddressDatabase", Parser.xml2String);
        private static readonly FlashFunction<object> fSetAddressDatabase = new FlashFunction<object>("setAddressDatabase", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fAutoComplete = new FlashFunction<object>("autoComplete", Parser.VOID, TN.STR);
        private static readonly FlashFunction<bool> fGetMeasurementSmartClickModeEnabled = new FlashFunction<bool>("getMeasurementSmartClickModeEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMeasurementSmartClickModeEnabled = new FlashFunction<object>("setMeasurementSmartClickModeEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetObliqueModeEnabled = new FlashFunction<bool>("getObliqueModeEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetObliqueModeEnabled = new FlashFunction<object>("setObliqueModeEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapObliqueDirectionsEnabled = new FlashFunction<bool>("getMapObliqueDirectionsEnabled", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapObliqueDirectionsEnabled = new FlashFunction<object>("setMapObliqueDirectionsEnabled", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<bool> fGetMapObliqueToggleVisible = new FlashFunction<bool>("getMapObliqueToggleVisible", Parser.xml2Bool);
        private static readonly FlashFunction<object> fSetMapObliqueToggleVisible = new FlashFunction<object>("setMapObliqueToggleVisible", Parser.VOID, TN.BOOL);
        private static readonly FlashFunction<object> fObliqueViewFromBehind = new FlashFunction<object>("obliqueViewFromBehind", Parser.VOID);
        private static readonly FlashFunction<object> fObliqueViewFromLeft = new FlashFunction<object>("obliqueViewFromLeft", Parser.VOID);
        private static readonly FlashFunction<object> fObliqueViewFromRight = new FlashFunction<object>("obliqueViewFromRight", Parser.VOID);
        private static readonly FlashFunction<string> fGetDateFormat = new FlashFunction<string>("getDateFormat", Parser.xml2String);
        private static readonly FlashFunction<object> fSetDateFormat = new FlashFunction<object>("setDateFormat", Parser.VOID, TN.STR);
        private static readonly FlashFunction<string> fGetTimeFormat = new FlashFunction<string>("getTimeFormat", Parser.xml2String);
        private static readonly FlashFunction<object> fSetTimeFormat = new FlashFunction<object>("setTimeFormat", Parser.VOID, TN.STR);
        private static readonly FlashFunction<string> fGetLengthUnitLabel = new FlashFunction<string>("getLengthUnitLabel", Parser.xml2String);
        /// <summary>
        /// The unit factors and precisions are parsed as ints by Parser.xml2Int.
        /// </summary>
        private static readonly FlashFunction<int> fGetLengthUnitFactor = new FlashFunction<int>("getLengthUnitFactor", Parser.xml2Int);
        private static readonly FlashFunction<int> fGetLengthUnitPrecision = new FlashFunction<int>("getLengthUnitPrecision", Parser.xml2Int);
        private static readonly FlashFunction<string> fGetAreaUnitLabel = new FlashFunction<string>("getAreaUnitLabel", Parser.xml2String);
        private static readonly FlashFunction<int> fGetAreaUnitFactor = new FlashFunction<int>("getAreaUnitFactor", Parser.xml2Int);
        private static readonly FlashFunction<int> fGetAreaUnitPrecision = new FlashFunction<int>("getAreaUnitPrecision", Parser.xml2Int);
        private static readonly FlashFunction<string> fGetVolumeUnitLabel = new FlashFunction<string>("getVolumeUnitLabel", Parser.xml2String);
        private static readonly FlashFunction<int> fGetVolumeUnitFactor = new FlashFunction<int>("getVolumeUnitFactor", Parser.xml2Int);
        private static readonly FlashFunction<int> fGetVolumeUnitPrecision = new FlashFunction<int>("getVolumeUnitPrecision", Parser.xml2Int);
        /// <summary>
        /// The unit setters take one argument each: TN.STR for labels, TN.NUM for factors and
        /// precisions.
        /// </summary>
        private static readonly FlashFunction<object> fSetLengthUnitLabel = new FlashFunction<object>("setLengthUnitLabel", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetLengthUnitFactor = new FlashFunction<object>("setLengthUnitFactor", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetLengthUnitPrecision = new FlashFunction<object>("setLengthUnitPrecision", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetAreaUnitLabel = new FlashFunction<object>("setAreaUnitLabel", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetAreaUnitFactor = new FlashFunction<object>("setAreaUnitFactor", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetAreaUnitPrecision = new FlashFunction<object>("setAreaUnitPrecision", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetVolumeUnitLabel = new FlashFunction<object>("setVolumeUnitLabel", Parser.VOID, TN.STR);
        private static readonly FlashFunction<object> fSetVolumeUnitFactor = new FlashFunction<object>("setVolumeUnitFactor", Parser.VOID, TN.NUM);
        private static readonly FlashFunction<object> fSetVolumeUnitPrecision = new FlashFunction<object>("setVolumeUnitPrecision", Parser.VOID, TN.NUM);
    }
}
