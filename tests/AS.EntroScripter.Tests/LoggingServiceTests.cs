/*
 * Writes one Trace line and one TraceException line, then finds the log file by the traced text.
 * It expects that single file to hold the exception line in the form "message Exception Details
 * exception message". It deletes the files it found even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AS.EntroScripter.Tests
{
    /// <summary>
    /// Logging, as the view model traces a failed save, open or export
    /// </summary>
    public class LoggingServiceTests
    {
        [Fact]
        public void TraceAndTraceExceptionWriteTheirMessagesToTheLogFile()
        {
            LoggingService log = new LoggingService();
            log.Trace("traced by the test");
            log.TraceException("failed in the test", new InvalidOperationException("the exception's message"));

            // The log file's name is not fixed, so the file is found by its content instead.
            string[] files = Directory.GetFiles(LoggingService.FolderPath).Where(f => File.ReadAllText(f).Contains("traced by the test")).ToArray();
            try
            {
                Assert.Contains("failed in the test Exception Details the exception's message", File.ReadAllText(Assert.Single(files)));
            }
            finally
            {
                foreach (string file in files)
                    File.Delete(file);
            }
        }
    }
}
