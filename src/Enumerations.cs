namespace GlobeSpotterAPI {
  /// <summary>
  /// WarningSeverity: Severity of a warning by the component
  /// </summary>
  public enum WarningSeverity {
    INFO,
    WARNING,
    ERROR
  }

  public enum MapClickMode {
    /// <summary>
    /// Values start at 1, so 0 is not a valid mode.
    /// </summary>
    WORLD_X_Y = 1,
    X_Y       = 2,
  }

  public enum ServiceUrlType {
    /// <summary>
    /// Service URLs are numbered from a base of 256; the gaps at 4 and 5 are unused here.
    /// </summary>
    URL_ADDRESS_SERVICE          = 256 + 1,
    URL_BASE                     = 256,
    URL_PANORAMA_SERVICE         = 256 + 2,
    URL_RECORDING_LOCATION_SERVICE  = 256 + 3,
    URL_SMART_CLICK_SERVICE = 256+6,
    URL_OBLIQUE_LOCATION_SERVICE      = 256 + 7, 
    URL_OBLIQUE_TILING_SERVICE     = 256 + 8
  }

  public enum DrawingMode {
    POINT = 1,
    /// <summary>
    /// Members without values follow POINT, so URL_IMAGE is 2 and CROSS_HAIR is 3.
    /// </summary>
    URL_IMAGE,
    CROSS_HAIR
  }
  /// <summary>
  /// The type of initialisation for local and remote systems.
  /// </summary>
  public enum InitType
  {
    LOCAL,
    REMOTE
  }
  /// <summary>
  /// Windowing mode of the UI originated by the component.
  /// </summary>
  public enum MDIWindowingMode
  {
    HORIZONTAL = 1,
    VERTICAL   = 2,
  }
  /// <summary>
  /// Status of each viewer according to the API.
  /// </summary>
  public enum ViewerStatusType
  {
    /// <summary>
    /// Negative values are failure states, so a check of status above zero separates READY from the
    /// rest.
    /// </summary>
    UNAVAILABLE = -2,
    ERROR       = -1,
    LOADING     = 0,
    READY       = 1
  }
  /// <summary>
  /// The mode or click in a viewer.
  /// </summary>
  public enum ViewerClickMode
  {
    X_Y   = 1,
    H_V   = 2,
    /// <summary>
    /// Takes the value 3, following H_V.
    /// </summary>
    VECTOR,
  }

}
