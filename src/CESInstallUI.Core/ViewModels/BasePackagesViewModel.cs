/*
 * Base wizard page for choosing packages. When it becomes the current page, an empty package list
 * publishes NoPackagesAvailable and skips ahead with the matching trigger; otherwise it asks the
 * install-location view model to check disk space. The install command advances with
 * PackagesSelected, and the close command asks the wizard to close, both through the
 * WizardPageViewModel events. A DetectPackageComplete handler locks the install path once the main
 * package is detected as already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core.ViewModels
{
    public class BasePackagesViewModel<TPackageViewModel> : WizardPageViewModel
    {
        protected readonly IEventAggregator eventAggregator;
        protected readonly IInstallationEnvironment installationEnvironment;
        /// <summary>
        /// Derived classes fill this. It must be non-null before the page becomes current, because
        /// OnCurrentPage calls Any on it.
        /// </summary>
        protected IEnumerable<TPackageViewModel> packages;

        public BasePackagesViewModel(IInstallationEnvironment installationEnvironment, IInstallationEvents installationEvents, IEventAggregator eventAggregator, ISelectLocationViewModel selectInstallLocationViewmodel)
        {
            this.installationEnvironment = installationEnvironment ?? throw new ArgumentNullException(nameof(installationEnvironment));
            this.eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));

            InstallCommand = new DelegateCommand(OnInstall);
            CloseCommand = new DelegateCommand(OnClose);
            InstallLocationViewModel = selectInstallLocationViewmodel;

            installationEvents.DetectPackageComplete += DetectPackageComplete;
        }

        public DelegateCommand InstallCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public IEnumerable<TPackageViewModel> Packages
        {
            get
            {
                return packages;
            }
        }

        public ISelectLocationViewModel InstallLocationViewModel { get; }

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log($"Entering {GetType().Name}", LogLevel.Verbose);
            // An empty list publishes NoPackagesAvailable, fires the matching trigger and returns
            // before the disk-space check.
            if (!packages.Any())
            {
                eventAggregator.Publish(new NoPackagesAvailable());
                OnRequestNext(CoreStateTriggers.NoPackagesAvailable);
                return;
            }

            InstallLocationViewModel.CheckForDiskSpace();
        }

        /// <summary>
        /// Virtual so derived pages can act before advancing; the base only fires PackagesSelected.
        /// </summary>
        protected virtual void OnInstall()
        {
            OnRequestNext(CoreStateTriggers.PackagesSelected);
        }

        private void OnClose()
        {
            OnRequestClose();
        }

        private void DetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            string mainPackageId = installationEnvironment.MainPackageID;
            // The path is locked only when the main package is Present. Other packages or states
            // leave CanModifyTargetPath unchanged, so an existing install keeps its location.
            if (e.PackageId == mainPackageId && e.State == PackageState.Present)
            {
                InstallLocationViewModel.CanModifyTargetPath = false;
            }
        }
    }
}
