/*
 * Offers a wizard page choice between laying out files and installing. Layout moves straight to
 * the next state. Install first downloads a licence asynchronously and advances only when the
 * downloader reports back: success fires the install trigger, and failure publishes a general
 * installation error and fires the fatal-error trigger. A downloadingLicense flag, cleared when
 * the page becomes current, disables both continue commands while a download is pending, and a
 * wait cursor covers the wait.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core;
using CESInstallUI.Core.Errors;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.ViewModels
{
    public sealed class LayoutOrInstallViewModel : WizardPageViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;
        private readonly IDownloaderAsync<LicenseDownloadInfo> licenseDownloader;
        private readonly IEditionPackageManager packageManager;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Install sets this when it starts a download, and only OnCurrentPage clears it.
        /// </summary>
        private bool downloadingLicense;

        public LayoutOrInstallViewModel(IInstallationEnvironment installationEnvironment, IEventAggregator eventAggregator, IDownloaderAsync<LicenseDownloadInfo> licenseDownloader, IEditionPackageManager packageManager)
        {
            this.installationEnvironment = installationEnvironment;
            this.licenseDownloader = licenseDownloader;
            this.packageManager = packageManager;
            this.eventAggregator = eventAggregator;
            ExitCommand = new DelegateCommand(this.OnExit);
            InstallCommand = new DelegateCommand(this.OnInstall, this.CanExecuteContinue);
            LayoutCommand = new DelegateCommand(this.OnLayout, this.CanExecuteContinue);
        }

        /// <summary>
        /// Both continue commands stay disabled from the moment a licence download starts until
        /// the page is shown again, so a second click cannot start another download.
        /// </summary>
        private bool CanExecuteContinue()
        {
            return !this.downloadingLicense;
        }

        private void OnDownloadSuccessful(LicenseDownloadInfo obj)
        {
            // Cursor changes are queued on the current thread's dispatcher and are not applied
            // inline.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
            }));
            base.OnRequestNext(EduPackStateTriggers.InstallSelected);
        }

        private void OnDownloadUnsuccessful(string error)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
            }));
            // The downloader's error text is wrapped together with the bundle's display name.
            this.eventAggregator.Publish(InstallationError.General(installationEnvironment.BundleDisplayName, error));
            base.OnRequestNext(CoreStateTriggers.FatalError);
        }

        public DelegateCommand ExitCommand { get; }
        public DelegateCommand InstallCommand { get; }

        public DelegateCommand LayoutCommand { get; }

        protected override void OnCurrentPage()
        {
            // A download finished on an earlier visit no longer blocks continuing.
            this.downloadingLicense = false;
            this.InstallCommand.RaiseCanExecuteChanged();
            this.LayoutCommand.RaiseCanExecuteChanged();
        }

        private void OnExit()
        {
            base.OnRequestClose();
        }

        private void OnInstall()
        {
            // Removing first keeps the handlers single when Install is clicked on a later visit.
            this.licenseDownloader.DownloadSuccessful -= OnDownloadSuccessful;
            this.licenseDownloader.DownloadUnsuccessful -= OnDownloadUnsuccessful;
            this.licenseDownloader.DownloadSuccessful += OnDownloadSuccessful;
            this.licenseDownloader.DownloadUnsuccessful += OnDownloadUnsuccessful;
            var parameters = new NameValueCollection();
            // The request says which licence term applies only when the licences mix perpetual and
            // enrolment terms. The value comes from the environment's renewal type: Perpetual
            // sends "true", and any other type sends "false".
            if (this.packageManager.IsMixedPerpetualAndEnrolment)
            {
                parameters.Add("isSchedulePerpetual", installationEnvironment.RenewalType == RenewalType.Perpetual ? "true" : "false");
            }

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                }));

            // This is set before Download is called, so both buttons grey out even if the download
            // reports back synchronously.
            this.downloadingLicense = true;
            this.InstallCommand.RaiseCanExecuteChanged();
            this.LayoutCommand.RaiseCanExecuteChanged();
            // A known user id takes precedence, and otherwise the stored credentials are converted
            // to a plain string for the request.
            if (installationEnvironment.UserId.HasValue)
            {
                this.licenseDownloader.Download(installationEnvironment.UserId.Value, null);
            }
            else
            {
                this.licenseDownloader.Download(installationEnvironment.UserCredentials.ToUnsecure(), parameters);
            }
        }

        private void OnLayout()
        {
            // Layout needs no licence download, so it advances at once.
            base.OnRequestNext(EduPackStateTriggers.LayoutSelected);
        }
    }
}
