/*
 * Holds one shared instance of each EduPack-specific installation state as a get-only static
 * property, created once at type initialization. The state machine factory uses these same objects
 * both as configuration keys and as transition targets.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;
using FontAwesome.WPF;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackInstallationStates
    {
        public static IInstallationState ChooseUILanguage { get; } = new ChooseUILanguageState();
        public static IInstallationState SelectPackages { get; } = new SelectPackagesState();
        public static IInstallationState EnrollmentOrPerpetual { get; } = new EnrollmentOrPerpetualState();
        public static IInstallationState LayoutOrInstall { get; } = new LayoutOrInstallState();
        public static IInstallationState SelectEdition { get; } = new SelectEditionState();
    }
}
