namespace CESInstallUI.Core.EventAggregator.Events
{
    /// <summary>
    /// One installer has requested that the computer be restarted before the installation continues.
    ///
    /// The user can be required to restart the computer before continuing.
    /// </summary>
    public class RestartRequired
    {
        /// <summary>
        /// Package identifies which installer asked for the restart.
        /// </summary>
        public RestartRequired(CESInstall.Model.Package package)
        {
            Package = package;
        }

        /// <summary>
        /// The package that requires the restart.
        /// </summary>
        public CESInstall.Model.Package Package { get; }
    }
}
