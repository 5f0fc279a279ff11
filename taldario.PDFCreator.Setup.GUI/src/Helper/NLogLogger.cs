/*
 * Adapts NLog to the shared ILogger interface, writing every message at Info level through one
 * NLog logger obtained by CreateLogger.
 */
using NLog;
using taldario.PDFCreator.Setup.Shared.Helper;
using ILogger = taldario.PDFCreator.Setup.Shared.Helper.ILogger;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class NLogLogger : ILogger
    {
        private readonly Logger _logger;

        private NLogLogger(Logger logger)
        {
            _logger = logger;
        }

        public void Log(string message)
        {
            _logger.Info(message);
        }

        public static NLogLogger CreateLogger()
        {
            // GetCurrentClassLogger runs inside this class, so every instance logs under this
            // class's name, not under the caller's name.
            return new NLogLogger(LogManager.GetCurrentClassLogger());
        }
    }
}
