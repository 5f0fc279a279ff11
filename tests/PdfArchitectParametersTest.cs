/*
 * Checks the values PdfArchitectParameters derives: a campaign doubles as key1, and without one
 * the campaign is default while key1 is inst_pdfcreator_new or inst_pdfcreator_existing by the
 * update flag; key2 is the id as passed.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class PdfArchitectParametersTest
    {
        [Fact]
        public void CampaignIsAlsoKey1_WithoutCampaignKey1TellsNewFromExistingInstall()
        {
            var withCampaign = PdfArchitectParameters.CreateFromCampaign("spring", "id");
            var newInstall = PdfArchitectParameters.CreateFromWithoutCampaign("id", false);
            var existingInstall = PdfArchitectParameters.CreateFromWithoutCampaign("id", true);

            Assert.Equal(new[] { "spring", "spring", "id" }, new[] { withCampaign.Campaign, withCampaign.Key1, withCampaign.Key2 });
            Assert.Equal(new[] { "default", "inst_pdfcreator_new", "id" }, new[] { newInstall.Campaign, newInstall.Key1, newInstall.Key2 });
            Assert.Equal("inst_pdfcreator_existing", existingInstall.Key1);
        }
    }
}
