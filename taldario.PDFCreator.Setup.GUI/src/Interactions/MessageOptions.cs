/*
 * Button sets a message offers: Yes/No or More info/Cancel.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageOptions
    {
        YesNo,
        MoreInfoCancel
    }
}
