/*
 * Holds an immutable campaign and two key strings, built only through the two factory methods
 * because the constructor is private.
 */
namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class PdfArchitectParameters
    {
        private PdfArchitectParameters(string campaign, string key1, string key2)
        {
            Campaign = campaign;
            Key1 = key1;
            Key2 = key2;
        }

        public string Campaign { get; }
        public string Key1 { get; }
        public string Key2 { get; }

        public static PdfArchitectParameters CreateFromCampaign(string campaign, string key2)
        {
            // Key1 repeats the campaign value.
            return new PdfArchitectParameters(campaign, campaign, key2);
        }

        public static PdfArchitectParameters CreateFromWithoutCampaign(string key2, bool isUpdate)
        {
            // Without a campaign, Key1 depends on whether an update is running, and Campaign is
            // set to "default".
            var key1 = isUpdate ? "inst_pdfcreator_existing" : "inst_pdfcreator_new";

            return new PdfArchitectParameters("default", key1, key2);
        }
    }
}
