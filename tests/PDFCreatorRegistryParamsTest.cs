/*
 * Checks on a cleared PDFCreator registry branch that WriteUuid stores the id under key2 with a
 * pdfc_ prefix and that WriteTrafficSource keeps the first key1 it wrote.
 */
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;
using taldario.PDFCreator.Setup.Shared.Helper;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class PDFCreatorRegistryParamsTest
    {
        private const string ParametersKey = @"HKEY_LOCAL_MACHINE\Software\taldario\PDFCreator\Parameters";

        [Fact]
        public void IdGetsPrefix_FirstTrafficSourceStays()
        {
            // false lets the delete pass when the branch does not exist yet.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\taldario\PDFCreator", false);
            var registryParams = new PDFCreatorRegistryParams(new EditionProperties(), new RegistryWrap());

            registryParams.WriteUuid("abc");
            registryParams.WriteTrafficSource("first");
            registryParams.WriteTrafficSource("second");

            Assert.Equal("pdfc_abc", Registry.GetValue(ParametersKey, "key2", null));
            Assert.Equal("first", Registry.GetValue(ParametersKey, "key1", null));
        }
    }
}
