/*
 * Declares the core wizard states as private sealed classes nested in CoreInstallationStates. Each
 * is an empty FlowElement and IInstallationState, so it holds no data, and code outside the class
 * reaches it only through those types.
 */
namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreInstallationStates
    {
        private sealed class LegalNoticeState : FlowElement, IInstallationState { }
        private sealed class DetectAndUpdateState : FlowElement, IInstallationState { }
        private sealed class ProgressState : FlowElement, IInstallationState { }
        private sealed class FinishedState : FlowElement, IInstallationState { }
        private sealed class RestartState : FlowElement, IInstallationState { }
        private sealed class LoginState : FlowElement, IInstallationState { }
        private sealed class ConfirmUninstallState : FlowElement, IInstallationState { }
    }
}
