/*
 * Creates three named log4net loggers, Core, Time and Query, once per process and exposes them
 * through static properties so callers share the same logger categories.
 */
using log4net;

namespace Selriria.Common.Logging
{
    public class SiLogger
    {
        private static readonly ILog coreLogger = LogManager.GetLogger("Core");
        private static readonly ILog timeLogger = LogManager.GetLogger("Time");
        private static readonly ILog queryLogger = LogManager.GetLogger("Query");

        public static ILog Core { get { return coreLogger; } }
        public static ILog Time { get { return timeLogger; } }
        public static ILog Query { get { return queryLogger; } }
    }
}
