/*
 * Contract for sending a request to a URL through the given proxy and returning the result.
 */
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IWebRequestSender
    {
        WebRequestResult SendRequest(string url, ProxyInfo proxy);
    }
}
