/*
 * Operations to find the installed application, download its installer, check the downloaded file
 * and start a background install. The install runs either from the temp path or after the
 * installer is copied into an install directory.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IPdfArchitectTool
    {
        bool LatestVersionIsInstalled();

        Task<string> Download(IReadOnlyDictionary<string, string> parameters);

        bool DownloadedFileIsValid(string fileName);

        void CopyAndInstallInBackground
        (string installDirectory, string tempInstallerFilePath);

        string CopyInstallerToInstallDir(string installDirectory, string tempInstallerFilePath);
        void InstallInBackground(string tempInstallerFilePath);
    }
}
