/*
 * Page that follows the bootstrapper's apply phase and turns its events into a description, a
 * percentage and the next wizard step. Entering the page plans the default action when none is
 * planned yet. Package ids from events are looked up through the package manager, and the last
 * display name found is kept for log lines, descriptions and error reports. Cancel only sets a
 * flag, which each later event answers with a Cancel result. ApplyComplete publishes an error on
 * failure, then closes, moves to the restart page or moves to completion.
 */
using System;
using System.Windows.Input;
using CESInstall.Model;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.Errors;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core.ViewModels
{
    /// <summary>
    /// If the packages are not already cached then download and cache them, and install those packages that require installation on this machine.
    /// </summary>
    public sealed class ProgressViewModel : WizardPageViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;
        private readonly IPackageManager packageManager;
        private readonly IEventAggregator eventAggregator;
        private readonly DelegateCommand cancelCommand;
        private int progressPercentage;
        private string packageName;
        private string progressDescription;
        private bool cancelling;

        /// <summary>
        /// Subscriptions are made once here, so engine events update this page even before it
        /// becomes the current page.
        /// </summary>
        public ProgressViewModel(IInstallationEnvironment installationEnvironment,
                                 IPackageManager packageManager,
                                 IInstallationEvents installationEvents,
                                 IEventAggregator eventAggregator)
        {
            this.installationEnvironment = installationEnvironment;
            this.packageManager = packageManager;
            this.eventAggregator = eventAggregator
                             ?? throw new ArgumentNullException(nameof(eventAggregator));
            installationEvents.ResolveSource += OnResolveSource;
            installationEvents.RegisterBegin += OnRegisterBegin;
            installationEvents.CacheAcquireBegin += OnCacheAcquireBegin;
            installationEvents.CacheAcquireProgress += OnCacheAcquireProgress;
            installationEvents.CacheAcquireComplete += OnCacheAcquireComplete;
            installationEvents.CacheVerifyComplete += OnCacheVerifyComplete;
            installationEvents.ExecutePackageBegin += OnExecutePackageBegin;
            installationEvents.ExecuteProgress += OnExecuteProgress;
            installationEvents.ExecutePackageComplete += OnExecutePackageComplete;
            installationEvents.ApplyComplete += OnApplyComplete;
            cancelCommand = new DelegateCommand(OnCancel);
        }

        public bool IsInstalling => !installationEnvironment.IsUninstalling;

        public ICommand CancelCommand => cancelCommand;

        public string ProgressTagline => installationEnvironment.IsUninstalling ? Core.PROGRESS_UNINSTALLING_TAGLINE : Core.PROGRESS_INSTALLING_TAGLINE;

        private string PackageName
        {
            get { return packageName; }
            // Line breaks in display names become spaces so descriptions and log lines stay on one
            // line; the value must not be null.
            set { packageName = value.Replace("\n", " "); }
        }

        public string ProgressDescription
        {
            get { return progressDescription; }
            set
            {
                progressDescription = value;
                RaisePropertyChanged(() => ProgressDescription);
            }
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
            set
            {
                progressPercentage = value;
                RaisePropertyChanged(() => ProgressPercentage);
            }
        }

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log("Entering ProgressViewModel");
            ProgressDescription = Core.PROGRESS_WAITING;

            // A plan is made only when nothing is planned yet, so an UpdateReplace planned on the
            // update page is kept.
            if (installationEnvironment.PlannedAction == LaunchAction.Unknown)
            {
                installationEnvironment.Plan();
            }
        }

        private void OnCancel()
        {
            ProgressDescription = Core.PROGRESS_CANCELLING;
            // Nothing is sent to the engine here. It gets Result.Cancel on the next event that
            // carries a result, and because the flag is never reset, every later such event
            // cancels too.
            cancelling = true;
        }

        private void SetCancellingResult(ResultEventArgs e)
        {
            if (cancelling)
            {
                e.Result = Result.Cancel;
            }
        }

        private void OnRegisterBegin(object sender, RegisterBeginEventArgs e)
        {
            ProgressDescription = Core.PROGRESS_REGISTERING;
        }

        private Package FindPackage(string packageId)
        {
            return packageManager.GetPackage(packageId);
        }

        private void OnResolveSource(object sender, ResolveSourceEventArgs e)
        {
            var package = FindPackage(e.PackageOrContainerId);

            // Ids the package manager does not know are ignored entirely, including the cancel
            // check, and the previous PackageName stays.
            if (package == null)
            {
                return;
            }

            PackageName = package.DisplayName;
            SetCancellingResult(e);
        }

        private void OnCacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
        {
            var package = FindPackage(e.PackageOrContainerId);

            if (package == null)
            {
                return;
            }

            PackageName = package.DisplayName;
            ProgressDescription = Core.PROGRESS_ACQUIRING_PACKAGE(PackageName);

            installationEnvironment.Log("Acquiring " + PackageName);
            SetCancellingResult(e);
        }

        private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            // The cache and execute phases both write this same percentage.
            ProgressPercentage = e.OverallPercentage;
            SetCancellingResult(e);
        }

        private void OnCacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
        {
            // This event does not look up its own id, so the name logged is whatever the last
            // found package set.
            installationEnvironment.Log("Acquired " + PackageName);
            SetCancellingResult(e);
        }

        private void OnCacheVerifyComplete(object sender, CacheVerifyCompleteEventArgs e)
        {
            SetCancellingResult(e);
        }

        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            var package = FindPackage(e.PackageId);

            if (package == null)
            {
                return;
            }

            PackageName = package.DisplayName;
            ProgressDescription = Core.PROGRESS_INSTALLING_PACKAGE(PackageName);
            SetCancellingResult(e);
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            ProgressPercentage = e.OverallPercentage;
            SetCancellingResult(e);
        }

        private void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            SetCancellingResult(e);
        }

        private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            installationEnvironment.Log("Apply complete");

            // Any non-zero status is reported as a general error tied to the last package name
            // seen. FinishedViewModel shows it and treats one specific code as a user
            // cancellation.
            if (e.Status != 0)
            {
                eventAggregator.Publish(InstallationError.General(PackageName, e.Status));
            }

            // A successful update closes the window directly, without reaching the finished or
            // restart pages; a failed one goes on to show its error.
            if (e.Status == 0 && LaunchAction.UpdateReplace == installationEnvironment.PlannedAction)
            {
                installationEnvironment.Log("Automatically closing the window since update successful.");
                Dispatch(OnRequestClose);
            }
            else if (e.Restart == ApplyRestart.RestartRequired || e.Restart == ApplyRestart.RestartInitiated)
            {
                // Both a required and an already initiated restart lead to the restart page.
                OnRequestNext(CoreStateTriggers.RestartRequired);
            }
            else
            {
                // Reached for successful installs and uninstalls and for failures without a
                // restart; the error published above decides what the finished page shows.
                OnRequestNext(CoreStateTriggers.InstallComplete);
            }
        }
    }
}
