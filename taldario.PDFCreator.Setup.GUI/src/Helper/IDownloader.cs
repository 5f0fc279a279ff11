using System;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IDownloader
    {
        /// <summary>
        /// Downloads url into fileName, reporting the percentage done to progress.
        /// </summary>
        Task DownloadFileAsync(string url, string fileName, CancellationToken cancellationToken, Action<int> progress);
    }
}
