using System;

namespace Dalrilin.Logging
{
    /// <summary>
    /// Where the services' failures are written.
    /// </summary>
    public interface ILogger
    {
        void Error(string message, Exception exception);
    }
}
