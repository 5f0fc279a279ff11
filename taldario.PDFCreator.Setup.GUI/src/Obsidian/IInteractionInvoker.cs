using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.Obsidian
{
    /// <summary>
    /// Shows an interaction to the user and waits until it has a response.
    /// </summary>
    public interface IInteractionInvoker
    {
        void Invoke(MessageInteraction interaction);
    }
}
