using System;
using System.Diagnostics;

namespace CalteZa.Common
{
    /// <summary>
    /// Static class that provides common methods for interacting with processes.
    /// </summary>
    public class SDS_ProcUtils
    {
        /// <summary>
        /// A delegate is needed so each ReadToEnd can be started with BeginInvoke on a thread-pool
        /// thread.
        /// </summary>
        private delegate string StreamReadDelegate();

        /// <summary>
        /// Reads a process's out streams asynchronously and populates the given strings.
        /// </summary>
        /// <param name="p">The process whose streams will be read.</param>
        /// <param name="stdout">The string that stores the process's stdout.</param>
        /// <param name="stderr">The string that stores the process's stderr.</param>
        public static void ReadProcOutStreams(Process p, ref string stdout, ref string stderr)
        {
            // Make a new delegate for each stream method.
            StreamReadDelegate outDelegate = new StreamReadDelegate(p.StandardOutput.ReadToEnd);
            StreamReadDelegate errDelegate = new StreamReadDelegate(p.StandardError.ReadToEnd);

            // Begin invoking the methods
            IAsyncResult outResult = outDelegate.BeginInvoke(null, null);
            // Both streams are read at once so that a full pipe on one cannot block the process
            // while the other is read. The process must have been started with both streams
            // redirected.
            IAsyncResult errResult = errDelegate.BeginInvoke(null, null);

            // Put the result of the method into the respective string.
            stdout = outDelegate.EndInvoke(outResult);
            // Each EndInvoke waits until the process closes that stream, so this call blocks until
            // the process has finished writing both.
            stderr = errDelegate.EndInvoke(errResult);
        }
    }
}
