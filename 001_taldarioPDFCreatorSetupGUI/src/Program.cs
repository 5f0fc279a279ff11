using SystemInterface.Microsoft.Win32;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var logger = NLogLogger.CreateLogger();
            logger.Log("Starting taldario PDFCreator Setup");

            var registry = new RegistryWrap();
            var setupStatusProvider = new SetupStatusProvider();
            var translationFactory = new DefaultTranslationFactory();
            var terminalServerDetection = new TerminalServerDetection(registry);
            var urlOpenCommand = new UrlOpenCommand();
            var interactionInvoker = new ConsoleInteractionInvoker();

            var launchConditions = new LaunchConditionBase[]
            {
                new DoNotInstallOnTerminalServerLaunchCondition(translationFactory, terminalServerDetection, urlOpenCommand, setupStatusProvider, interactionInvoker),
                new DoNotInstallOnEnterpriseMultiSessionLaunchCondition(translationFactory, terminalServerDetection, urlOpenCommand, setupStatusProvider, interactionInvoker)
            };

            foreach (var launchCondition in launchConditions)
            {
                var result = launchCondition.CheckCondition(true);
                if (result != ExitReason.Success)
                {
                    logger.Log("Setup stops: " + result);
                    return (int)result;
                }
            }

            return (int)setupStatusProvider.Status.ExitReason;
        }
    }
}
