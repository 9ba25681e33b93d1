/*
 * Declares one member, ToXMLString, which returns the object as XML text.
 */
using System;

namespace GlobeSpotterAPI
{
    internal interface I2FlashObject
    {
        //
        // Methods
        //

        String ToXMLString();
    }
}
