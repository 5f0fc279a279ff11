/*
 * Declares a contract that turns install-check and runtime properties, a campaign, an exit status
 * and reason, and the setup's duration into one install-check result.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System;

namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IInstallCheck
    {
        InstallCheckResult RunInstallCheck(InstallCheckProperties installCheckProperties, SetupRuntimeProperties setupRuntimeProperties, string campaign, InstallCheck.ExitStatus exitStatus, InstallCheck.ExitReason exitReason, TimeSpan setupDuration);
    }
}
