namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageResponse
    {
        // First, so that an unanswered interaction counts as cancelled.
        Cancel,
        Yes,
        No,
        MoreInfo
    }
}
