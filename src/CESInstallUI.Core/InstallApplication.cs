using System;
using System.Windows;
using CESInstallUI.Core.EventAggregator;
using CESInstall.Model;

namespace CESInstallUI.Core
{
    /// <summary>
    /// Extended from Application (the type needed for the shell)
    /// By doing this we can better encapsulate a lot of the references.
    /// The reference to the framework will only be held for split second by the shell (when the installation is finished)
    /// The rest of the time all references we be held onto by this Application
    /// </summary>
    public abstract class InstallApplication : Application
    {
        /// <summary>
        /// All four services are guaranteed non-null after construction; derived applications can
        /// use them without checks.
        /// </summary>
        protected IInstallationEnvironment installationEnvironment;
        protected IPackageManager packageManager;
        protected IInstallationEvents installationEvents;
        protected IEventAggregator eventAggregator;

        public InstallApplication(IInstallationEnvironment installationEnvironment, IPackageManager packageManager,
                                   IInstallationEvents installationEvents, IEventAggregator aggregator)
        {
            // Argument order matters only for which name the exception reports; the first null
            // found is the one thrown.
            this.installationEnvironment = installationEnvironment ?? throw new ArgumentNullException("installationEnvironment");
            this.packageManager = packageManager ?? throw new ArgumentNullException("packageManager");
            this.installationEvents = installationEvents ?? throw new ArgumentNullException("installationEvents");
            this.eventAggregator = aggregator ?? throw new ArgumentNullException("aggregator");
        }
    }
}
