/*
 * Receives a text message tagged with an INFO, WARNING or ERROR severity.
 */
using System;

namespace GlobeSpotterAPI
{
    public interface IWarningHandler
    {
        //
        // Methods
        //

        void OnMessage(String message, WarningSeverity severity);
    }
}
