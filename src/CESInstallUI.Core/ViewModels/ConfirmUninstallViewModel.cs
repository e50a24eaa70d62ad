/*
 * Confirmation page shown before an uninstall. It builds its message from the bundle's display
 * name. Its two commands either advance the wizard with the uninstall-confirmed trigger or ask the
 * wizard to close. Entering the page only writes a verbose log entry.
 */
using System;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core.ViewModels
{
    public class ConfirmUninstallViewModel : WizardPageViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;

        public ConfirmUninstallViewModel(IInstallationEnvironment installationEnvironment)
        {
            this.installationEnvironment = installationEnvironment 
                                           ?? throw new ArgumentNullException(nameof(installationEnvironment));

            UninstallCommand = new DelegateCommand(OnUninstall);
            CloseCommand = new DelegateCommand(OnClose);
            // The message is built once here, so a later change to the display name is not
            // reflected in it.
            Message = Core.UNINSTALL_VIEW_MESSAGE(installationEnvironment.BundleDisplayName);
        }

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log("Entering ConfirmUninstallViewModel", LogLevel.Verbose);
        }

        public string Message { get; }

        private void OnClose()
        {
            OnRequestClose();
        }

        protected void OnUninstall()
        {
            // The state machine picks the page that follows from this trigger.
            OnRequestNext(CoreStateTriggers.UninstallConfirmed);
        }

        public DelegateCommand UninstallCommand { get; }
        public DelegateCommand CloseCommand { get; }
    }
}
