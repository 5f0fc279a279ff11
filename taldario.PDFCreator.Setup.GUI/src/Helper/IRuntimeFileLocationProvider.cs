/*
 * Declares an interface with no members, so implementers need provide nothing.
 */
namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IRuntimeFileLocationProvider
    {
    }
}
