/*
 * Callback contract that a client implements to receive notifications from the component. Every
 * member returns void, so data arrives as arguments rather than as results. Viewer events are
 * keyed by a uint viewer id, and entity and measurement events by an int entity id. Point events
 * add a point id, and observation events add an image id string. Several argument shapes match
 * what Parser builds: a string-to-string table for a clicked feature, a string array for
 * auto-complete results and a Bitmap for an observation match.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Drawing;

namespace GlobeSpotterAPI
{
    public interface IAPIClient
    {
        void OnComponentReady();
        void OnAPIReady();
        void OnAPIFailed();
        void OnOpenImageFailed(string input);
        void OnOpenImageResult(string input, bool opened, string imageId);
        void OnOpenNearestImageResult(string input, bool opened, string imageId);
        void OnImageChanged(uint viewerID);
        void OnImagePreviewCompleted(uint viewerID);
        void OnImageSegmentLoaded(uint viewerID);
        void OnImageCompleted(uint viewerID);
        void OnImageFailed(uint viewerID);
        void OnViewLoaded(uint viewerID);
        /// <summary>
        /// Gives the new view direction and field of view together, so a client never sees yaw
        /// updated without pitch.
        /// </summary>
        void OnViewChanged(uint viewerID, double yaw, double pitch, double hFov);
        void OnViewClicked(uint viewerID, double[] mouseCoords);
        void OnMarkerClicked(uint viewerID, uint drawingID, double[] markerCoords);
        void OnEntityDataChanged(int entityID, EntityData data);
        void OnEntityFocusChanged(int entityID);
        void OnFocusPointChanged(double x, double y, double z);
        void OnFeatureClicked(Dictionary<String, String> feature);
        void OnViewerAdded(uint viewerID);
        void OnViewerRemoved(uint viewerID);
        void OnViewerActive(uint viewerID);
        void OnViewerInactive(uint viewerID);
        void OnMaxViewers(uint maxViewers);
        void OnMeasurementCreated(int entityID, String entityType);
        void OnMeasurementClosed(int entityID, EntityData data);
        void OnMeasurementOpened(int entityID, EntityData data);
        void OnMeasurementCanceled(int entityID);
        void OnMeasurementModeChanged(bool mode);
        void OnMeasurementPointAdded(int entityID, int pointID);
        void OnMeasurementPointUpdated(int entityID, int pointID);
        void OnMeasurementPointRemoved(int entityID, int pointID);
        void OnMeasurementPointOpened(int entityID, int pointID);
        void OnMeasurementPointClosed(int entityID, int pointID);
        void OnMeasurementPointObservationAdded(int entityID, int pointID, String imageID, Bitmap match);
        void OnMeasurementPointObservationUpdated(int entityID, int pointID, String imageID);
        void OnMeasurementPointObservationRemoved(int entityID, int pointID, String imageID);
        void OnDividerPositionChanged(double position);
        void OnMapClicked(Point2D point);
        /// <summary>
        /// Delivers the extent with its centre point and zoom level in one call rather than as
        /// separate events.
        /// </summary>
        void OnMapExtentChanged(MapExtent extent, Point2D mapCenter, uint zoomLevel);
        void OnAutoCompleteResult(string request, string[] results);
        void OnMapInitialized();
        void OnShowLocationRequested(uint viewerId, Point3D point3D);
        void OnDetailImagesVisibilityChanged(bool value);
    }
}
