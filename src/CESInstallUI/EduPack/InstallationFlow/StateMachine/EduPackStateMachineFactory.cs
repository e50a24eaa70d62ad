/*
 * Builds the Stateless state machine that drives the EduPack installer's screens, choosing an
 * install or uninstall graph from the environment. The install graph runs from detection/update
 * through the legal notice, then either straight to language and package selection or through
 * login, license-type and layout-or-install choices, and ends at progress, then finished or
 * restart. Two branches are decided when their trigger fires by querying the package manager, so
 * its state at that moment picks the route. The uninstall graph is a short chain from confirmation
 * to progress.
 */
using CESInstall.Model.EduPack;
using CESInstallUI.Core;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Stateless;
using System.Linq;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public class EduPackStateMachineFactory : IStateMachineFactory<IEditionPackageManager>
    {
        public StateMachine<IInstallationState, IStateTrigger> Create(IInstallationEnvironment installationEnvironment, IEditionPackageManager packageManager)
        {
            // The uninstall path does not use the package manager.
            if (installationEnvironment.IsUninstalling)
                return ConfigureStateMachineForUninstall();
            return ConfigureStateMachineForInstall(packageManager);
        }

        private static StateMachine<IInstallationState, IStateTrigger> ConfigureStateMachineForInstall(IEditionPackageManager packageManager)
        {
            // Starts at DetectAndUpdate; by default Stateless throws if a trigger is fired that
            // the current state does not permit.
            var result = new EduPackStateMachine(CoreInstallationStates.DetectAndUpdate);

            result.Configure(CoreInstallationStates.DetectAndUpdate)
                .Permit(CoreStateTriggers.NoUpdateAvailable, CoreInstallationStates.LegalNotice)
                .Permit(CoreStateTriggers.DeclinedUpdate, CoreInstallationStates.LegalNotice)
                .Permit(CoreStateTriggers.AcceptUpdate, CoreInstallationStates.Progress);

            // Evaluated when the trigger fires: if LicensedPackages has any entry, login is
            // skipped and the flow goes to ChooseUILanguage; an empty sequence routes to Login.
            result.Configure(CoreInstallationStates.LegalNotice)
                  .PermitDynamic(CoreStateTriggers.LegalNoticeAccepted,
                                 () => packageManager.LicensedPackages.Any() ? EduPackInstallationStates.ChooseUILanguage : CoreInstallationStates.Login);

            // An expired license or no packages ends the flow; a successful login adds the
            // EnrollmentOrPerpetual choice only when licensing is mixed, otherwise it goes
            // straight to LayoutOrInstall.
            result.Configure(CoreInstallationStates.Login)
                  .Permit(CoreStateTriggers.LicenseExpired, CoreInstallationStates.Finished)
                  .Permit(CoreStateTriggers.NoPackagesAvailable, CoreInstallationStates.Finished)
                  .PermitDynamic(CoreStateTriggers.LoggedIn, () => packageManager.IsMixedPerpetualAndEnrolment
                                                                                ? EduPackInstallationStates.EnrollmentOrPerpetual
                                                                                : EduPackInstallationStates.LayoutOrInstall);

            result.Configure(EduPackInstallationStates.EnrollmentOrPerpetual)
                  .Permit(EduPackStateTriggers.LicenseTypeSelected, EduPackInstallationStates.LayoutOrInstall);

            // Layout leads to edition selection, install leads to language then package selection;
            // both routes end at Progress.
            result.Configure(EduPackInstallationStates.LayoutOrInstall)
                  .Permit(CoreStateTriggers.NoPackagesAvailable, CoreInstallationStates.Finished)
                  .Permit(EduPackStateTriggers.LayoutSelected, EduPackInstallationStates.SelectEdition)
                  .Permit(EduPackStateTriggers.InstallSelected, EduPackInstallationStates.ChooseUILanguage)
                  .Permit(CoreStateTriggers.FatalError, CoreInstallationStates.Finished);
            
            result.Configure(EduPackInstallationStates.ChooseUILanguage)
                .Permit(EduPackStateTriggers.UILanguageChosen, EduPackInstallationStates.SelectPackages);

            result.Configure(EduPackInstallationStates.SelectPackages)
                  .Permit(CoreStateTriggers.NoPackagesAvailable, CoreInstallationStates.Finished)
                  .Permit(CoreStateTriggers.PackagesSelected, CoreInstallationStates.Progress);

            result.Configure(EduPackInstallationStates.SelectEdition)
                  .Permit(CoreStateTriggers.NoPackagesAvailable, CoreInstallationStates.Finished)
                  .Permit(EduPackStateTriggers.EditionSelected, CoreInstallationStates.Progress)
                  .Permit(CoreStateTriggers.FatalError, CoreInstallationStates.Finished);

            // Finished and Restart get no outgoing transitions here, so they act as end states.
            result.Configure(CoreInstallationStates.Progress)
                .Permit(CoreStateTriggers.RestartRequired, CoreInstallationStates.Restart)
                .Permit(CoreStateTriggers.InstallComplete, CoreInstallationStates.Finished);

            return result;
        }

        private static StateMachine<IInstallationState, IStateTrigger> ConfigureStateMachineForUninstall()
        {
            var result = new EduPackStateMachine(CoreInstallationStates.ConfirmUninstall);

            result.Configure(CoreInstallationStates.ConfirmUninstall)
                .Permit(CoreStateTriggers.UninstallConfirmed, CoreInstallationStates.DetectAndUpdate);

            // Here DetectAndUpdate permits only NoUpdateAvailable, so the update triggers used
            // during install are not accepted while uninstalling.
            result.Configure(CoreInstallationStates.DetectAndUpdate)
                .Permit(CoreStateTriggers.NoUpdateAvailable, CoreInstallationStates.Progress);

            result.Configure(CoreInstallationStates.Progress)
                .Permit(CoreStateTriggers.InstallComplete, CoreInstallationStates.Finished)
                .Permit(CoreStateTriggers.RestartRequired, CoreInstallationStates.Restart);

            return result;
        }

        /// <summary>
        /// Adds nothing to the base class; instances are returned typed as the plain Stateless
        /// machine.
        /// </summary>
        private class EduPackStateMachine : StateMachine<IInstallationState, IStateTrigger>
        {
            public EduPackStateMachine(IInstallationState initialState) : base(initialState)
            {
            }
        }
    }
}
