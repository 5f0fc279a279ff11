/*
 * Lists three close-button behaviours, numbered from 1 so that no member has the value zero.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public enum CloseButtonAction
    {
        CloseWithWarning = 1,
        Hidden = 2,
        CloseWithoutWarning = 3
    }
}
