/*
 * Holds the wizard's current view model and advances to the next one when a state trigger fires.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.Wizard
{
    public interface IViewModelConductor<TViewModel>
        where TViewModel : ViewModel
    {
        TViewModel CurrentViewModel { get; }

        TViewModel MoveToNextView(IStateTrigger stateTrigger);
    }
}
