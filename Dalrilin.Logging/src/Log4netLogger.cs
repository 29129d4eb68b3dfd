using System;
using log4net;

namespace Dalrilin.Logging
{
    /// <summary>
    /// ILogger on log4net; the host configures log4net (appenders, levels).
    /// </summary>
    public class Log4netLogger : ILogger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Log4netLogger));

        public void Error(string message, Exception exception)
        {
            log.Error(message, exception);
        }
    }
}
