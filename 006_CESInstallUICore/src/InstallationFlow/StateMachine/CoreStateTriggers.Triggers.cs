namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreStateTriggers
    {
        private sealed class PackagesSelectedTrigger : IStateTrigger
        {
            public override string ToString() => "PackagesSelected";
        }

        private sealed class NoPackagesAvailableTrigger : IStateTrigger
        {
            public override string ToString() => "NoPackagesAvailable";
        }

        private sealed class LegalNoticeAcceptedTrigger : IStateTrigger
        {
            public override string ToString() => "LegalNoticeAccepted";
        }

        private sealed class NoUpdateAvailableTrigger : IStateTrigger
        {
            public override string ToString() => "NoUpdateAvailable";
        }

        private sealed class DeclinedUpdateTrigger : IStateTrigger
        {
            public override string ToString() => "DeclinedUpdate";
        }

        private sealed class AcceptUpdateTrigger : IStateTrigger
        {
            public override string ToString() => "AcceptUpdate";
        }

        private sealed class InstallCompleteTrigger : IStateTrigger
        {
            public override string ToString() => "InstallComplete";
        }

        private sealed class FatalErrorTrigger : IStateTrigger
        {
            public override string ToString() => "FatalError";
        }

        private sealed class RestartRequiredTrigger : IStateTrigger
        {
            public override string ToString() => "RestartRequired";
        }

        private sealed class LicenseExpiredTrigger : IStateTrigger
        {
            public override string ToString() => "LicenseExpired";
        }

        private sealed class UninstallConfirmedTrigger : IStateTrigger
        {
            public override string ToString() => "UninstallConfirmed";
        }

        private sealed class LoggedInChosenTrigger : IStateTrigger
        {
            public override string ToString() => "LoggedInChosen";
        }
    }
}
