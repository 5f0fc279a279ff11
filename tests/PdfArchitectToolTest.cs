/*
 * Tests PdfArchitectTool on the registry and a fresh temp folder, with the test class itself as
 * process starter and downloader. The constructor clears and recreates the uninstall key, so each
 * test starts with no installed entries; the fake starter only records start info, and the fake
 * download writes a partial file and then fails with WebException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using SystemInterface.IO;
using SystemInterface.Microsoft.Win32;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class PdfArchitectToolTest : IProcessStarter, IDownloader
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private readonly List<ProcessStartInfo> _startedProcesses = new List<ProcessStartInfo>();
        /// <summary>
        /// A folder per test instance, used as the install location of the fake uninstall entries.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly PdfArchitectTool _pdfArchitectTool;

        public PdfArchitectToolTest()
        {
            Directory.CreateDirectory(_directory);
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            Registry.LocalMachine.CreateSubKey(UninstallKey).Dispose();
            _pdfArchitectTool = new PdfArchitectTool(null, this, new PathWrap(), new FileWrap(), this,
                new PdfArchitectDownloadProperties("http://127.0.0.1/architect.exe"), new RegistryWrap());
        }

        Process IProcessStarter.StartWithSameElevation(ProcessStartInfo startInfo)
        {
            _startedProcesses.Add(startInfo);
            // No process is run, so there is none to return.
            return null;
        }

        Task IDownloader.DownloadFileAsync(string url, string fileName, CancellationToken cancellationToken, Action<int> progress)
        {
            // Writes to whatever name the tool chose before failing, so the download test can
            // check that the partial file is gone.
            File.WriteAllText(fileName, "part of a download");
            throw new WebException("Connection lost");
        }

        private void AddUninstallEntry(string name, string displayName, string publisher)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + "\\" + name))
            {
                key.SetValue("DisplayName", displayName);
                key.SetValue("Publisher", publisher);
                // Points each entry at _directory, where the first test puts architect.exe.
                key.SetValue("InstallLocation", _directory);
            }
        }

        /// <summary>
        /// With architect.exe present throughout, the Enterprise entry and the foreign publisher's
        /// entry alone give false; only the entry named PDF Architect 9 from taldario gives true.
        /// </summary>
        [Fact]
        public void LatestVersionIsInstalled_OnlyForCurrentTaldarioEntry()
        {
            File.WriteAllText(Path.Combine(_directory, "architect.exe"), "");
            AddUninstallEntry("Enterprise", "PDF Architect 9 Enterprise", "taldario");
            AddUninstallEntry("Foreign", "PDF Architect 9", "Another Publisher");

            Assert.False(_pdfArchitectTool.LatestVersionIsInstalled());

            AddUninstallEntry("Current", "PDF Architect 9", "taldario");

            Assert.True(_pdfArchitectTool.LatestVersionIsInstalled());
        }

        [Fact]
        public async Task Download_FailsWithWebException_TemporaryFileIsGone()
        {
            // The empty dictionary still yields an address: the base with a trailing question
            // mark.
            await Assert.ThrowsAsync<WebException>(() => _pdfArchitectTool.Download(new Dictionary<string, string>()));

            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "pdfArchitect.exe")));
        }

        /// <summary>
        /// The boundary: exactly 100000 bytes fails, 100001 passes.
        /// </summary>
        [Fact]
        public void DownloadedFileIsValid_OnlyAboveOneHundredThousandBytes()
        {
            var file = Path.Combine(_directory, "architect-setup.exe");

            File.WriteAllBytes(file, new byte[100000]);
            Assert.False(_pdfArchitectTool.DownloadedFileIsValid(file));

            File.WriteAllBytes(file, new byte[100001]);
            Assert.True(_pdfArchitectTool.DownloadedFileIsValid(file));
        }

        /// <summary>
        /// The file name reaches the starter unchanged, with fixed arguments for a quiet install.
        /// </summary>
        [Fact]
        public void InstallInBackground_StartsFileWithSilentArguments()
        {
            _pdfArchitectTool.InstallInBackground("architect-setup.exe");

            var startInfo = Assert.Single(_startedProcesses);
            Assert.Equal("architect-setup.exe", startInfo.FileName);
            Assert.Equal("/quiet /run_application=0 /default_application=0 /desktop_shortcut=1 /enable_automatic_updates=yes /win_explorer_integration",
                startInfo.Arguments);
        }
    }
}
