/*
 * Holds the exit reason shared by launch conditions and Program.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public class SetupStatus
    {
        public ExitReason ExitReason { get; set; }
    }
}
