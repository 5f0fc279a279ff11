/*
 * Exit results of the setup, each paired with a user-facing message through a Description
 * attribute. Codes 1 to 7 come from version, architecture and environment checks and carry no
 * other attribute. The codes from 100 upward mark license, access, service, MSI and printer
 * failures, and each of them also carries CustomPostBack. Success is the zero default, so an unset
 * value reads as success.
 */
using taldario.PDFCreator.UsageStatistics.Enum;
using System.ComponentModel;

namespace taldario.PDFCreator.Setup.GUI
{
    public enum ExitReason
    {
        [Description("Success")]
        Success = 0,

        [Description("Installation failed: Higher or same version installed")]
        SameOrHigherVersionInstalled = 1,

        [Description("Installation failed: Machines running remote desktop services require PDFCreator Terminal Server")]
        TerminalServerEditionIsRequired = 2,

        [Description("Installation failed: Software not compatible with PDFCreator installed")]
        InCompatibleProgramInstalled = 3,

        [Description("Installation failed: A higher version of this product is already installed")]
        HigherVersionInstalled = 4,

        [Description("Installation failed: No access rights to uninstall old versions of PDFCreator")]
        MsiUninstallFailed = 5,

        [Description("Installation failed: This version of the setup does not support the operating system architecture of your machine. Please download a newer setup")]
        UnsupportedArchitecture = 6,

        [Description("Installation failed: This edition is not made for multi-session environments")]
        EditionNotValidForMultiSession = 7,

        #region Exit codes that should not postback

        /// <summary>
        /// In this block every member carries CustomPostBack, and the codes are spaced in hundreds
        /// by kind of failure: 100s for license, path and service logon, 200 for MSI and 300 for
        /// the printer.
        /// </summary>
        [CustomPostBack]
        [Description("Installation failed: License check failed")]
        LicenseCheckFailed = 100,

        [CustomPostBack]
        [Description("Installation failed: No access to installation path")]
        NoAccessToInstallPath = 101,

        [CustomPostBack]
        [Description("Installation failed: Invalid Windows user login for service")]
        InvalidServiceLogon = 102,

        [CustomPostBack]
        [Description("Installation failed: An error occured during installation")]
        GenericMsiError = 200,

        [CustomPostBack]
        [Description("Installation failed: PDFCreator printer is missing or defect")]
        PrinterError = 300,

        #endregion Exit codes that should not postback

        /// <summary>
        /// This member sits outside the region above but carries the same CustomPostBack marker as
        /// the members inside it.
        /// </summary>
        [CustomPostBack]
        [Description("Installation failed: Unknown error")]
        Unknown = 99999
    }
}
