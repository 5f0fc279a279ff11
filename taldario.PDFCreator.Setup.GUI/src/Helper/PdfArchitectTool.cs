/*
 * Finds an installed major version 9 of the application named by PdfArchitectName through the HKLM
 * uninstall entries, downloads its installer to a fixed temp file, and starts that installer with
 * quiet switches. LatestVersionIsInstalled goes through DoGetInstallationPath and
 * TryFindInstallationPath. These match entries with UninstallDisplayNameIsCurrentPdfArchitect and
 * then look for one of two executables on disk. Download publishes the downloader's progress
 * through Progress, and it deletes the temp file again if a WebException occurs. The registry
 * helpers write name-value strings under a Links subkey of HKLM derived from MsiDisplayName.
 */
using NLog;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using SystemInterface.IO;
using SystemInterface.Microsoft.Win32;
using Environment = System.Environment;
using Path = System.IO.Path;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class PdfArchitectTool : IPdfArchitectTool
    {
        /// <summary>
        /// This name is also the folder created under the install directory by
        /// CopyInstallerToInstallDir and the prefix of MsiDisplayName.
        /// </summary>
        public const string PdfArchitectName = "PDF Architect";

        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;
        private readonly IProcessStarter _processStarter;
        private IDownloader _downloader;
        private IPath _path;
        private IFile _file;
        /// <summary>
        /// Holds the last value the downloader passed to its progress callback, and it is not reset
        /// when a new download starts.
        /// </summary>
        private int _progress;
        private Installer.PdfArchitectDownloadProperties _pdfArchitectDownloadProperties;
        private IRegistry _registry;

        /// <summary>
        /// The constructor sets this to PdfArchitectName, a space and MajorVersion. It serves both
        /// as the prefix matched against uninstall DisplayName values and as part of the Links
        /// registry subkey.
        /// </summary>
        private string MsiDisplayName { get; }
        private string ProgramExeName { get; }
        private string ProgramBusinessExeName { get; }
        private int MajorVersion { get; }

        public int Progress { get => _progress; set => _progress = value; }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public PdfArchitectTool(IRuntimeFileLocationProvider runtimeFileLocationProvider, IProcessStarter processStarter,
            IPath path, IFile file, IDownloader downloader,
            Installer.PdfArchitectDownloadProperties pdfArchitectDownloadProperties, IRegistry registry)
        {
            _registry = registry;
            _pdfArchitectDownloadProperties = pdfArchitectDownloadProperties;
            _file = file;
            _path = path;
            _downloader = downloader;
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
            _processStarter = processStarter;

            // Every name below is derived from this number, so changing it changes which uninstall
            // entries match and which Links key is written.
            MajorVersion = 9;
            ProgramExeName = "architect.exe";
            ProgramBusinessExeName = "architect-business.exe";
            MsiDisplayName = PdfArchitectName + " " + MajorVersion;
        }

        public bool LatestVersionIsInstalled()
        {
            // Returns true only when a matching uninstall entry has one of the two executables in
            // its InstallLocation. An IOException during the search counts as not installed.
            return DoGetInstallationPath() != null;
        }

        /// <summary>
        /// Only the size is checked: 100000 bytes fails and 100001 passes. A file that does not
        /// exist makes FileInfo.Length throw FileNotFoundException.
        /// </summary>
        public bool DownloadedFileIsValid(string fileName)
        {
            var fileInfo = new FileInfo(fileName);
            return fileInfo.Length > 100000;
        }

        /// <summary>
        /// Every download goes to this same name, so a later download replaces the earlier file.
        /// </summary>
        private string GetTempSetupFilename()
        {
            // Download fixed setup file name
            return _path.Combine(_path.GetTempPath(), "pdfArchitect.exe");
        }

        /// <summary>
        /// Builds the URL from the given parameters, writes the response to the fixed temp file,
        /// and resolves to that file's path. Only a WebException triggers removal of the partial
        /// file before it is rethrown; other exception types propagate without that cleanup.
        /// </summary>
        public async Task<string> Download(IReadOnlyDictionary<string, string> webtoolsParameters)
        {
            _logger.Info("Starting download");

            var tempSetupFullFilename = GetTempSetupFilename();

            // make sure the file does not exist before performing the download
            _file.Delete(tempSetupFullFilename);

            _logger.Info("Download filename is {0}", tempSetupFullFilename);

            try
            {
                // The token source is created here and not exposed, so nothing outside this method
                // can cancel the download.
                var cancelSource = new System.Threading.CancellationTokenSource();
                var url = _pdfArchitectDownloadProperties.BuildUrl(webtoolsParameters);

                // Each progress report from the downloader simply overwrites Progress, and readers
                // see the most recent value.
                await _downloader.DownloadFileAsync(url, tempSetupFullFilename, cancelSource.Token, progress => Progress = progress);


                _logger.Info("Download completed");
            }
            catch (System.Net.WebException ex)
            {
                _logger.Warn(ex, "Error while downloading file");
                TryDeleteTempFile(tempSetupFullFilename);
                // A bare throw keeps the original stack trace for the caller after the cleanup.
                throw;
            }

            return tempSetupFullFilename;
        }

        /// <summary>
        /// Starts the temp-folder installer with the same elevation as this process. No result is
        /// read here, and any exception, including a failed start, is swallowed, so the caller gets
        /// no signal that the install failed.
        /// </summary>
        public void InstallInBackground(string tempInstallerFilePath)
        {
            try
            {
                // The same argument string is built again in CopyAndInstallInBackground, so any
                // change to the switches has to be made in both places.
                var argumentString = "/quiet " +
                                     "/run_application=0 " +
                                     "/default_application=0 " +
                                     "/desktop_shortcut=1 " +
                                     "/enable_automatic_updates=yes " +
                                     "/win_explorer_integration";

                _logger.Info("Installing PDF Architect: " + tempInstallerFilePath + " " + argumentString);

                _processStarter.StartWithSameElevation(new ProcessStartInfo(tempInstallerFilePath, argumentString));
            }
            catch
            { }
        }

        /// <summary>
        /// The installer is copied into the install directory first, and the copy is then started.
        /// If the copy throws, the empty catch also absorbs it, so nothing is started and nothing
        /// is reported.
        /// </summary>
        public void CopyAndInstallInBackground(string installDirectory, string tempInstallerFilePath)
        {
            try
            {
                var argumentString = "/quiet " +
                                     "/run_application=0 " +
                                     "/default_application=0 " +
                                     "/desktop_shortcut=1 " +
                                     "/enable_automatic_updates=yes " +
                                     "/win_explorer_integration";

                var installerInInstallDir = CopyInstallerToInstallDir(installDirectory, tempInstallerFilePath);

                _logger.Info("Installing PDF Architect: " + installerInInstallDir + " " + argumentString);
                _processStarter.StartWithSameElevation(new ProcessStartInfo(installerInInstallDir, argumentString));
            }
            catch
            { }
        }

        /// <summary>
        /// Creates a subfolder named by PdfArchitectName under installDirectory, or reuses it if
        /// present, and copies the installer there as architect-setup.exe, overwriting any earlier
        /// copy. It calls System.IO directly instead of the injected _file and _path. Unlike the
        /// background methods, it lets exceptions reach the caller.
        /// </summary>
        public string CopyInstallerToInstallDir(string installDirectory, string tempInstallerFilePath)
        {
            var setupDir = PathSafe.Combine(installDirectory, PdfArchitectName);
            Directory.CreateDirectory(setupDir);
            var installerInInstallDir = PathSafe.Combine(setupDir, "architect-setup.exe");
            _logger.Info("Copying PDF Architect installer to " + installerInInstallDir);
            File.Copy(tempInstallerFilePath, installerInInstallDir, true);

            return installerInInstallDir;
        }

        /// <summary>
        /// Writes a string value under HKEY_LOCAL_MACHINE plus subKey, and Registry.SetValue
        /// creates the key if it is absent. Null, empty or whitespace values are skipped, so no
        /// blank entries are written.
        /// </summary>
        private void SetRegValue(string subKey, string name, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\" + subKey, name, value);
        }

        /// <summary>
        /// CreateSubKey opens the key if it already exists. Any failure, such as missing rights, is
        /// ignored.
        /// </summary>
        private void EnsureKeyExists(Microsoft.Win32.RegistryKey baseKey, string subkey)
        {
            try
            {
                baseKey.CreateSubKey(subkey);
            }
            catch
            { }
        }

        /// <summary>
        /// Joins the non-blank parts with '&amp;' in the fixed order cmp, key1, key2, then the
        /// extra string unchanged. Example: campaign "a", blank key1, key2 "b" and extra "x=1" give
        /// "cmp=a&amp;key2=b&amp;x=1". If every part is blank, the result is an empty string.
        /// </summary>
        private string GetParamsString(string campaign, string key1, string key2, string pdfArchitectAdditionalRegParams)
        {
            var paramStrings = new List<string>();

            if (!string.IsNullOrWhiteSpace(campaign))
                paramStrings.Add("cmp=" + campaign);

            if (!string.IsNullOrWhiteSpace(key1))
                paramStrings.Add("key1=" + key1);

            if (!string.IsNullOrWhiteSpace(key2))
                paramStrings.Add("key2=" + key2);

            if (!string.IsNullOrWhiteSpace(pdfArchitectAdditionalRegParams))
                paramStrings.Add(pdfArchitectAdditionalRegParams);

            return string.Join("&", paramStrings);
        }

        /// <summary>
        /// Relative to HKLM, since SetRegValue prefixes HKEY_LOCAL_MACHINE.
        /// </summary>
        private string GetSubKey()
        {
            return @"SOFTWARE\" + MsiDisplayName + @"\Links";
        }

        /// <summary>
        /// Splits a string of the form "n1=v1&amp;n2=v2" into pairs and writes each pair under the
        /// Links subkey, and empty segments between '&amp;' are dropped.
        /// </summary>
        private void SetPDFArchitectAdditionalRegParams(string pdfArchitectAdditionalRegParams)
        {
            var subKey = GetSubKey();

            foreach (var additionalParam in pdfArchitectAdditionalRegParams.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var keyValue = additionalParam.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                // Only the first two parts of a pair are used, so "a=b=c" writes a=b. A segment
                // such as "a" or "a=" yields one part, and indexing keyValue[1] then throws
                // IndexOutOfRangeException. A null argument throws before the loop.
                SetRegValue(subKey, keyValue[0], keyValue[1]);
            }
        }

        /// <summary>
        /// Returns the full path of the executable found, or null when no entry matches or an
        /// IOException occurs.
        /// </summary>
        private string DoGetInstallationPath()
        {
            try
            {
                // The order decides the result when both files exist: the standard executable is
                // returned before the business one.
                var applicationExeNames = new List<string> { ProgramExeName, ProgramBusinessExeName };
                var installPath = TryFindInstallationPath(MsiDisplayName, applicationExeNames);

                if (installPath != null)
                    return installPath;
            }
            catch (IOException)
            { }

            return null;
        }

        /// <summary>
        /// Walks the subkeys of the HKLM Uninstall key. The first entry that matches and has an
        /// InstallLocation decides the result: it returns the first listed executable present in
        /// that folder, or null, and later entries are not examined. A matching entry without
        /// InstallLocation is skipped.
        /// </summary>
        private string TryFindInstallationPath(string msiDisplayName, List<string> applicationExeNames)
        {
            string uninstallRegKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";


            // RegistryView.Default follows the bitness of the running process, so a 32-bit process
            // sees the redirected view.
            using (var rk = _registry.LocalMachine.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Default).OpenSubKey(uninstallRegKeyName))
            {
                foreach (string skName in rk.GetSubKeyNames())
                {
                    // An exception from a single entry is swallowed, and the scan continues with
                    // the next subkey name.
                    try
                    {
                        using (var sk = rk.OpenSubKey(skName))
                        {
                            // Entries without DisplayName are skipped. A missing Publisher becomes
                            // an empty string, and the publisher test then fails.
                            var displayName = sk?.GetValue("DisplayName")?.ToString();
                            if (displayName == null)
                                continue;

                            var publisher = sk.GetValue("Publisher")?.ToString() ?? "";
                            if (UninstallDisplayNameIsCurrentPdfArchitect(displayName, publisher) && sk.GetValue("InstallLocation") != null)
                            {
                                string basePath = sk.GetValue("InstallLocation").ToString();
                                foreach (var exeName in applicationExeNames)
                                {
                                    var exePath = _path.Combine(basePath, exeName);
                                    if (_file.Exists(exePath))
                                        return exePath;
                                }
                                // A matching entry that has neither executable ends the whole
                                // search with null instead of trying later entries.
                                return null;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches when DisplayName starts with MsiDisplayName ignoring case, does not contain
        /// "Enterprise" (a case-sensitive test), and Publisher contains one of two fixed names.
        /// Because this is a prefix test, a name where more digits follow the 9 also matches.
        /// </summary>
        private bool UninstallDisplayNameIsCurrentPdfArchitect(string displayName, string publisher)
        {
            return displayName.StartsWith(MsiDisplayName, StringComparison.OrdinalIgnoreCase) &&
                   !displayName.Contains("Enterprise") &&
                   (publisher.Contains("taldario") || publisher.Contains("Telranix"));
        }

        /// <summary>
        /// Best effort: a failed delete is only logged, so the original WebException still reaches
        /// the caller of Download.
        /// </summary>
        private void TryDeleteTempFile(string path)
        {
            try
            {
                _logger.Warn("Deleting temporary file {0}", path);
                _file.Delete(path);
            }
            catch
            {
                _logger.Warn("Could not delete temporary file {0}", path);
            }
        }
    }
}
