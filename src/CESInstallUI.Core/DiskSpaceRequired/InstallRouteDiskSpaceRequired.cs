/*
 * Supplies the required disk space from the package manager's total size of selected packages. It
 * re-raises the manager's package-change notifications as InstallSizeChanged events.
 */
using System;
using CESInstall.Model;

namespace CESInstallUI.Core.DiskSpaceRequired
{
    public class InstallRouteDiskSpaceRequired : IDiskSpaceRequired
    {
        private readonly IPackageManager packageManager;

        public InstallRouteDiskSpaceRequired(IPackageManager packageManager)
        {
            this.packageManager = packageManager ?? throw new ArgumentNullException("packageManager");
            // Without this subscription, listeners would not learn that the package selection
            // changed the size.
            packageManager.PackagesChanged += OnPackagesChanged;
        }

        public long DiskSpaceRequired
        {
            get
            {
                // Read live on every call, so the value reflects the current selection.
                return packageManager.SizeOfSelectedPackages;
            }
        }

        private void OnPackagesChanged(object sender, EventArgs e)
        {
            InstallSizeChanged?.Invoke(this, new EventArgs());
        }

        public event EventHandler InstallSizeChanged;
    }
}
