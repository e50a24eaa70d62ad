/*
 * Reports the disk space needed for an edition-based install as the size of the package manager's
 * currently selected edition. It raises InstallSizeChanged whenever the package manager signals a
 * new edition selection, so listeners know to read the value again.
 */
using CESInstall.Model.EduPack;
using CESInstallUI.Core.DiskSpaceRequired;
using System;
namespace CESInstallUI.EduPack.DiskSpaceRequired
{
    public class DistributionRouteDiskSpaceRequired : IDiskSpaceRequired
    {
        private readonly IEditionPackageManager packageManager;
        public event EventHandler InstallSizeChanged;
        public DistributionRouteDiskSpaceRequired(IEditionPackageManager packageManager)
        {
            this.packageManager = packageManager ?? throw new ArgumentNullException(nameof(packageManager));
            packageManager.EditionSelected += OnEditionSelected;
        }

        /// <summary>
        /// Not cached: each read goes to the package manager's current edition.
        /// </summary>
        public long DiskSpaceRequired => packageManager.SelectedEdition.DiskSpaceRequired;

        private void OnEditionSelected(object sender, EventArgs e)
        {
            InstallSizeChanged?.Invoke(this, new EventArgs());
        }
    }
}
