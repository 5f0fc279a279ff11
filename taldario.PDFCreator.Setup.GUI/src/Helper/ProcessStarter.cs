using System.Diagnostics;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ProcessStarter : IProcessStarter
    {
        public Process StartWithSameElevation(ProcessStartInfo startInfo)
        {
            // A process started by the setup runs with the setup's own rights.
            return Process.Start(startInfo);
        }
    }
}
