using System;
using System.Diagnostics;

namespace CalteZa.Common
{
    /// <summary>
    /// Static helper to output debug information to a trace listener
    /// </summary>
    public sealed class SDS_Debug
    {
        /// <summary>
        /// Private so the class cannot be instantiated; it has only static members.
        /// </summary>
        private SDS_Debug()
        {
        }

        #region Method

        /// <summary>
        /// Write a formatted message to the trace listeners
        /// </summary>
        /// <param name="format">The message format specification</param>
        /// <param name="args">The arguments to apply to the format</param>
        public static void Print(string format, params Object[] args)
        {
            // The format always goes through String.Format, so literal braces must be doubled even
            // with no args, or a FormatException is thrown.
            Trace.WriteLine(String.Format(format, args));
        }

        #endregion
    }
}
