/*
 * Builds the list of optional licensed packages that the user can tick, each wrapped in a view
 * model that reads and writes the underlying package directly. The list is rebuilt from the
 * package manager every time the page becomes current, before the base page logic runs.
 */
using System;
using System.Linq;
using CESInstall.Model;
using CESInstallUI.Core;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.ViewModels;

namespace CESInstallUI.ViewModels
{
    public class EduPackPackagesViewModel : BasePackagesViewModel<EduPackPackageViewModel>
    {
        private readonly IPackageManager packageManager;

        public EduPackPackagesViewModel(IInstallationEnvironment installationEnvironment, IPackageManager packageManager, IInstallationEvents installationEvents, IEventAggregator eventAggregator, ISelectLocationViewModel selectInstallLocationViewmodel) : base(installationEnvironment, installationEvents, eventAggregator, selectInstallLocationViewmodel)
        {
            if (packageManager == null) throw new ArgumentNullException(nameof(packageManager));
            this.packageManager = packageManager;
        }
        
        protected override void OnCurrentPage()
        {
            // This is assigned before the base call, and packages not marked optional are left
            // out.
            this.packages = this.packageManager.LicensedPackages.Where(p => p.Optional).Select(p => new EduPackPackageViewModel(p)).ToList();
            base.OnCurrentPage();
        }
    }

    public class EduPackPackageViewModel
    {
        private readonly MelrezoPackage melrezoPackage;

        public EduPackPackageViewModel(MelrezoPackage melrezoPackage)
        {
            this.melrezoPackage = melrezoPackage;
        }

        public string DisplayName => this.melrezoPackage.DisplayName;
        public string Description => this.melrezoPackage.Description;
        /// <summary>
        /// Group names are resource keys that resolve to display text, and a package without a
        /// group yields null.
        /// </summary>
        public string GroupName => this.melrezoPackage.GroupName != null ?  EduPack.Resource.GetResourceString(this.melrezoPackage.GroupName) : null;
        public bool Selected
        {
            get { return this.melrezoPackage.Selected; }
            // This writes straight to the package, so the selection is held on the shared package
            // object and not in this view model.
            set { this.melrezoPackage.Selected = value; }
        }
    }
}
