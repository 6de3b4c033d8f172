using System;
using System.IO;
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

            string[] files = Directory.GetFiles(LoggingService.FolderPath, "*Application.log");
            try
            {
                string text = File.ReadAllText(Assert.Single(files));
                Assert.Contains("traced by the test", text);
                Assert.Contains("failed in the test Exception Details the exception's message", text);
            }
            finally
            {
                foreach (string file in files)
                    File.Delete(file);
            }
        }
    }
}
