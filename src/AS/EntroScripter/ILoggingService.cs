using System;

namespace AS.EntroScripter
{
    /// <summary>
    /// Writes trace lines to the log
    /// </summary>
    public interface ILoggingService
    {
        void Trace(string msg);
        void TraceException(string msg, Exception ex);
    }
}
