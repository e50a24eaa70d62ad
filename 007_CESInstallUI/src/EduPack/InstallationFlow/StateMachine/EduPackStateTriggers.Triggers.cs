using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackStateTriggers
    {
        private sealed class UILanguageChosenTrigger : IStateTrigger
        {
            public override string ToString() => "UILanguageChosen";
        }

        private sealed class LicenseTypeSelectedTrigger : IStateTrigger
        {
            public override string ToString() => "LicenseTypeSelected";
        }

        private sealed class InstallSelectedTrigger : IStateTrigger
        {
            public override string ToString() => "InstallSelected";
        }

        private sealed class LayoutSelectedTrigger : IStateTrigger
        {
            public override string ToString() => "LayoutSelected";
        }

        private sealed class EditionSelectedTrigger : IStateTrigger
        {
            public override string ToString() => "EditionSelected";
        }
    }
}
