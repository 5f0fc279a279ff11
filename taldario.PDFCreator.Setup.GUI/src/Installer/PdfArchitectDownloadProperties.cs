/*
 * Builds the PDF Architect download address by appending the parameters as an escaped query string
 * to the base address.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PdfArchitectDownloadProperties
    {
        private readonly string _downloadUrl;

        public PdfArchitectDownloadProperties(string downloadUrl)
        {
            _downloadUrl = downloadUrl;
        }

        public string BuildUrl(IReadOnlyDictionary<string, string> parameters)
        {
            // Example: {cmp: default, key1: a b} gives base?cmp=default&key1=a%20b; an empty
            // dictionary leaves a bare trailing question mark.
            var query = parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value));
            return _downloadUrl + "?" + string.Join("&", query);
        }
    }
}
