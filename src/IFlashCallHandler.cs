/*
 * Takes a command name and its XML argument nodes, and returns a bool.
 */
using System;
using System.Xml;

namespace GlobeSpotterAPI
{
    internal interface IFlashCallHandler
    {
        //
        // Methods
        //

        bool HandleFlashCall(String command, XmlNodeList argList);
    }
}
