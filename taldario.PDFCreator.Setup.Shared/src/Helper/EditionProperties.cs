/*
 * Gives the PDFCreator settings path; its presence marks an update.
 */
namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class EditionProperties : IEditionProperties
    {
        public string RegistrySettingsPath => @"Software\taldario\PDFCreator";
    }
}
