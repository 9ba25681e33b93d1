/*
 * Gives IAPIClient implementations a base in which only the three readiness callbacks must be
 * written. Every other callback APIFlashCallHandler can dispatch is an empty virtual method, so a
 * subclass overrides only the events it needs. Two failure callbacks differ: OnOpenImageFailed and
 * OnImageFailed show a modal warning box by default.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// Default client implementation. You may extend this to fit your client needs.
    /// </summary>
    public abstract class AbstractAPIClient : IAPIClient {
        /// <summary>
        /// Abstract, so every concrete client must handle component readiness, API readiness and
        /// API failure; the handler calls these right after updating the AAPI flags.
        /// </summary>
        public abstract void OnComponentReady();
        public abstract void OnAPIReady();
        public abstract void OnAPIFailed();
        public virtual void OnImageChanged(uint viewerID) { }
        public virtual void OnImagePreviewCompleted(uint viewerID) { }
        public virtual void OnImageSegmentLoaded(uint viewerID) { }
        public virtual void OnImageCompleted(uint viewerID) { }
        public virtual void OnViewLoaded(uint viewerID) { }
        public virtual void OnViewChanged(uint viewerID, double yaw, double pitch, double hFov) { }
        /// <summary>
        /// mouseCoords holds every argument after the viewer id, so its length follows whatever the
        /// sender supplied.
        /// </summary>
        public virtual void OnViewClicked(uint viewerID, double[] mouseCoords) { }
        /// <summary>
        /// markerCoords holds every argument after the viewer id and the drawing id.
        /// </summary>
        public virtual void OnMarkerClicked(uint viewerID, uint drawingID, double[] markerCoords) { }
        public virtual void OnEntityDataChanged(int entityID, EntityData data) { }
        public virtual void OnEntityFocusChanged(int entityID) { }
        public virtual void OnFocusPointChanged(double x, double y, double z) { }
        public virtual void OnFeatureClicked(Dictionary<string, string> feature) { }
        public virtual void OnViewerAdded(uint viewerID) { }
        public virtual void OnViewerRemoved(uint viewerID) { }
        public virtual void OnViewerActive(uint viewerID) { }
        public virtual void OnViewerInactive(uint viewerID) { }
        public virtual void OnMeasurementCreated(int entityID, string entityType) { }
        public virtual void OnMeasurementClosed(int entityID, EntityData data) { }
        public virtual void OnMeasurementOpened(int entityID, EntityData data) { }
        public virtual void OnMeasurementCanceled(int entityID) { }
        public virtual void OnMeasurementModeChanged(bool mode) { }
        public virtual void OnMeasurementPointAdded(int entityID, int pointID) { }
        public virtual void OnMeasurementPointUpdated(int entityID, int pointID) { }
        public virtual void OnMeasurementPointRemoved(int entityID, int pointID) { }
        public virtual void OnMeasurementPointOpened(int entityID, int pointID) { }
        public virtual void OnMeasurementPointClosed(int entityID, int pointID) { }
        /// <summary>
        /// match is whatever Parser.xml2Bitmap returned; the handler passes it null when the fourth
        /// argument is absent.
        /// </summary>
        public virtual void OnMeasurementPointObservationAdded(int entityID, int pointID, string imageID, Bitmap match) { }
        public virtual void OnMeasurementPointObservationUpdated(int entityID, int pointID, string imageID) { }
        public virtual void OnMeasurementPointObservationRemoved(int entityID, int pointID, string imageID) { }
        public virtual void OnMaxViewers(uint maxViewers) { }
        /// <summary>
        /// The handler builds extent and mapCenter from key tables; zoomLevel is passed through as
        /// parsed.
        /// </summary>
        public virtual void OnMapExtentChanged(MapExtent extent, Point2D mapCenter, uint zoomLevel) { }
        public virtual void OnMapClicked(Point2D point) { }
        public virtual void OnDividerPositionChanged(double position) { }
        /// <summary>
        /// MessageBox.Show waits until the user closes the dialog, so the calling code waits too.
        /// Override this method to report the failure in another way.
        /// </summary>
        public virtual void OnOpenImageFailed(string input) {
            MessageBox.Show( string.Format("OpenImage(...): result empty for input: {0}", input), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public virtual void OnOpenImageResult(string input, bool opened, string imageId) { }
        public virtual void OnOpenNearestImageResult(string input, bool opened, string imageId) { }
        /// <summary>
        /// Shows the same modal warning as OnOpenImageFailed, naming the viewer whose image failed.
        /// </summary>
        public virtual void OnImageFailed(uint viewerID) {
            MessageBox.Show( string.Format("Image failed to load (viewer-id: {0})", viewerID), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public virtual void OnAutoCompleteResult(string request, string[] results) { }
        public virtual void OnMapInitialized() { }
        public virtual void OnShowLocationRequested(uint viewerId, Point3D point3D) { }
        public virtual void OnDetailImagesVisibilityChanged(bool value) { }
    } // abstract class AbstractAPIClient
} // namespace GlobeSpotterAPI
