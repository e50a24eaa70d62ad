/*
 * Restart prompt page. A RestartRequired event fills in a description naming the affected package.
 * Its two commands record in the environment whether a restart should happen and then ask the
 * wizard to close. Restart sets RestartRequired to true and Close sets it to false, so the button
 * the user presses decides.
 */
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.ViewModels
{
    public class RestartViewModel : WizardPageViewModel, ISubscriber<RestartRequired>
    {
        private readonly IInstallationEnvironment installationEnvironment;

        public string PackageDescription { get; set; } = "";

        public RestartViewModel(IInstallationEnvironment installationEnvironment, IEventAggregator eventAggregator)
        {
            this.installationEnvironment = installationEnvironment;
            RestartCommand = new DelegateCommand(OnRestart);
            CloseCommand = new DelegateCommand(OnClose);
            eventAggregator.Subscribe(this);

            RestartMessage = Core.RESTART_VIEW_MESSAGE;
        }

        private void OnClose()
        {
            installationEnvironment.RestartRequired = false;
            OnRequestClose();
        }

        private void OnRestart()
        {
            installationEnvironment.RestartRequired = true;
            OnRequestClose();
        }

        public DelegateCommand RestartCommand { get; }
        public DelegateCommand CloseCommand { get; }

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log("Entering RestartViewModel");
        }

        public string RestartMessage { get; set; }

        public void OnEvent(RestartRequired e)
        {
            // PackageDescription raises no change notification, so a view already bound to it is
            // not told of this update.
            PackageDescription = Core.RESTART_VIEW_PACKAGE(e.Package.DisplayName);
        }
    }
}
