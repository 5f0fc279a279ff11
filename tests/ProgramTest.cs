/*
 * Runs Program.Main end to end on a fresh registry against a one-shot HTTP server on a loopback
 * port. The server answers the first request with 100001 zero bytes, just enough for the size
 * check, and hands back the request line, so the test can check that the campaign, traffic source
 * and installation id sent match those written to the registry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using taldario.PDFCreator.Setup.GUI;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class ProgramTest
    {
        private const string ParametersKey = @"HKEY_LOCAL_MACHINE\Software\taldario\PDFCreator\Parameters";

        public ProgramTest()
        {
            // A fresh machine: no PDFCreator settings, no installed PDF Architect.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\taldario\PDFCreator", false);
            // Deleting and recreating the uninstall key leaves no PDF Architect installed, so Main
            // downloads it.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", false);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").Dispose();
        }

        [Fact]
        public async Task Main_DownloadsPdfArchitectWithParameters_CopiesIt_WritesRegistry_ExitsWithSuccess()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint to build the
            // address.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Started before Main runs and awaited only at the end, so the server is waiting for
            // the download request.
            var requestLine = ServeOnce(listener, 100001);
            var installDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/architect.exe";

            var exitCode = await Program.Main(new[] { "/Dir=" + installDirectory, "/ArchitectUrl=" + url });

            listener.Stop();
            Assert.Equal((int)ExitReason.Success, exitCode);
            Assert.True(File.Exists(Path.Combine(installDirectory, "PDF Architect", "architect-setup.exe")));
            var installationId = (string)Registry.GetValue(ParametersKey, "key2", null);
            Assert.StartsWith("pdfc_", installationId);
            Assert.Equal("default", Registry.GetValue(ParametersKey, "cmp", null));
            Assert.Equal("inst_pdfcreator_new", Registry.GetValue(ParametersKey, "key1", null));
            // Substring(5) drops the pdfc_ prefix: the registry holds it, the query carries the
            // bare id.
            Assert.StartsWith("GET /architect.exe?cmp=default&key1=inst_pdfcreator_new&key2=" + installationId.Substring(5) + " ", await requestLine);
        }

        private static async Task<string> ServeOnce(TcpListener listener, int size)
        {
            using (var client = await listener.AcceptTcpClientAsync())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream);
                var requestLine = await reader.ReadLineAsync();
                // Skips headers up to the empty line ending them; a GET sends no body.
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
                {
                }

                // The exact Content-Length and Connection: close let WebClient end the download
                // without waiting for more data.
                var header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + size + "\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(header, 0, header.Length);
                await stream.WriteAsync(new byte[size], 0, size);
                return requestLine;
            }
        }
    }
}
