/*
 * Declares a single-method contract for sending a text message to a log.
 */
namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ILogger
    {
        void Log(string message);
    }
}
