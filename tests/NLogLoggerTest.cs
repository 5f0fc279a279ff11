/*
 * Checks that NLogLogger.Log reaches NLog at Info level, by routing every logger into an in-memory
 * target that records level and message.
 */
using NLog;
using NLog.Targets;
using taldario.PDFCreator.Setup.GUI.Helper;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class NLogLoggerTest
    {
        [Fact]
        public void Log_ReachesNLogAtInfo()
        {
            var target = new MemoryTarget { Layout = "${level}|${message}" };
            LogManager.Setup().LoadConfiguration(builder => builder.ForLogger().WriteTo(target));

            NLogLogger.CreateLogger().Log("setup message");

            Assert.Contains("Info|setup message", target.Logs);
        }
    }
}
