/*
 * Holds one shared instance of each EduPack-specific trigger as a get-only static property. The
 * factory keys transitions on these instances, and firing code refers to them through these
 * properties.
 */
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public static partial class EduPackStateTriggers
    {
        public static IStateTrigger UILanguageChosen { get; } = new UILanguageChosenTrigger();
        public static IStateTrigger LicenseTypeSelected { get; } = new LicenseTypeSelectedTrigger();
        public static IStateTrigger InstallSelected { get; } = new InstallSelectedTrigger();
        public static IStateTrigger LayoutSelected { get; } = new LayoutSelectedTrigger();
        public static IStateTrigger EditionSelected { get; } = new EditionSelectedTrigger();
    }
}
