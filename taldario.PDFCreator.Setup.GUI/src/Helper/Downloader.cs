/*
 * Downloads a file with WebClient, turning the cancellation token into WebClient.CancelAsync and
 * progress events into percentage callbacks.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class Downloader : IDownloader
    {
        /// <summary>
        /// Failures, a cancellation among them, surface as WebException.
        /// </summary>
        public async Task DownloadFileAsync(string url, string fileName, CancellationToken cancellationToken, Action<int> progress)
        {
            // The registration is disposed before the client, so a later cancellation no longer
            // reaches a disposed client.
            using (var webClient = new WebClient())
            using (cancellationToken.Register(webClient.CancelAsync))
            {
                webClient.DownloadProgressChanged += (sender, e) => progress(e.ProgressPercentage);
                await webClient.DownloadFileTaskAsync(new Uri(url), fileName);
            }
        }
    }
}
