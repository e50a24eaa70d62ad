/*
 * Page that runs bundle detection when entered and then either moves on or offers an update. The
 * result arrives through the DetectComplete event, subscribed once in the constructor. If
 * detection succeeds and no update is available, or an uninstall is running, the wizard advances
 * with the no-update trigger. Otherwise the page stays so the user can accept, which plans an
 * UpdateReplace action first, or decline.
 */
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.Core.ViewModels
{
    public class DetectAndUpdateViewModel : WizardPageViewModel
    {
        protected readonly IInstallationEnvironment installationEnvironment;
        protected readonly IEventAggregator eventAggregator;

        public DetectAndUpdateViewModel(IInstallationEnvironment installationEnvironment, IInstallationEvents installationEvents, IEventAggregator eventAggregator)
        {
            installationEnvironment.Log("Entering DetectAndUpdateViewModel");
            this.installationEnvironment = installationEnvironment ?? throw new ArgumentNullException(nameof(installationEnvironment));
            this.eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
            AcceptUpdateCommand = new DelegateCommand(AcceptUpdate);
            DeclineUpdateCommand = new DelegateCommand(DeclineUpdate);
            
            installationEvents.DetectComplete += OnDetectComplete;
        }

        private void OnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // A non-zero status never advances the page, but the properties below are still
            // refreshed so the view updates.
            if (e.Status == 0)
            {
                if (!installationEnvironment.UpdateAvailable || installationEnvironment.IsUninstalling)
                {
                    OnRequestNext(CoreStateTriggers.NoUpdateAvailable);
                }
            }
            
            RaisePropertyChanged(() => UpdateAvailable);
            RaisePropertyChanged(() => IsDetecting);
        }

        public bool UpdateAvailable => installationEnvironment.UpdateAvailable;

        /// <summary>
        /// This is just the inverse of UpdateAvailable, so it also stays true after a detection
        /// that found no update.
        /// </summary>
        public bool IsDetecting => !UpdateAvailable;

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log("Entering DetectAndUpdateViewModel");
            installationEnvironment.Detect();
        }

        private void DeclineUpdate()
        {
            OnRequestNext(CoreStateTriggers.DeclinedUpdate);
        }

        private void AcceptUpdate()
        {
            // Planning comes before advancing, so ProgressViewModel later finds a planned action
            // and does not replace it with its own default plan.
            installationEnvironment.Plan(LaunchAction.UpdateReplace);
            OnRequestNext(CoreStateTriggers.AcceptUpdate);
        }

        public DelegateCommand AcceptUpdateCommand { get; }

        public DelegateCommand DeclineUpdateCommand { get; }
    }
}
