/*
 * Appends timestamped, leveled lines to Dashboard.Etl.log in the working directory. Each line
 * carries the correlation id that Start sets to a new Guid.
 */
using System;
using System.IO;

namespace SyriRio.Dashboard.Core.Logging {
    public class Logger : ILoggingAdapter {
        public Guid CorrelationId { get; private set; }

        public static Logger Create() {
            return new Logger();
        }

        public void Start() {
            CorrelationId = Guid.NewGuid();
        }

        public void Info(string message) {
            Write("INFO", message);
        }

        public void Error(Exception exception) {
            Write("ERROR", exception.ToString());
        }

        private void Write(string level, string message) {
            // The O format writes a round-trip ISO 8601 timestamp that includes the local offset.
            File.AppendAllText("Dashboard.Etl.log", $"{DateTime.Now:O} {CorrelationId} {level} {message}{Environment.NewLine}");
        }
    }
}
