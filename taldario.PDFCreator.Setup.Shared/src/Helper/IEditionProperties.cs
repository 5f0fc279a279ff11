namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IEditionProperties
    {
        /// <summary>
        /// Registry path of the edition's settings below HKEY_LOCAL_MACHINE.
        /// </summary>
        string RegistrySettingsPath { get; }
    }
}
