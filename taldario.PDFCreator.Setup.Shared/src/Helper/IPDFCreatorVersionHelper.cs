/*
 * Declares a contract for getting the application version and formatting it three different ways.
 */
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorVersionHelper
    {
        Version GetApplicationVersion();
        string FormatWithTwoDigits();
        string FormatWithThreeDigits();
        string FormatWithBuildNumber();
    }
}
