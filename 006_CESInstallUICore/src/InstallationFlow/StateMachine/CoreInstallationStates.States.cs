namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreInstallationStates
    {
        private sealed class LegalNoticeState : IInstallationState
        {
            public override string ToString() => "LegalNotice";
        }

        private sealed class DetectAndUpdateState : IInstallationState
        {
            public override string ToString() => "DetectAndUpdate";
        }

        private sealed class ProgressState : IInstallationState
        {
            public override string ToString() => "Progress";
        }

        private sealed class FinishedState : IInstallationState
        {
            public override string ToString() => "Finished";
        }

        private sealed class RestartState : IInstallationState
        {
            public override string ToString() => "Restart";
        }

        private sealed class LoginState : IInstallationState
        {
            public override string ToString() => "Login";
        }

        private sealed class ConfirmUninstallState : IInstallationState
        {
            public override string ToString() => "ConfirmUninstall";
        }
    }
}
