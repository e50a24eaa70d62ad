/*
 * Maps each step of the installation state machine to the wizard page shown for it. The
 * constructor builds one instance of every EduPack page up front, and `Get` hands back those same
 * instances each time it is asked, so a page keeps its state if the wizard returns to it. Two
 * location pickers are built for the two routes and passed only into the packages page and the
 * edition page. `Get` checks the states one by one, and any state without a match falls through to
 * the core provider.
 */
using System.Collections.Generic;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core;
using CESInstallUI.Core.DiskSpaceRequired;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.DiskSpaceRequired;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using CESInstallUI.EduPack.ViewModels;
using CESInstallUI.ViewModels;

namespace CESInstallUI.EduPack.InstallationFlow
{
    public class EduPackViewModelProvider : CoreViewModelProvider
    {
        #region Private Fields
        /// <summary>
        /// Every page field is created once in the constructor and never reassigned, so any page
        /// state set during the wizard lasts for the provider's lifetime.
        /// </summary>
        private readonly LegalNoticeEduViewModel legalNoticeViewModel;

        private readonly EduPackCredentialsViewModel credentialsViewModel;
        private readonly EduPackContactViewModel contactViewModel;

        private readonly EnrollmentOrPerpetualViewModel enrollmentOrPerpetualViewModel;
        private readonly LayoutOrInstallViewModel layoutOrInstallViewModel;
        private readonly EduPackPackagesViewModel packagesViewModel;
        private readonly SelectEditionViewModel selectEditionViewModel;
        private readonly ChooseUILanguageViewModel chooseUILanguageViewModel;
        private readonly EduPackFinishedViewModel finishedViewModel;
        #endregion

        #region Constructors
        public EduPackViewModelProvider(
            IInstallationEnvironment installationEnvironment,
            IEditionPackageManager packageManager,
            IInstallationEvents installationEvents,
            IEventAggregator eventAggregator,
            IDownloaderAsync<LicenseDownloadInfo> licenseDownloader,
            IDownloaderAsync<List<Edition>> editionsDownloader)
            : base(installationEnvironment, packageManager, installationEvents, eventAggregator)
        {
            // These two pickers differ only in their disk-space calculator and target folder
            // (install folder versus layout folder). They are not stored as fields, so they can
            // only be reached through the packages page and the edition page below.
            var installRouteViewModel = new SelectLocationViewModel(new InstallRouteDiskSpaceRequired(packageManager), new InstallFolder(installationEnvironment));
            var distributionRouteViewModel = new SelectLocationViewModel(new DistributionRouteDiskSpaceRequired(packageManager), new LayoutFolder(installationEnvironment));
            // Both login pages take the editions downloader, but `Get` returns only one of them
            // for the Login state.
            credentialsViewModel = new EduPackCredentialsViewModel(installationEnvironment, editionsDownloader, eventAggregator);
            contactViewModel = new EduPackContactViewModel(installationEnvironment, editionsDownloader);
            enrollmentOrPerpetualViewModel = new EnrollmentOrPerpetualViewModel(installationEnvironment);
            // The layout-or-install page and the edition page share the same license downloader
            // instance.
            layoutOrInstallViewModel = new LayoutOrInstallViewModel(installationEnvironment, eventAggregator, licenseDownloader, packageManager);
            packagesViewModel = new EduPackPackagesViewModel(installationEnvironment, packageManager, installationEvents, eventAggregator, installRouteViewModel);
            selectEditionViewModel = new SelectEditionViewModel(installationEnvironment, packageManager, eventAggregator, distributionRouteViewModel, licenseDownloader);
            chooseUILanguageViewModel = new ChooseUILanguageViewModel(installationEnvironment);
            legalNoticeViewModel = new LegalNoticeEduViewModel();
            finishedViewModel = new EduPackFinishedViewModel(installationEnvironment, eventAggregator);
        }
        #endregion

        #region Public Methods
        // Only State pairs that have UI are given View Models, other we defer up the chain.
        public override WizardPageViewModel Get(IInstallationState state)
        {
            // Each check compares the state with `==` against the shared state instances. The
            // first match wins, so the order only matters if a state could match more than one
            // check.
            if (state == EduPackInstallationStates.ChooseUILanguage)
            {
                return chooseUILanguageViewModel;
            }

            if (state == EduPackInstallationStates.SelectPackages)
            {
                return packagesViewModel;
            }

            if (state == CoreInstallationStates.Login)
            {
                // The cast gives the conditional a common type. Because the `ContactId` argument
                // is read on every call, the contact page replaces the credentials page whenever
                // that flag is set.
                return installationEnvironment.CommandLineArguments.ContactId ? (WizardPageViewModel)contactViewModel : credentialsViewModel;
            }

            if (state == EduPackInstallationStates.EnrollmentOrPerpetual)
            {
                return enrollmentOrPerpetualViewModel;
            }

            if (state == EduPackInstallationStates.LayoutOrInstall)
            {
                return layoutOrInstallViewModel;
            }

            if (state == EduPackInstallationStates.SelectEdition)
            {
                return selectEditionViewModel;
            }

            // LegalNotice and Finished are core states, but they are caught here so the EduPack
            // versions of those pages are returned instead of whatever the base provider would
            // give.
            if (state == CoreInstallationStates.LegalNotice)
            {
                return legalNoticeViewModel;
            }

            if (state == CoreInstallationStates.Finished)
            {
                return finishedViewModel;
            }

            // Every state not matched above, such as states without a page of their own here, is
            // resolved by the core provider.
            return base.Get(state);
        }
        #endregion
    }
}
