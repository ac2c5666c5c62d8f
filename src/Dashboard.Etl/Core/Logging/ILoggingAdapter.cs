/*
 * Logging contract that exposes a correlation id plus start, info and error operations.
 */
using System;

namespace SyriRio.Dashboard.Core.Logging {
    public interface ILoggingAdapter {
        Guid CorrelationId { get; }

        void Start();

        void Info(string message);

        void Error(Exception exception);
    }
}
