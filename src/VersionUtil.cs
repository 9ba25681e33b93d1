using System;
using System.Globalization;
using System.Linq;
using System.IO;


namespace GlobeSpotterAPI
{
    /// <summary>
    /// Parses and compares dotted or comma-separated version numbers.
    /// </summary>
    class VersionUtil
    {
        public static uint[] ParseVersion(string version)
        {
            try
            {
                //example flashplayer.exe (v"WIN 110,0,0,254") is used to get the version
                //here we split at space and take the second element, i.e. 110,0,0,254
                string[] strNumbers = version.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Uses the second space-separated token when a platform prefix is present,
                // otherwise the whole string. An empty input throws and is wrapped as an
                // IOException.
                var strNumber = strNumbers.Length > 1 ? strNumbers[1] : strNumbers[0];

                //remove all the band separators, i.e. after version level 1, 2, or 3 there must be a '.' or ','
                var strVersions = strNumber.Split(new char[]{'.', ','}, StringSplitOptions.RemoveEmptyEntries);
                uint[] versions = new uint[strVersions.Length];
                for (int i = 0; i < strVersions.Length; i++)
                {
                    versions[i] = uint.Parse(strVersions[i], CultureInfo.InvariantCulture);
                }
                return versions;
            }
            catch (Exception e)
            {
                throw new IOException(String.Format("Could not parse version of Flash: {0}", version), e);
            }
        }

        /// <summary>
        /// Compares component by component up to maxLevel, and the first differing component
        /// decides the result. Equal versions pass. The required array must hold at least maxLevel
        /// components.
        /// </summary>
        public static bool VersionCheck(uint[] required, uint[] actual, uint maxLevel) {
            // Too few components in actual fails the check outright.
            bool isInfoOK = actual.Length >= maxLevel;
            if (isInfoOK) {
                bool decided = false;
                for (int i = 0; i < maxLevel && !decided; ++i) {
                    if (actual[i] > required[i]) {
                        decided = true;
                    }
                    if (actual[i] < required[i]) {
                        isInfoOK = false;
                        decided = true;
                    }
                }
            }
            return isInfoOK;
        }
        public static string VersionToString(uint[] version)
        {
            // Components are joined by '.', so {11, 2} gives "11.2".
            return string.Join(".", version.Select(component => component.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
