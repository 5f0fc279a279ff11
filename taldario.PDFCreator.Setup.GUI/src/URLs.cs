/*
 * Holds the web addresses the setup GUI uses, as compile-time string constants in one static class
 * with no behaviour.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Because these are const, their values are copied into every assembly that reads them at
    /// build time, so changing one means rebuilding those assemblies too.
    /// </summary>
    public static class URLs
    {
        public const string Forums = "https://links.vendor.example/forums";
        public const string KnowledgeBaseUrl = "https://links.vendor.example/knowledgebase";
        /// <summary>
        /// The @ prefix on some entries changes nothing here, since none of these strings contain
        /// escape sequences.
        /// </summary>
        public const string LicenseAgreementUrl = @"https://links.vendor.example/license-agreement";
        public const string OfflineActivationUrl = "https://links.vendor.example/pdfcreator/offline-activation";
        public const string TaldarioWebsiteUrl = @"https://www.vendor.example";
        public const string BusinessHintUrl = @"https://links.vendor.example/pdfcreator/setup/premium-hint";
        public const string PrioritySupport = "https://links.vendor.example/priority-support";
        public const string PrivacyPolicyUrl = "https://links.vendor.example/privacy-policy";
        public const string ShopUrl = @"https://links.vendor.example/pdfcreator/setup/shop";
        /// <summary>
        /// Paired with the staging entry below; the two differ only in the banners path segment and
        /// share the version suffix.
        /// </summary>
        public const string BannersListUrl = "https://links.vendor.example/pdfcreator/banners/v1";
        public const string BannersListStagingUrl = "https://links.vendor.example/pdfcreator/banners-staging/v1";
        public const string UsageStatisticsEndpointUrl = "https://stats.vendor.example/event/api/v1/single/";
        public const string PDFCreatorOnline = "https://links.vendor.example/pdfcreator/setup/pdfcreator-online";
        public const string TerminalServerInfoUrl = @"https://links.vendor.example/pdfcreator/setup/terminal-server-info";
        public const string PdfArchitectDownloadUrl = "https://links.vendor.example/pdfcreator/setup/pdf-architect-download";
    }
}
