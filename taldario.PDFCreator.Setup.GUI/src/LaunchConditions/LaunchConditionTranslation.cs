/*
 * Holds the launch condition texts; with DefaultTranslationFactory, which just calls new, these
 * initial English values are the ones shown, and the setters let a translation replace them.
 */
namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public class LaunchConditionTranslation
    {
        public string TerminalServerIsRequired { get; set; } = "PDFCreator Terminal Server is required for machines running remote desktop services.";
        public string LikeToLearnMoreAboutTerminalServer { get; set; } = "Would you like to learn more about PDFCreator Terminal Server?";
        public string ProfessionalOrTerminalServerRequiredForMultiSession { get; set; } = "PDFCreator Professional or PDFCreator Terminal Server is required for a Windows Enterprise multi-session environment.";
        public string LikeToLearnTheseEditions { get; set; } = "Would you like to learn more about these editions?";
    }
}
