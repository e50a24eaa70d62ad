/*
 * Returns the view model of the given type for an installation state.
 */
using Melrezo.Net35Support;
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.Core.InstallationFlow
{
    public interface IViewModelProvider<TViewModel>
        where TViewModel : ViewModel
    {
        TViewModel Get(IInstallationState state);
    }
}
