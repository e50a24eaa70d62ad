/*
 * Legal notice page that holds no state. Continue advances the wizard with the
 * legal-notice-accepted trigger, and decline asks the wizard to close.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.ViewModels
{
    public class LegalNoticeViewModel : WizardPageViewModel
    {
        public LegalNoticeViewModel()
        {
            ContinueCommand = new DelegateCommand(Continue);
            DeclineCommand = new DelegateCommand(Decline);
        }

        private void Decline()
        {
            OnRequestClose();
        }
        
        private void Continue()
        {
            OnRequestNext(CoreStateTriggers.LegalNoticeAccepted);
        }

        public DelegateCommand ContinueCommand { get; }
        public DelegateCommand DeclineCommand { get; }
    }
}
