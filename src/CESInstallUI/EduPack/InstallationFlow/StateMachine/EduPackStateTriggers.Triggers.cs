/*
 * Adds the EduPack triggers alongside the core ones, as empty private sealed FlowElement classes
 * that other code reaches only as IStateTrigger.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackStateTriggers
    {
        private sealed class UILanguageChosenTrigger : FlowElement, IStateTrigger { }
        private sealed class LicenseTypeSelectedTrigger : FlowElement, IStateTrigger { }
        private sealed class InstallSelectedTrigger : FlowElement, IStateTrigger { }
        private sealed class LayoutSelectedTrigger : FlowElement, IStateTrigger { }
        private sealed class EditionSelectedTrigger : FlowElement, IStateTrigger { }
    }
}
