/*
 * Formats elapsed time with the constant "c" pattern, such as 00:01:05.1234567.
 */
using System.Diagnostics;

namespace Dashboard.Etl {
    public static class StopWatchExtensions {
        public static string ElapsedAsString(this Stopwatch stopWatch) {
            return stopWatch.Elapsed.ToString("c");
        }
    }
}
