using System;
using System.Diagnostics;
using NLog;

namespace taldario.PDFCreator.Setup.GUI.Commands
{
    public class UrlOpenCommand : IUrlOpenCommand
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public void Execute(string url)
        {
            try
            {
                // Opens the address with the system's handler, usually the default browser.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "Could not open " + url);
            }
        }
    }
}
