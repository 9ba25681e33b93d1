using System;
using System.Collections.Generic;
using System.Xml;
using AxShockwaveFlashObjects;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// Loads the viewer movie into the Flash control, gates the API's calls on the start-up state
    /// and hands the movie's calls to the registered handlers.
    /// </summary>
    internal class AAPI
    {
        /// <summary>
        /// The least Flash Player version the viewer needs, compared on two levels.
        /// </summary>
        private static readonly uint[] REQUIRED_VERSION = { 11, 2 };
        private const uint REQUIRED_LEVELS = 2;

        internal static IWarningHandler warningHandler;

        internal readonly GlobeSpotterGUI gui;
        internal readonly AxShockwaveFlash flash;
        /// <summary>
        /// Set when the component is ready (hst_componentReady).
        /// </summary>
        internal bool flashInit;
        /// <summary>
        /// Set when the API is ready (hst_apiReady), cleared when it failed.
        /// </summary>
        internal bool allInit;

        private readonly InitType _initType;
        private readonly string _swfName;
        private LinkedList<IFlashCallHandler> _handlers;

        internal AAPI(InitType ftype, string swfName)
        {
            _initType = ftype;
            _swfName = swfName;
            flash = new AxShockwaveFlash();
            gui = new GlobeSpotterGUI(flash);
        }

        /// <summary>
        /// Loads the movie when the Flash Player is recent enough; otherwise tells the warning
        /// handler and loads nothing.
        /// </summary>
        internal void StartFlash(LinkedList<IFlashCallHandler> handlers)
        {
            uint[] version = VersionUtil.ParseVersion(flash.GetVariable("$version"));
            if (!VersionUtil.VersionCheck(REQUIRED_VERSION, version, REQUIRED_LEVELS))
            {
                Warn(string.Format("Flash Player {0} is too old: the viewer needs {1} or newer.", VersionUtil.VersionToString(version), VersionUtil.VersionToString(REQUIRED_VERSION)), WarningSeverity.ERROR);
                return;
            }
            _handlers = handlers;
            flash.FlashCall += OnFlashCall;
            flash.LoadMovie(0, _swfName);
        }

        /// <summary>
        /// Throws InvalidOperationException when the API (needsAPI) or the component is not ready
        /// yet, then ArgumentNullException for the first null value, pairing names and values as
        /// far as both go.
        /// </summary>
        internal void Check(bool needsAPI, string[] names, params object[] values)
        {
            if (needsAPI && !allInit)
            {
                throw new InvalidOperationException("The API is not ready: wait for IAPIClient.OnAPIReady");
            }
            if (!needsAPI && !flashInit)
            {
                throw new InvalidOperationException("The component is not ready: wait for IAPIClient.OnComponentReady");
            }
            for (int i = 0; i < names.Length && i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    throw new ArgumentNullException(names[i]);
                }
            }
        }

        /// <summary>
        /// Reads &lt;invoke name="..."&gt;&lt;arguments&gt;...&lt;/arguments&gt;&lt;/invoke&gt; and
        /// offers it to each handler until one takes it.
        /// </summary>
        private void OnFlashCall(object sender, _IShockwaveFlashEvents_FlashCallEvent e)
        {
            XmlDocument request = new XmlDocument();
            request.LoadXml(e.request);
            string command = request.DocumentElement.GetAttribute("name");
            XmlNodeList argList = request.DocumentElement.SelectNodes("arguments/*");
            foreach (IFlashCallHandler handler in _handlers)
            {
                if (handler.HandleFlashCall(command, argList))
                {
                    return;
                }
            }
            Warn(string.Format("No handler for the viewer's call {0}", command), WarningSeverity.WARNING);
        }

        private static void Warn(string message, WarningSeverity severity)
        {
            if (warningHandler != null)
            {
                warningHandler.OnMessage(message, severity);
            }
        }
    }
}
