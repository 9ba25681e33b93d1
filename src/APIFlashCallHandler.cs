/*
 * Routes named commands from the embedded component, each with an XML argument list, to every
 * registered IAPIClient. HandleFlashCall switches on the command string. It converts each
 * positional argument with the Parser helpers or EntityDataFactory and calls the matching client
 * callback. The three readiness commands go through private helpers that first update the shared
 * AAPI object's flashInit or allInit flag, so client code running inside the callback already sees
 * the new state. Mouse and marker clicks carry a variable number of trailing coordinates, which
 * parseMouseClickData collects into an array.
 */
using System;
using System.Xml;

namespace GlobeSpotterAPI {
    class APIFlashCallHandler : IFlashCallHandler {
        /// <summary>
        /// Shared object whose initialization flags are written by the readiness helpers below.
        /// </summary>
        private readonly AAPI _aapi;
        /// <summary>
        /// Holds the reference to the caller's collection, so clients the owner adds or removes
        /// take part in the next call.
        /// </summary>
        private readonly System.Collections.Generic.ICollection<IAPIClient> _clients;

        public APIFlashCallHandler(AAPI aapi_, System.Collections.Generic.ICollection<IAPIClient> clients_) {
            _aapi = aapi_;
            _clients = clients_;
        }

        /// <summary>
        /// Returns true only when at least one client exists and the command matches a case. An
        /// unknown command sets handled back to false. With no clients, even known commands return
        /// false and nothing is parsed. Example: "hst_imageChanged" with one argument 7 and two
        /// registered clients calls OnImageChanged(7) on both and returns true.
        /// </summary>
        public bool HandleFlashCall(string command, XmlNodeList argList) {
            bool handled = false;

            if (_clients.Count != 0) {
                handled = true;

                // Arguments are parsed again inside the loop for every client, so each client gets
                // its own converted values, including a separate EntityData object from
                // EntityDataFactory.
                foreach (IAPIClient client in _clients) {
                    switch (command) {
                        case "hst_componentReady": ReceiveComponentReady(client); break;
                        case "hst_apiReady": ReceiveAPIReady(client); break;
                        case "hst_apiFailed": ReceiveAPIFailed(client); break;
                        // Arguments are positional: index 0 is the first value sent with the
                        // command, and each case assumes the argument count it reads.
                        case "hst_openImageFailed": client.OnOpenImageFailed(Parser.xml2String(argList[0])); break;
                        case "hst_openImageResult": client.OnOpenImageResult(Parser.xml2String(argList[0]), Parser.xml2Bool(argList[1]), Parser.xml2String(argList[2])); break;
                        case "hst_openNearestImageResult": client.OnOpenNearestImageResult(Parser.xml2String(argList[0]), Parser.xml2Bool(argList[1]), Parser.xml2String(argList[2])); break;
                        case "hst_imageChanged": client.OnImageChanged(Parser.xml2Uint(argList[0])); break;
                        case "hst_imagePreviewCompleted": client.OnImagePreviewCompleted(Parser.xml2Uint(argList[0])); break;
                        case "hst_imageSegmentLoaded": client.OnImageSegmentLoaded(Parser.xml2Uint(argList[0])); break;
                        case "hst_imageCompleted": client.OnImageCompleted(Parser.xml2Uint(argList[0])); break;
                        case "hst_imageFailed": client.OnImageFailed(Parser.xml2Uint(argList[0])); break;
                        case "hst_viewLoaded": client.OnViewLoaded(Parser.xml2Uint(argList[0])); break;
                        case "hst_viewChanged": client.OnViewChanged(Parser.xml2Uint(argList[0]), Parser.xml2Double(argList[1]), Parser.xml2Double(argList[2]), Parser.xml2Double(argList[3])); break;
                        // The viewer id is argument 0, and every argument from index 1 on is a
                        // click coordinate.
                        case "hst_viewClicked": client.OnViewClicked(Parser.xml2Uint(argList[0]), parseMouseClickData(1, argList)); break;
                        // The viewer id and drawing id take indexes 0 and 1, so the coordinates
                        // start at offset 2.
                        case "hst_markerClicked": client.OnMarkerClicked(Parser.xml2Uint(argList[0]), Parser.xml2Uint(argList[1]), parseMouseClickData(2, argList)); break;
                        case "hst_entityDataChanged": client.OnEntityDataChanged(Parser.xml2Int(argList[0]), EntityDataFactory.CreateEntityData(argList[1])); break;
                        case "hst_entityFocusChanged": client.OnEntityFocusChanged(Parser.xml2Int(argList[0])); break;
                        case "hst_focusPointChanged": client.OnFocusPointChanged(Parser.xml2Double(argList[0]), Parser.xml2Double(argList[1]), Parser.xml2Double(argList[2])); break;
                        case "hst_featureClicked": client.OnFeatureClicked(Parser.xml2Table(argList[0])); break;
                        case "hst_viewerAdded": client.OnViewerAdded(Parser.xml2Uint(argList[0])); break;
                        case "hst_viewerRemoved": client.OnViewerRemoved(Parser.xml2Uint(argList[0])); break;
                        case "hst_viewerActive": client.OnViewerActive(Parser.xml2Uint(argList[0])); break;
                        case "hst_viewerInactive": client.OnViewerInactive(Parser.xml2Uint(argList[0])); break;
                        case "hst_maxViewers": client.OnMaxViewers(Parser.xml2Uint(argList[0])); break;
                        case "hst_measurementCanceled": client.OnMeasurementCanceled(Parser.xml2Int(argList[0])); break;
                        case "hst_measurementModeChanged": client.OnMeasurementModeChanged(Parser.xml2Bool(argList[0])); break;
                        case "hst_measurementCreated": client.OnMeasurementCreated(Parser.xml2Int(argList[0]), Parser.xml2String(argList[1])); break;
                        case "hst_measurementClosed": client.OnMeasurementClosed(Parser.xml2Int(argList[0]), EntityDataFactory.CreateEntityData(argList[1])); break;
                        case "hst_measurementOpened": client.OnMeasurementOpened(Parser.xml2Int(argList[0]), EntityDataFactory.CreateEntityData(argList[1])); break;
                        // The map click arrives as two separate numbers, x then y, rather than as
                        // a table.
                        case "hst_mapClicked": client.OnMapClicked(new Point2D(Parser.xml2Double(argList[0]), Parser.xml2Double(argList[1]))); break;
                        // Extent and center arrive as key tables, which MapExtent and Point2D read
                        // by key; the zoom level is the third argument.
                        case "hst_mapExtentChanged": client.OnMapExtentChanged(new MapExtent(Parser.xml2Table(argList[0])), new Point2D(Parser.xml2Table(argList[1])), Parser.xml2Uint(argList[2])); break;
                        case "hst_measurementPointAdded": client.OnMeasurementPointAdded(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1])); break;
                        case "hst_measurementPointUpdated": client.OnMeasurementPointUpdated(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1])); break;
                        case "hst_measurementPointRemoved": client.OnMeasurementPointRemoved(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1])); break;
                        case "hst_measurementPointOpened": client.OnMeasurementPointOpened(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1])); break;
                        case "hst_measurementPointClosed": client.OnMeasurementPointClosed(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1])); break;
                        // The image match is optional: with fewer than four arguments, xml2Bitmap
                        // receives null instead of an index past the end of the list.
                        case "hst_measurementPointObservationAdded": client.OnMeasurementPointObservationAdded(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1]), Parser.xml2String(argList[2]), Parser.xml2Bitmap(argList.Count < 4 ? null : argList[3])); break;
                        case "hst_measurementPointObservationUpdated": client.OnMeasurementPointObservationUpdated(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1]), Parser.xml2String(argList[2])); break;
                        case "hst_measurementPointObservationRemoved": client.OnMeasurementPointObservationRemoved(Parser.xml2Int(argList[0]), Parser.xml2Int(argList[1]), Parser.xml2String(argList[2])); break;
                        case "hst_dividerPositionChanged": client.OnDividerPositionChanged(Parser.xml2Double(argList[0])); break;
                        case "hst_autoCompleteResult": client.OnAutoCompleteResult(Parser.xml2String(argList[0]), Parser.xml2Array(argList[1], false)); break;
                        case "hst_mapInitialized": client.OnMapInitialized(); break;
                        case "hst_showLocationRequested": client.OnShowLocationRequested(Parser.xml2Uint(argList[0]), new Point3D(Parser.xml2Table(argList[1]))); break;
                        case "hst_detailImagesVisibilityChanged": client.OnDetailImagesVisibilityChanged(Parser.xml2Bool(argList[0])); break;
                        // A command not listed here reports the call as not handled, although the
                        // loop still visits every client without calling anything.
                        default: handled = false; break;
                    }
                }
            }

            return handled;
        }

        /// <summary>
        /// Sets flashInit before notifying, so the flag is already true while OnComponentReady
        /// runs.
        /// </summary>
        private void ReceiveComponentReady(IAPIClient client) {
            _aapi.flashInit = true;
            client.OnComponentReady();
        }

        /// <summary>
        /// Marks the whole API as initialized, again before the client callback runs.
        /// </summary>
        private void ReceiveAPIReady(IAPIClient client) {
            _aapi.allInit = true;
            client.OnAPIReady();
        }

        /// <summary>
        /// Clears allInit so the shared object no longer reports the API as ready; flashInit keeps
        /// whatever value it had.
        /// </summary>
        private void ReceiveAPIFailed(IAPIClient client) {
            _aapi.allInit = false;
            client.OnAPIFailed();
        }

        /// <summary>
        /// Converts every argument from offset to the end into doubles. Example: offset 1 with four
        /// arguments gives an array of three values from argList[1], [2] and [3]. If the count
        /// equals offset, the array is empty.
        /// </summary>
        private static double[] parseMouseClickData(int offset, XmlNodeList argList) {
            double[] data = new double[argList.Count - offset];
            for (var i = 0; i < data.Length; i++) {
                data[i] = Parser.xml2Double(argList[i + offset]);
            }
            return data;
        }
    }
}
