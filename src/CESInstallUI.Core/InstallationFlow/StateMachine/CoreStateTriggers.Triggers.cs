/*
 * Declares the core flow's triggers as private sealed classes nested in CoreStateTriggers. Each is
 * an empty FlowElement and IStateTrigger, so two triggers differ only by their class, and code
 * outside the class sees them only through those types.
 */
namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreStateTriggers
    {
        /// <summary>
        /// ToString gives "PackagesSelected" here, because the regex removes Trigger only at the
        /// end of the name.
        /// </summary>
        private sealed class PackagesSelectedTrigger : FlowElement, IStateTrigger { }
        private sealed class NoPackagesAvailableTrigger : FlowElement, IStateTrigger { }
        private sealed class LegalNoticeAcceptedTrigger : FlowElement, IStateTrigger { }
        private sealed class NoUpdateAvailableTrigger : FlowElement, IStateTrigger { }
        private sealed class DeclinedUpdateTrigger : FlowElement, IStateTrigger { }
        private sealed class AcceptUpdateTrigger : FlowElement, IStateTrigger { }
        private sealed class InstallCompleteTrigger : FlowElement, IStateTrigger { }
        private sealed class FatalErrorTrigger : FlowElement, IStateTrigger { }
        private sealed class RestartRequiredTrigger : FlowElement, IStateTrigger { }
        private sealed class LicenseExpiredTrigger : FlowElement, IStateTrigger { }
        private sealed class UninstallConfirmedTrigger : FlowElement, IStateTrigger { }
        private sealed class LoggedInChosenTrigger : FlowElement, IStateTrigger { }
    }
}
