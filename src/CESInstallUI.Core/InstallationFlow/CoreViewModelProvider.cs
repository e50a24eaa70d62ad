/*
 * Maps installation states to wizard page view models in an abstract provider. The constructor
 * checks its dependencies and builds one view model per handled state up front. Get compares the
 * requested state by reference against the CoreInstallationStates singletons and returns the
 * matching prebuilt instance. Any other state throws, and Get is virtual, so derived providers can
 * handle further states before falling back to it.
 */
using System;
using CESInstall.Model;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;

namespace CESInstallUI.Core.InstallationFlow
{
    /// <summary>
    /// Provides view models for the core installation states.
    ///
    /// Throws an <see cref="InstallationStateUnhandledException"/> for any other state,
    /// e.g. <see cref="CoreInstallationStates.Finished"/>
    /// and <see cref="CoreInstallationStates.LegalNotice" />.
    ///
    /// We strive to never return any view model which is shared between states
    /// to decouple states from each other.
    /// </summary>
    public abstract class CoreViewModelProvider : IViewModelProvider<WizardPageViewModel>
    {
        /// <summary>
        /// Protected so derived providers can build their own view models from the same
        /// environment.
        /// </summary>
        protected readonly IInstallationEnvironment installationEnvironment;

        /// <summary>
        /// Each view model is created once, so repeated calls to Get for a state return the same
        /// instance.
        /// </summary>
        private readonly DetectAndUpdateViewModel detectAndUpdateViewModel;
        private readonly RestartViewModel restartViewModel;
        private readonly ProgressViewModel progressViewModel;
        private readonly ConfirmUninstallViewModel confirmUninstallViewModel;

        public CoreViewModelProvider(
            IInstallationEnvironment installationEnvironment,
            IPackageManager packageManager,
            IInstallationEvents installationEvents,
            IEventAggregator eventAggregator)
        {
            this.installationEnvironment =
                installationEnvironment ?? throw new ArgumentNullException(nameof(installationEnvironment));
            // These dependencies are only passed into the view models, so they are checked here
            // but never stored.
            if (packageManager == null) throw new ArgumentNullException(nameof(packageManager));
            if (installationEvents == null) throw new ArgumentNullException(nameof(installationEvents));
            if (eventAggregator == null) throw new ArgumentNullException(nameof(eventAggregator));

            detectAndUpdateViewModel = new DetectAndUpdateViewModel(
                installationEnvironment,
                installationEvents,
                eventAggregator);

            progressViewModel = new ProgressViewModel(
                installationEnvironment,
                packageManager,
                installationEvents,
                eventAggregator);

            restartViewModel =
                new RestartViewModel(installationEnvironment, eventAggregator);

            confirmUninstallViewModel = new ConfirmUninstallViewModel(installationEnvironment);
        }

        /// <summary>
        /// The == comparison on the interface is a reference check, which works because the core
        /// states are static singletons.
        /// </summary>
        public virtual WizardPageViewModel Get(IInstallationState state)
        {
            if (state == CoreInstallationStates.ConfirmUninstall)
            {
                return confirmUninstallViewModel;
            }

            if (state == CoreInstallationStates.DetectAndUpdate)
            {
                return detectAndUpdateViewModel;
            }

            if (state == CoreInstallationStates.Progress)
            {
                return progressViewModel;
            }

            if (state == CoreInstallationStates.Restart)
            {
                return restartViewModel;
            }

            // Reached for states that have no core view model, such as LegalNotice, Finished or
            // Login.
            throw new InstallationStateUnhandledException(state);
        }
    }
}
