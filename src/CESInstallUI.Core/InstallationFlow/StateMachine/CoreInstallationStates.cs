namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreInstallationStates
    {
        /// <summary>
        /// First screen. Displays info about the installation environment.
        /// </summary>
        public static IInstallationState LegalNotice { get; } = new LegalNoticeState();

        /// <summary>
        /// Detects what needs to be installed, updated or downgraded.
        /// </summary>
        public static IInstallationState DetectAndUpdate { get; } = new DetectAndUpdateState();

        /// <summary>
        /// Where the installation or uninstallation takes place.
        /// </summary>
        public static IInstallationState Progress { get; } = new ProgressState();

        /// <summary>
        /// Last screen. Nothing left. Typically just displays a banner.
        /// </summary>
        public static IInstallationState Finished { get; } = new FinishedState();

        /// <summary>
        /// The computer needs to be restarted before we can continue.
        /// </summary>
        public static IInstallationState Restart { get; } = new RestartState();

        /// <summary>
        /// Account login. The user needs to login because they can't find the license for their product.
        /// </summary>
        public static IInstallationState Login { get; } = new LoginState();

        /// <summary>
        /// Ask the user to confirm they want to uninstall what's installed.
        /// </summary>
        public static IInstallationState ConfirmUninstall { get; } = new ConfirmUninstallState();
    }
}
