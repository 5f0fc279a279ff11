/*
 * Tests the two launch conditions against the registry, with the test class standing in for the
 * URL opener and the interaction invoker. Each test sets registry values, picks the canned answer
 * in _answer, runs CheckCondition and checks the returned exit reason, the shared status, the
 * shown interactions and the opened URLs. Dispose resets both values, so the next test, which
 * xUnit runs on a new instance, starts from a plain machine.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;
using Xunit;

namespace taldario.PDFCreator.Setup.Tests
{
    public class LaunchConditionTest : IUrlOpenCommand, IInteractionInvoker, IDisposable
    {
        private const string TerminalServerKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Terminal Server";
        private const string WindowsVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        private readonly SetupStatusProvider _setupStatusProvider = new SetupStatusProvider();
        private readonly List<string> _openedUrls = new List<string>();
        private readonly List<MessageInteraction> _interactions = new List<MessageInteraction>();
        /// <summary>
        /// The response every interaction gets; left unset it is Cancel, the enum's first value.
        /// </summary>
        private MessageResponse _answer;

        void IUrlOpenCommand.Execute(string url) => _openedUrls.Add(url);

        void IInteractionInvoker.Invoke(MessageInteraction interaction)
        {
            _interactions.Add(interaction);
            interaction.Response = _answer;
        }

        /// <summary>
        /// TSAppCompat 0 and EditionID Professional are values both checks read as false.
        /// </summary>
        public void Dispose()
        {
            Registry.SetValue(TerminalServerKey, "TSAppCompat", 0);
            Registry.SetValue(WindowsVersionKey, "EditionID", "Professional");
        }

        /// <summary>
        /// Each call builds a fresh condition reading the registry through RegistryWrap and sharing
        /// this instance's status, URL list and interaction list.
        /// </summary>
        private LaunchConditionBase TerminalServerCondition() =>
            new DoNotInstallOnTerminalServerLaunchCondition(new DefaultTranslationFactory(),
                new TerminalServerDetection(new RegistryWrap()), this, _setupStatusProvider, this);

        private LaunchConditionBase MultiSessionCondition() =>
            new DoNotInstallOnEnterpriseMultiSessionLaunchCondition(new DefaultTranslationFactory(),
                new TerminalServerDetection(new RegistryWrap()), this, _setupStatusProvider, this);

        /// <summary>
        /// Yes opens one info address and No none, but the setup stops with
        /// TerminalServerEditionIsRequired either way, after one Yes/No question.
        /// </summary>
        [Theory]
        [InlineData(MessageResponse.Yes, 1)]
        [InlineData(MessageResponse.No, 0)]
        public void TerminalServer_Interactive_AnswerDecidesOnInfoAndSetupStops(MessageResponse answer, int openedUrls)
        {
            Registry.SetValue(TerminalServerKey, "TSAppCompat", 1);
            _answer = answer;

            var result = TerminalServerCondition().CheckCondition(true);

            Assert.Equal(ExitReason.TerminalServerEditionIsRequired, result);
            Assert.Equal(ExitReason.TerminalServerEditionIsRequired, _setupStatusProvider.Status.ExitReason);
            Assert.Equal(MessageOptions.YesNo, Assert.Single(_interactions).Buttons);
            Assert.Equal(openedUrls, _openedUrls.Count);
        }

        /// <summary>
        /// Without interaction the check still fails but shows nothing.
        /// </summary>
        [Fact]
        public void TerminalServer_NotInteractive_AsksNothing()
        {
            Registry.SetValue(TerminalServerKey, "TSAppCompat", 1);

            Assert.Equal(ExitReason.TerminalServerEditionIsRequired, TerminalServerCondition().CheckCondition(false));
            Assert.Empty(_interactions);
        }

        /// <summary>
        /// With TSAppCompat 1 and EditionID ServerRdsh the terminal server check passes, leaving it
        /// to the multi-session check, which asks with More info/Cancel; answering MoreInfo opens
        /// one address.
        /// </summary>
        [Fact]
        public void MultiSession_TerminalServerConditionPasses_MultiSessionConditionStopsWithMoreInfo()
        {
            Registry.SetValue(TerminalServerKey, "TSAppCompat", 1);
            Registry.SetValue(WindowsVersionKey, "EditionID", "ServerRdsh");
            _answer = MessageResponse.MoreInfo;

            Assert.Equal(ExitReason.Success, TerminalServerCondition().CheckCondition(true));
            Assert.Equal(ExitReason.EditionNotValidForMultiSession, MultiSessionCondition().CheckCondition(true));
            Assert.Equal(ExitReason.EditionNotValidForMultiSession, _setupStatusProvider.Status.ExitReason);
            Assert.Equal(MessageOptions.MoreInfoCancel, Assert.Single(_interactions).Buttons);
            Assert.Single(_openedUrls);
        }

        /// <summary>
        /// Relies on the previous test's Dispose, or on absent values, both of which the checks
        /// read as false.
        /// </summary>
        [Fact]
        public void PlainMachine_BothConditionsPass_NothingAsked()
        {
            Assert.Equal(ExitReason.Success, TerminalServerCondition().CheckCondition(true));
            Assert.Equal(ExitReason.Success, MultiSessionCondition().CheckCondition(true));
            Assert.Equal(ExitReason.Success, _setupStatusProvider.Status.ExitReason);
            Assert.Empty(_interactions);
        }
    }
}
