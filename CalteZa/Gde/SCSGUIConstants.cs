using System;
using System.Collections.Generic;
using System.IO;

namespace CalteZa.Gde
{
    /// <summary>
    /// The host's shared data that a component editor reads and writes: the sample rate in use,
    /// the rates the device supports, and the data model of each component instance.
    /// </summary>
    public static class SCSGUIConstants
    {
        /// <summary>
        /// The rate in use, "Rate8" to "Rate192".
        /// </summary>
        public static string CurrentRate;

        /// <summary>
        /// Whether the device supports each sample rate.
        /// </summary>
        public static bool Rate8, Rate12, Rate16, Rate24, Rate32, Rate44, Rate48, Rate88, Rate96, Rate176, Rate192;

        /// <summary>
        /// The data model of each instance, keyed "component|RateN|InstK".
        /// </summary>
        public static readonly Dictionary<string, BiquadDataModel> BiquadDataModels = new Dictionary<string, BiquadDataModel>();

        /// <summary>
        /// The file that writeToLogFile appends to.
        /// </summary>
        private const string LogFileName = "BiQuad.log";

        /// <summary>
        /// The data model stored under key, or null when there is none.
        /// </summary>
        public static BiquadDataModel getBiquadDataModel(string key)
        {
            BiquadDataModel model;
            BiquadDataModels.TryGetValue(key, out model);
            return model;
        }

        /// <summary>
        /// Appends a time-stamped line to the log file.
        /// </summary>
        public static void writeToLogFile(string text)
        {
            File.AppendAllText(LogFileName, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }
    }
}
