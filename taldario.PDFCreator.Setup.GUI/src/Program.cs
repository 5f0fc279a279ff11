/*
 * Runs the setup from the console: it reads its settings from the arguments, runs the terminal
 * server and multi-session launch conditions in order, and exits with the first reason other than
 * Success. Otherwise it notes whether PDFCreator settings exist, writes campaign, traffic source
 * and installation id to the registry, and, unless the latest PDF Architect is installed,
 * downloads it with those values as query parameters, checks its size and copies it into the
 * install directory to install in the background. A failed download is only logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using SystemInterface.IO;
using SystemInterface.Microsoft.Win32;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class Program
    {
        /// <summary>
        /// Settings: /Dir=&lt;install directory&gt; and /ArchitectUrl=&lt;PDF Architect download address&gt;.
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            var logger = NLogLogger.CreateLogger();
            logger.Log("Starting taldario PDFCreator Setup");

            // Example: /dir=C:\PDF gives C:\PDF, as the prefix match ignores case; without the
            // setting, Program Files\taldario\PDFCreator is used.
            var installDirectory = GetSetting(args, "Dir")
                                   ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "taldario", "PDFCreator");
            var pdfArchitectDownloadUrl = GetSetting(args, "ArchitectUrl") ?? URLs.PdfArchitectDownloadUrl;

            var registry = new RegistryWrap();
            var setupStatusProvider = new SetupStatusProvider();
            var translationFactory = new DefaultTranslationFactory();
            var terminalServerDetection = new TerminalServerDetection(registry);
            var urlOpenCommand = new UrlOpenCommand();
            var interactionInvoker = new ConsoleInteractionInvoker();

            // Order matters: with TSAppCompat 1 and EditionID ServerRdsh the first check passes
            // and only the second stops the setup.
            var launchConditions = new LaunchConditionBase[]
            {
                new DoNotInstallOnTerminalServerLaunchCondition(translationFactory, terminalServerDetection, urlOpenCommand, setupStatusProvider, interactionInvoker),
                new DoNotInstallOnEnterpriseMultiSessionLaunchCondition(translationFactory, terminalServerDetection, urlOpenCommand, setupStatusProvider, interactionInvoker)
            };

            foreach (var launchCondition in launchConditions)
            {
                // Always interactive, so a failing condition asks on the console before the setup
                // stops.
                var result = launchCondition.CheckCondition(true);
                if (result != ExitReason.Success)
                {
                    logger.Log("Setup stops: " + result);
                    return (int)result;
                }
            }

            var editionProperties = new EditionProperties();
            bool isUpdate;
            // OpenSubKey gives null for a missing key, which using accepts; an existing key marks
            // an update and makes the traffic source inst_pdfcreator_existing instead of
            // inst_pdfcreator_new.
            using (var settingsKey = registry.LocalMachine.OpenSubKey(editionProperties.RegistrySettingsPath))
                isUpdate = settingsKey != null;

            // A fresh id each run; the registry stores it as key2 with a pdfc_ prefix, while the
            // download address carries it bare.
            var installationId = Guid.NewGuid().ToString();
            var parameters = PdfArchitectParameters.CreateFromWithoutCampaign(installationId, isUpdate);
            var registryParams = new PDFCreatorRegistryParams(editionProperties, registry);
            registryParams.WriteCampaign(parameters.Campaign);
            registryParams.WriteTrafficSource(parameters.Key1);
            registryParams.WriteUuid(installationId);

            var pdfArchitectTool = new PdfArchitectTool(null, new ProcessStarter(), new PathWrap(), new FileWrap(),
                new Downloader(), new PdfArchitectDownloadProperties(pdfArchitectDownloadUrl), registry);

            if (!pdfArchitectTool.LatestVersionIsInstalled())
            {
                var downloadParameters = new Dictionary<string, string>
                {
                    [PDFCreatorRegistryParams.CampaignParameterName] = parameters.Campaign,
                    [PDFCreatorRegistryParams.TrafficSourceParameterName] = parameters.Key1,
                    [PDFCreatorRegistryParams.UuidParameterName] = parameters.Key2
                };

                // Only WebException is caught; Downloader reports any failure, a cancellation too,
                // as one, and the setup then still exits with the status value.
                try
                {
                    var file = await pdfArchitectTool.Download(downloadParameters);
                    if (pdfArchitectTool.DownloadedFileIsValid(file))
                        pdfArchitectTool.CopyAndInstallInBackground(installDirectory, file);
                }
                catch (WebException ex)
                {
                    logger.Log("PDF Architect could not be downloaded: " + ex.Message);
                }
            }

            // Here every condition passed, so this is what the shared status holds, Success on a
            // plain machine.
            return (int)setupStatusProvider.Status.ExitReason;
        }

        private static string GetSetting(string[] args, string name)
        {
            // Example: name Dir gives prefix /Dir=; the first argument starting with it wins and
            // the text after = is returned, or null if none matches.
            var prefix = "/" + name + "=";
            return args.FirstOrDefault(arg => arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))?.Substring(prefix.Length);
        }
    }
}
