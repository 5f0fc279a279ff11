/*
 * Shares one SetupStatus whose exit reason becomes the setup's exit code.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public interface ISetupStatusProvider
    {
        SetupStatus Status { get; }
    }
}
