using log4net;

namespace Selriria.Common.Logging
{
    // Description: Trace Listener that passes all messages to a Log4Net logger.
    public class SiTraceListener : System.Diagnostics.TraceListener
    {
        private readonly ILog _logger;

        public SiTraceListener()
        {
            _logger = LogManager.GetLogger(typeof(SiTraceListener));
        }

        /// <summary>
        /// Write and WriteLine both produce a separate Debug entry, so partial writes are not
        /// joined into one line.
        /// </summary>
        public override void Write(string message)
        {
            _logger.Debug(message);
        }

        public override void WriteLine(string message)
        {
            _logger.Debug(message);
        }
    }
}
