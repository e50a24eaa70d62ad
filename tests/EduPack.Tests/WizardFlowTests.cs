/*
 * Builds the EduPack installation state machine with a fake environment and a package manager,
 * fires triggers, and checks each state reached. Which path the machine takes depends on how the
 * package manager is set up (licensed packages, editions) and on the uninstall flag. One test also
 * drives the page conductor and wizard view model to see how a state without a page is handled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using CESInstallUI.Model;
using Stateless;
using Xunit;

namespace EduPack.Tests
{
    public class WizardFlowTests
    {
        /// <summary>
        /// The uninstalling flag is passed to the fake environment and changes the starting state
        /// from DetectAndUpdate to ConfirmUninstall.
        /// </summary>
        private static StateMachine<IInstallationState, IStateTrigger> Create(EduPackPackageManager packageManager, bool uninstalling = false)
        {
            return new EduPackStateMachineFactory().Create(new FakeInstallationEnvironment { IsUninstalling = uninstalling }, packageManager);
        }

        private static EduPackPackageManager PackageManager(params MelrezoPackage[] packages)
        {
            // The wrapped manager receives the given packages and an empty package list as its
            // second argument.
            return new EduPackPackageManager(new PackageManager(packages, new List<Package>()));
        }

        /// <summary>
        /// The arguments alternate trigger and expected state, so their count must be even because
        /// i + 1 is read for each trigger.
        /// </summary>
        private static void Walk(StateMachine<IInstallationState, IStateTrigger> machine, params object[] triggersAndStates)
        {
            for (var i = 0; i < triggersAndStates.Length; i += 2)
            {
                machine.Fire((IStateTrigger)triggersAndStates[i]);
                // States are compared by reference, so expectations must be the shared static
                // state instances.
                Assert.Same(triggersAndStates[i + 1], machine.State);
            }
        }

        [Fact]
        public void LicensedPackagesGoStraightToLanguagesThenPackages()
        {
            // MelrezoPackage's constructor needs WPF, so the package is made without it; its licence
            // id is then null, and licensing null licenses it.
            var package = (MelrezoPackage)FormatterServices.GetUninitializedObject(typeof(MelrezoPackage));
            var packageManager = PackageManager(package);
            // With the package licensed, LegalNoticeAccepted leads to ChooseUILanguage. With no
            // packages, as in the later tests, it leads to Login.
            packageManager.SetLicensedPackages(new List<string> { null });
            var machine = Create(packageManager);

            // An install run starts in DetectAndUpdate before any trigger is fired.
            Assert.Same(CoreInstallationStates.DetectAndUpdate, machine.State);
            Walk(machine,
                CoreStateTriggers.NoUpdateAvailable, CoreInstallationStates.LegalNotice,
                CoreStateTriggers.LegalNoticeAccepted, EduPackInstallationStates.ChooseUILanguage,
                EduPackStateTriggers.UILanguageChosen, EduPackInstallationStates.SelectPackages,
                CoreStateTriggers.PackagesSelected, CoreInstallationStates.Progress,
                CoreStateTriggers.InstallComplete, CoreInstallationStates.Finished);
        }

        [Fact]
        public void MixedLicensingAsksForTheLicenceTypeThenLaysOut()
        {
            var packageManager = PackageManager();
            // With these two editions, LoggedIn leads to EnrollmentOrPerpetual. With no editions,
            // as in the next test, it goes straight to LayoutOrInstall.
            packageManager.SetEditions(new List<Edition> { new Edition("Edu", false, new List<EditionPackage>()), new Edition("Perpetual", true, new List<EditionPackage>()) });
            var machine = Create(packageManager);

            // DeclinedUpdate reaches LegalNotice just as NoUpdateAvailable does, and
            // RestartRequired ends in Restart instead of Finished.
            Walk(machine,
                CoreStateTriggers.DeclinedUpdate, CoreInstallationStates.LegalNotice,
                CoreStateTriggers.LegalNoticeAccepted, CoreInstallationStates.Login,
                CoreStateTriggers.LoggedIn, EduPackInstallationStates.EnrollmentOrPerpetual,
                EduPackStateTriggers.LicenseTypeSelected, EduPackInstallationStates.LayoutOrInstall,
                EduPackStateTriggers.LayoutSelected, EduPackInstallationStates.SelectEdition,
                EduPackStateTriggers.EditionSelected, CoreInstallationStates.Progress,
                CoreStateTriggers.RestartRequired, CoreInstallationStates.Restart);
        }

        [Fact]
        public void SingleLicensingGoesToLayoutOrInstallAndRefusesOtherTriggers()
        {
            var machine = Create(PackageManager());

            // Accepting an update goes straight to Progress, skipping the legal notice and login.
            Walk(machine,
                CoreStateTriggers.AcceptUpdate, CoreInstallationStates.Progress);
            // A fresh machine is needed because the first one has already left DetectAndUpdate.
            machine = Create(PackageManager());
            Walk(machine,
                CoreStateTriggers.NoUpdateAvailable, CoreInstallationStates.LegalNotice,
                CoreStateTriggers.LegalNoticeAccepted, CoreInstallationStates.Login,
                CoreStateTriggers.LoggedIn, EduPackInstallationStates.LayoutOrInstall,
                EduPackStateTriggers.InstallSelected, EduPackInstallationStates.ChooseUILanguage);

            // Stateless throws InvalidOperationException for a trigger not configured in the
            // current state, and the message names that state.
            var exception = Assert.Throws<InvalidOperationException>(() => machine.Fire(CoreStateTriggers.InstallComplete));
            Assert.Contains("ChooseUILanguage", exception.Message);
            // The exception is built directly here, so only its message format is checked.
            Assert.Equal("SelectEdition is not a handled flow state", new InstallationStateUnhandledException(EduPackInstallationStates.SelectEdition).Message);
        }

        /// <summary>
        /// The simplest concrete page, used only to observe IsCurrentPage.
        /// </summary>
        private class Page : WizardPageViewModel { }

        private class LegalNoticeOnly : IViewModelProvider<WizardPageViewModel>
        {
            public readonly Page Page = new Page();
            /// <summary>
            /// Every state other than LegalNotice gets no page.
            /// </summary>
            public WizardPageViewModel Get(IInstallationState state) => state == CoreInstallationStates.LegalNotice ? Page : null;
        }

        [Fact]
        public void WizardLeavesItsPageForAStateWithoutOne()
        {
            var machine = Create(PackageManager());
            // Firing before the conductor exists leaves the machine at LegalNotice when the
            // conductor is built.
            machine.Fire(CoreStateTriggers.NoUpdateAvailable);
            var provider = new LegalNoticeOnly();
            var conductor = new ViewModelConductor<WizardPageViewModel>(machine, provider);
            var wizard = new MainPageViewModel(new FakeInstallationEnvironment(), null, conductor, new SingleThreadedEventAggregator());
            // The page for the state the machine is in is already marked current once the
            // conductor and wizard are built.
            Assert.True(provider.Page.IsCurrentPage);

            // With no packages this trigger leads to Login, for which the provider returns null.
            // The conductor therefore returns null and unmarks the old page.
            wizard.CurrentPage = conductor.MoveToNextView(CoreStateTriggers.LegalNoticeAccepted);

            Assert.Null(wizard.CurrentPage);
            Assert.False(provider.Page.IsCurrentPage);
        }

        [Fact]
        public void UninstallConfirmsDetectsThenRemoves()
        {
            var machine = Create(PackageManager(), uninstalling: true);

            Assert.Same(CoreInstallationStates.ConfirmUninstall, machine.State);
            // ConfirmUninstall accepts no legal notice trigger.
            Assert.Throws<InvalidOperationException>(() => machine.Fire(CoreStateTriggers.LegalNoticeAccepted));
            // After detection, an uninstall goes straight to Progress, with no legal notice or
            // login.
            Walk(machine,
                CoreStateTriggers.UninstallConfirmed, CoreInstallationStates.DetectAndUpdate,
                CoreStateTriggers.NoUpdateAvailable, CoreInstallationStates.Progress,
                CoreStateTriggers.InstallComplete, CoreInstallationStates.Finished);
        }
    }
}
