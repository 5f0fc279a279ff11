/*
 * Describes each wizard page as a member whose attributes carry its label, page type, visibility,
 * progress-bar state, button visibility and navigation targets. The named arguments on
 * OfflineActivationStep show that ButtonVisibility takes back, close and forward in that order.
 * BackButtonForPage and ForwardButtonForPage name the step reached by each button, and null means
 * the step sets no target. TestWorkflow lists the scenario IDs tied to a page. The numbers are not
 * consecutive and do not follow the declaration order, so neither one should be taken as the page
 * order.
 */
using taldario.Obsidian;
using taldario.Obsidian.Enum;
using taldario.PDFCreator.Setup.GUI.Workflow.Pages;
using taldario.PDFCreator.Setup.GUI.Workflow.Pages.Progress;
using System;
using System.ComponentModel;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public enum WorkflowStep
    {
        /// <summary>
        /// This is the zero default: it has no page type, is not visible, shows no progress bar or
        /// buttons, and sets no navigation targets.
        /// </summary>
        [Description("Unknown")]
        [DataContext(null)]
        [Visibility(false)]
        [ProgressBarVisibility(ProgressState.None)]
        [ButtonVisibility(false, false, false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        Unknown = 0,

        /// <summary>
        /// Only the forward button shows, and it leads to CheckMsiStep. This step lists three test
        /// scenario IDs.
        /// </summary>
        [Description("Welcome")]
        [DataContext(typeof(StartPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Normal)]
        [ButtonVisibility(false, false, true)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(CheckMsiStep)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.StartSetup, Resources.AppTestScenarioIds.LicenseSetup, Resources.AppTestScenarioIds.AcceptLicense })]
        StartStep = 1,

        /// <summary>
        /// Back leads to StartStep and forward to TrialExpiredStep. This step has no TestWorkflow
        /// attribute.
        /// </summary>
        [Description("Activation")]
        [DataContext(typeof(OfflineActivationPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Normal)]
        [ButtonVisibility(visibilityBackButton: true, visibilityCloseButton: false, visibilityForwardButton: true)]
        [BackButtonForPage(StartStep)]
        [ForwardButtonForPage(TrialExpiredStep)]
        OfflineActivationStep = 2,

        /// <summary>
        /// The forward target is PageForward.Custom rather than a WorkflowStep, so no fixed next
        /// step is set here. The back button is visible but has no target.
        /// </summary>
        [Description("Service config")]
        [DataContext(typeof(ServiceConfigPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Normal)]
        [ButtonVisibility(true, false, true)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(PageForward.Custom)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.ServiceConfig, Resources.AppTestScenarioIds.NoService })]
        ServiceConfigStep = 3,

        /// <summary>
        /// Only the back button shows, and it returns to CheckMsiStep.
        /// </summary>
        [Description("Architect second chance")]
        [DataContext(typeof(ArchitectSecondChancePage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Normal)]
        [ButtonVisibility(true, false, false)]
        [BackButtonForPage(CheckMsiStep)]
        [ForwardButtonForPage(null)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.ArchitectSecondChance })]
        ArchitectSecondChanceStep = 5,

        /// <summary>
        /// No buttons, no targets and no test scenarios are set, so this step has no
        /// attribute-driven way forward.
        /// </summary>
        [Description("Trial expired")]
        [DataContext(typeof(TrialExpiredPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Normal)]
        [ButtonVisibility(visibilityBackButton: false, visibilityCloseButton: false, visibilityForwardButton: false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        TrialExpiredStep = 22,

        /// <summary>
        /// Progress is indeterminate and no buttons show. StartStep forwards here, and
        /// ArchitectSecondChanceStep points back here.
        /// </summary>
        [Description("Check MSI")]
        [DataContext(typeof(MsiCheckPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Indeterminate)]
        [ButtonVisibility(visibilityBackButton: false, visibilityCloseButton: false, visibilityForwardButton: false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.CheckingMsi })]
        CheckMsiStep = 10,

        /// <summary>
        /// Like CheckMsiStep, this step shows indeterminate progress with every button hidden.
        /// </summary>
        [Description("Progress")]
        [DataContext(typeof(ProgressPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.Indeterminate)]
        [ButtonVisibility(false, false, false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.ProgressInstall })]
        ProgressStep = 50,

        /// <summary>
        /// Only the close button shows, and the progress bar is off.
        /// </summary>
        [Description("Error")]
        [DataContext(typeof(ErrorPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.None)]
        [ButtonVisibility(false, true, false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.ErrorPage })]
        ErrorStep = 75,

        /// <summary>
        /// Shares the button and progress settings of ErrorStep but uses its own page type and
        /// scenario.
        /// </summary>
        [Description("Finished")]
        [DataContext(typeof(FinalPage))]
        [Visibility(true)]
        [ProgressBarVisibility(ProgressState.None)]
        [ButtonVisibility(false, true, false)]
        [BackButtonForPage(null)]
        [ForwardButtonForPage(null)]
        [TestWorkflow(new[] { Resources.AppTestScenarioIds.FinalPage })]
        FinalStep = 100
    }
}
