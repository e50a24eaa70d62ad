namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    public static partial class CoreStateTriggers
    {
        /// <summary>
        /// The user has selected at least one application to install or update.
        /// </summary>
        public static IStateTrigger PackagesSelected { get; } = new PackagesSelectedTrigger();

        /// <summary>
        /// Each trigger is a single shared instance, so the state machine can match triggers by
        /// identity.
        /// </summary>
        public static IStateTrigger NoPackagesAvailable { get; } = new NoPackagesAvailableTrigger();

        public static IStateTrigger LegalNoticeAccepted { get; } = new LegalNoticeAcceptedTrigger();

        public static IStateTrigger NoUpdateAvailable { get; } = new NoUpdateAvailableTrigger();

        public static IStateTrigger DeclinedUpdate { get; } = new DeclinedUpdateTrigger();

        public static IStateTrigger AcceptUpdate { get; } = new AcceptUpdateTrigger();

        public static IStateTrigger InstallComplete { get; } = new InstallCompleteTrigger();

        public static IStateTrigger FatalError { get; } = new FatalErrorTrigger();

        public static IStateTrigger RestartRequired { get; } = new RestartRequiredTrigger();

        public static IStateTrigger LicenseExpired { get; } = new LicenseExpiredTrigger();

        /// <summary>
        /// Fired from the ConfirmUninstall page and leads on to the uninstall work.
        /// </summary>
        public static IStateTrigger UninstallConfirmed { get; } = new UninstallConfirmedTrigger(); // The user has confirmed the uninstallation

        /// <summary>
        /// Fired both when the user logs in and when the user skips login, so the flow continues
        /// the same way in either case.
        /// </summary>
        public static IStateTrigger LoggedIn { get; } = new LoggedInChosenTrigger(); // The user has either skipped login or has successfully logged in
    }
}
