/*
 * Maps the Stateless state machine's current state to a view model through the provider. Moving on
 * fires the given trigger on the machine, then looks up the view model for the resulting state.
 * The returned view model therefore reflects the state after the transition.
 */
using CESInstallUI.Core.InstallationFlow;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Stateless;

namespace CESInstallUI.Core.Wizard
{
    public class ViewModelConductor<TViewModel> : IViewModelConductor<TViewModel>
        where TViewModel : Melrezo.Net35Support.ViewModel
    {
        private readonly StateMachine<IInstallationState, IStateTrigger> stateMachine;
        private readonly IViewModelProvider<TViewModel> viewModelProvider;

        public ViewModelConductor(StateMachine<IInstallationState, IStateTrigger> stateMachine,
            IViewModelProvider<TViewModel> viewModelProvider)
        {
            this.stateMachine = stateMachine;
            this.viewModelProvider = viewModelProvider;
        }

        public TViewModel CurrentViewModel
        {
            get
            {
                return viewModelProvider.Get(stateMachine.State);
            }
        }

        public TViewModel MoveToNextView(IStateTrigger stateTrigger)
        {
            // By default Stateless throws here for a trigger that is not permitted in the current
            // state, and then no view model is returned.
            stateMachine.Fire(stateTrigger);
            return CurrentViewModel;
        }
    }
}
