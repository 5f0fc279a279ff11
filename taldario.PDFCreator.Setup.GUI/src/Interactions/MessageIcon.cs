/*
 * Lists the icons a message can carry; Error is the only one.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageIcon
    {
        Error
    }
}
