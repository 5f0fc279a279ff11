/*
 * Launch condition that stops setup when the detector reports a Windows Enterprise multi-session
 * system, and passes on any other system. In interactive runs it first shows an error dialog whose
 * MoreInfo answer opens an information page. Interactive or not, it then logs the reason, stores
 * EditionNotValidForMultiSession in the shared setup status, and returns that same value. The
 * terminal-server condition lets multi-session systems through, so this class is the check that
 * rejects them.
 */
using NLog;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public class DoNotInstallOnEnterpriseMultiSessionLaunchCondition : LaunchConditionBase
    {
        private readonly ITerminalServerDetection _terminalServerDetection;
        private readonly IUrlOpenCommand _urlOpenCommand;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IInteractionInvoker _interactionInvoker;

        public DoNotInstallOnEnterpriseMultiSessionLaunchCondition(ITranslationFactory translationFactory, ITerminalServerDetection terminalServerDetection, IUrlOpenCommand urlOpenCommand, ISetupStatusProvider setupStatusProvider, IInteractionInvoker interactionInvoker) : base(translationFactory)
        {
            _terminalServerDetection = terminalServerDetection;
            _urlOpenCommand = urlOpenCommand;
            _setupStatusProvider = setupStatusProvider;
            _interactionInvoker = interactionInvoker;
        }

        /// <summary>
        /// Silent runs skip the dialog but still record and return the failure, so they stop as
        /// well.
        /// </summary>
        public override ExitReason CheckCondition(bool isInteractive)
        {
            if (!_terminalServerDetection.IsWindowsEnterpriseMultiSession())
                return ExitReason.Success;

            if (isInteractive)
                NotifyUser();

            Logger.Error(
                "PDFCreator Professional or PDFCreator Terminal Server is required for a Windows Enterprise multi-session environment.");
            // The reason is stored in the shared status as well as returned, so code that reads
            // the status later sees why setup ended.
            _setupStatusProvider.Status.ExitReason = ExitReason.EditionNotValidForMultiSession;

            return ExitReason.EditionNotValidForMultiSession;
        }

        /// <summary>
        /// The response is read after Invoke returns. Only MoreInfo opens the page; Cancel or any
        /// other response does nothing more.
        /// </summary>
        private void NotifyUser()
        {
            var message =
                $"{Translation.ProfessionalOrTerminalServerRequiredForMultiSession}\n{Translation.LikeToLearnTheseEditions}";
            var interaction = new MessageInteraction(message,
                MessageOptions.MoreInfoCancel, MessageIcon.Error);

            _interactionInvoker.Invoke(interaction);

            if (interaction.Response == MessageResponse.MoreInfo)
                _urlOpenCommand.Execute("https://setup-info.example/enterprise-multi-session-info");
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
