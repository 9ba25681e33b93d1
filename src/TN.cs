namespace GlobeSpotterAPI
{
    /// <summary>
    /// Type names of the ExternalInterface XML that the library and the viewer exchange.
    /// </summary>
    internal static class TN
    {
        public const string NULL = "null";
        public const string STR = "string";
        public const string NUM = "number";
        /// <summary>
        /// Marks a boolean argument, written as &lt;true/&gt; or &lt;false/&gt;.
        /// </summary>
        public const string BOOL = "boolean";
        public const string OBJ = "object";
        public const string LST = "array";
        public const string X_ID = "id";
    }
}
