/*
 * Opens an address for the user; the tests record the calls instead.
 */
namespace taldario.PDFCreator.Setup.GUI.Commands
{
    public interface IUrlOpenCommand
    {
        void Execute(string url);
    }
}
