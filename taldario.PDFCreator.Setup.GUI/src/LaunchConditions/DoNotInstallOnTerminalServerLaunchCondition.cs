/*
 * Launch condition that stops setup on a terminal server unless the detector also reports an
 * Enterprise multi-session system. In interactive runs it asks with a Yes/No error dialog whether
 * to open an information page. It then logs the reason, stores TerminalServerEditionIsRequired in
 * the shared setup status, and returns that same value. The order of the two detector calls lets
 * machines that are not terminal servers pass without the multi-session query.
 */
using NLog;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public class DoNotInstallOnTerminalServerLaunchCondition : LaunchConditionBase
    {
        private readonly ITerminalServerDetection _terminalServerDetection;
        private readonly IUrlOpenCommand _urlOpenCommand;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IInteractionInvoker _interactionInvoker;

        public DoNotInstallOnTerminalServerLaunchCondition(ITranslationFactory translationFactory, ITerminalServerDetection terminalServerDetection,
            IUrlOpenCommand urlOpenCommand, ISetupStatusProvider setupStatusProvider, IInteractionInvoker interactionInvoker) : base(translationFactory)
        {
            _terminalServerDetection = terminalServerDetection;
            _urlOpenCommand = urlOpenCommand;
            _setupStatusProvider = setupStatusProvider;
            _interactionInvoker = interactionInvoker;
        }

        /// <summary>
        /// Outcomes: a machine that is not a terminal server passes, a terminal server that is also
        /// multi-session passes here, and only a plain terminal server fails with
        /// TerminalServerEditionIsRequired.
        /// </summary>
        public override ExitReason CheckCondition(bool isInteractive)
        {
            //Per-machine installation is allowed on a terminal server for Enterprise installations -> Check for enterprise multi-session systems afterwards
            if (!_terminalServerDetection.IsTerminalServer() || _terminalServerDetection.IsWindowsEnterpriseMultiSession())
                return ExitReason.Success;

            // Silent runs skip the dialog but still log, record the status and return the failure.
            if (isInteractive)
                NotifyUser();

            Logger.Error("PDFCreator Terminal Server is required for machines running remote desktop services.");
            _setupStatusProvider.Status.ExitReason = ExitReason.TerminalServerEditionIsRequired;

            return ExitReason.TerminalServerEditionIsRequired;
        }

        private void NotifyUser()
        {
            // Unlike the multi-session check, this dialog uses Yes/No. Only Yes opens the page; No
            // or any other response just continues to the failure result.
            var interaction = new MessageInteraction(
                    Translation.TerminalServerIsRequired + "\n\n" + Translation.LikeToLearnMoreAboutTerminalServer,
                    MessageOptions.YesNo, MessageIcon.Error);

            _interactionInvoker.Invoke(interaction);

            if (interaction.Response == MessageResponse.Yes)
                _urlOpenCommand.Execute("https://setup-info.example/terminal-server-info");
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
