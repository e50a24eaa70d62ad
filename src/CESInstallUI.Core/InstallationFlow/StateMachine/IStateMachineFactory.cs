/*
 * Builds a Stateless state machine over installation states and triggers for an environment and
 * package manager.
 */
using Stateless;

namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public interface IStateMachineFactory<TPackageManager>
    {
        StateMachine<IInstallationState, IStateTrigger> Create(IInstallationEnvironment installationEnvironment, TPackageManager packageManager);
    }
}
