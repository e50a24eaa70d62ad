/*
 * Adds the EduPack wizard's own states, built like the core ones: empty private sealed FlowElement
 * classes that other code reaches only as IInstallationState.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackInstallationStates
    {
        private sealed class ChooseUILanguageState : FlowElement, IInstallationState { }
        private sealed class SelectPackagesState : FlowElement, IInstallationState { }
        private sealed class EnrollmentOrPerpetualState : FlowElement, IInstallationState { }
        private sealed class LayoutOrInstallState : FlowElement, IInstallationState { }
        private sealed class SelectEditionState : FlowElement, IInstallationState { }
    }
}
