/*
 * Drives the wizard page where the user picks a licensed edition and a layout folder before
 * creating a distribution. When the page becomes current, it either reports that no editions are
 * available and moves on, or it rewires the licence downloader's callbacks, re-enables the command
 * and preselects the first edition. The preselection also sets the default folder and the package
 * manager's edition. Continue sends a licence download for the chosen edition. Success plans a
 * layout run and fires the edition-selected trigger, while failure publishes an error and fires
 * the fatal-error trigger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core;
using CESInstallUI.Core.Errors;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.ViewModels
{
    public sealed class SelectEditionViewModel : WizardPageViewModel
    {
        private readonly IDownloaderAsync<LicenseDownloadInfo> licenseDownloader;
        private readonly IEventAggregator eventAggregator;
        private readonly IEditionPackageManager packageManager;
        private readonly IInstallationEnvironment installationEnvironment;
        /// <summary>
        /// This is true from Continue until the page is shown again, and it blocks
        /// CreateDistributionCommand.
        /// </summary>
        private bool downloadingLicense;
        private LicensedEdition selectedEdition;

        public SelectEditionViewModel(IInstallationEnvironment installationEnvironment, IEditionPackageManager packageManager, IEventAggregator eventAggregator, ISelectLocationViewModel selectLayoutLocationVm, IDownloaderAsync<LicenseDownloadInfo> licenseDownloader)
        {
            if (licenseDownloader == null) throw new ArgumentNullException("licenseDownloader");
            if (installationEnvironment == null) throw new ArgumentNullException("installationEnvironment");
            if (packageManager == null) throw new ArgumentNullException("packageManager");
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            this.licenseDownloader = licenseDownloader;
            this.installationEnvironment = installationEnvironment;
            this.packageManager = packageManager;
            this.eventAggregator = eventAggregator;
            // The downloading flag guards Continue, while Close is always enabled.
            CreateDistributionCommand = new DelegateCommand(OnContinue, CanExecuteContinue);
            CloseCommand = new DelegateCommand(OnClose);
            LayoutLocationViewModel = selectLayoutLocationVm;
        }

        private void OnDownloadSuccessful(LicenseDownloadInfo obj)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
            }));

            // The layout is planned only after the licence has arrived, and before the flow moves
            // to the next state.
            this.installationEnvironment.Plan(LaunchAction.Layout);
            base.OnRequestNext(EduPackStateTriggers.EditionSelected);
        }

        private void OnDownloadUnsuccessful(string error)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
            }));
            this.eventAggregator.Publish(InstallationError.General(installationEnvironment.BundleDisplayName, error));
            // Failure leaves downloadingLicense set, so the command stays disabled until the page
            // is shown again.
            base.OnRequestNext(CoreStateTriggers.FatalError);
        }

        private bool CanExecuteContinue()
        {
            return !this.downloadingLicense;
        }

        /// <summary>
        /// This is queried fresh on each access and filtered by the environment's renewal type, and
        /// OnCurrentPage reads it more than once.
        /// </summary>
        public IEnumerable<LicensedEdition> LicensedEditions
        {
            get { return this.packageManager.LicensedEditions(this.installationEnvironment.RenewalType); }
        }

        protected override void OnCurrentPage()
        {
            this.installationEnvironment.Log("Entering SelectEditionViewModel", LogLevel.Verbose);    
            // With no editions, the no-packages event is published and the flow moves on without
            // wiring the downloader or preselecting anything.
            if (!LicensedEditions.Any())
            {
                this.eventAggregator.Publish(new NoPackagesAvailable());
                base.OnRequestNext(CoreStateTriggers.NoPackagesAvailable);
            }
            else
            {
                // Removing first keeps the handlers single when the page is shown again, and a
                // download finished on an earlier visit no longer blocks continuing.
                licenseDownloader.DownloadSuccessful -= OnDownloadSuccessful;
                licenseDownloader.DownloadUnsuccessful -= OnDownloadUnsuccessful;
                this.downloadingLicense = false;
                this.CreateDistributionCommand.RaiseCanExecuteChanged();
                licenseDownloader.DownloadSuccessful += OnDownloadSuccessful;
                licenseDownloader.DownloadUnsuccessful += OnDownloadUnsuccessful;
                // preselect the first edition
                SelectedEdition = LicensedEditions.First();
                // This is called after the preselection has set the default path.
                LayoutLocationViewModel.CheckForDiskSpace();
            }
        }

        public DelegateCommand CreateDistributionCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public LicensedEdition SelectedEdition
        {
            get { return this.selectedEdition; }
            set
            {
                this.selectedEdition = value;
                // For example, an edition named X gives <current directory>/X as the default
                // folder, and an edition with no display name falls back to <current
                // directory>/distribution.
                if (string.IsNullOrEmpty(this.selectedEdition.DisplayName))
                {
                    LayoutLocationViewModel.DefaultPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "distribution");
                }
                else
                {
                    LayoutLocationViewModel.DefaultPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), SelectedEdition.DisplayName);
                }
                // This keeps the package manager's selected edition the same as this page's.
                this.packageManager.SelectedEdition = SelectedEdition;
            }
        }

        public ISelectLocationViewModel LayoutLocationViewModel { get; }

        private void OnContinue()
        {
            var parameters = new NameValueCollection();
            // An aggregate edition is requested without an edition name, while a single edition
            // sends its display name.
            if (!SelectedEdition.IsAggregation)
            {
                parameters.Add("editionName", SelectedEdition.DisplayName);
            }
            // Here the perpetual flag comes from the edition and not from the environment's
            // renewal type, and it is sent only for mixed licences.
            if (this.packageManager.IsMixedPerpetualAndEnrolment)
            {
                parameters.Add("isSchedulePerpetual", SelectedEdition.IsSchedulePerpetual ? "true" : "false");
            }

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }));

            // The command stays disabled until the page is shown again.
            this.downloadingLicense = true;
            this.CreateDistributionCommand.RaiseCanExecuteChanged();
            // A known user id takes precedence over the stored credentials, and both calls carry
            // the same parameters.
            if (installationEnvironment.UserId.HasValue)
            {
                this.licenseDownloader.Download(installationEnvironment.UserId.Value, parameters);
            }
            else
            {
                this.licenseDownloader.Download(installationEnvironment.UserCredentials.ToUnsecure(), parameters);
            }
        }

        private void OnClose()
        {
            base.OnRequestClose();
        }
    }
}
