/*
 * Reads two HKEY_LOCAL_MACHINE values through IRegistry: a non-zero TSAppCompat marks a terminal
 * server, and an EditionID of ServerRdsh marks multi-session Windows.
 */
using SystemInterface.Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class TerminalServerDetection : ITerminalServerDetection
    {
        private const string TerminalServerKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Terminal Server";
        private const string WindowsVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        private readonly IRegistry _registry;

        public TerminalServerDetection(IRegistry registry)
        {
            _registry = registry;
        }

        /// <summary>
        /// A missing key gives null, which fails the int pattern, and a missing value gives 0; both
        /// yield false.
        /// </summary>
        public bool IsTerminalServer()
        {
            // Remote desktop services set TSAppCompat to a non-zero DWORD.
            return _registry.GetValue(TerminalServerKey, "TSAppCompat", 0) is int tsAppCompat && tsAppCompat != 0;
        }

        public bool IsWindowsEnterpriseMultiSession()
        {
            // A missing value gives the empty default and a non-string one gives null by as, so
            // both yield false.
            return _registry.GetValue(WindowsVersionKey, "EditionID", "") as string == "ServerRdsh";
        }
    }
}
