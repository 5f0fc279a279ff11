/*
 * Overall setup outcomes. The zero default Unknown reads as aborted, and Failed's description
 * holds a {0} format slot.
 */
using System.ComponentModel;

namespace taldario.PDFCreator.Setup.GUI
{
    public enum SetupResult
    {
        [Description("Setup was aborted")]
        Unknown = 0,

        [Description("Setup failed\n{0}")]
        Failed = 1,

        [Description("Setup finished with problems")]
        SuccessWithProblems = 2,

        [Description("Setup was completed successfully")]
        Success = 3,
    }
}
