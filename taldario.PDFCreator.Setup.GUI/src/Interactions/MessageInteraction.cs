/*
 * Carries text, buttons and icon to an IInteractionInvoker, which writes the user's choice into
 * Response; unanswered, Response stays Cancel, the enum's first value.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public class MessageInteraction
    {
        public MessageInteraction(string text, MessageOptions buttons, MessageIcon icon)
        {
            Text = text;
            Buttons = buttons;
            Icon = icon;
        }

        public string Text { get; }
        public MessageOptions Buttons { get; }
        public MessageIcon Icon { get; }
        public MessageResponse Response { get; set; }
    }
}
