/*
 * Starts a process for the setup; tests replace it to record start info.
 */
using System.Diagnostics;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IProcessStarter
    {
        Process StartWithSameElevation(ProcessStartInfo startInfo);
    }
}
