using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackInstallationStates
    {
        private sealed class ChooseUILanguageState : IInstallationState
        {
            public override string ToString() => "ChooseUILanguage";
        }

        private sealed class SelectPackagesState : IInstallationState
        {
            public override string ToString() => "SelectPackages";
        }

        private sealed class EnrollmentOrPerpetualState : IInstallationState
        {
            public override string ToString() => "EnrollmentOrPerpetual";
        }

        private sealed class LayoutOrInstallState : IInstallationState
        {
            public override string ToString() => "LayoutOrInstall";
        }

        private sealed class SelectEditionState : IInstallationState
        {
            public override string ToString() => "SelectEdition";
        }
    }
}
