/*
 * Inert IPdfArchitectTool implementation. It reports the latest version as not installed and
 * accepts every file as valid. Download and CopyInstallerToInstallDir return empty strings without
 * touching the network or disk, and both install methods do nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePdfArchitectTool : IPdfArchitectTool
    {
        public bool LatestVersionIsInstalled()
        {
            return false;
        }

        public bool DownloadedFileIsValid(string fileName)
        {
            return true;
        }

        public void CopyAndInstallInBackground(string installDirectory, string tempInstallerFilePath)
        {
        }

        public string CopyInstallerToInstallDir(string installDirectory, string tempInstallerFilePath)
        {
            return "";
        }

        /// <summary>
        /// This property has no setter and no initializer, so it always reads 0.
        /// </summary>
        public int MajorVersion { get; }

        public async Task<string> Download(IReadOnlyDictionary<string, string> parameters)
        {
            return "";
        }

        public void InstallInBackground(string tempInstallerFilePath)
        {
        }
    }
}
