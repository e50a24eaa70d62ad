/*
 * Keeps the full list of Melrezo packages and the prerequisite packages, and narrows the Melrezo
 * list to the ones a licence covers. SetLicensedPackages rebuilds the licensed list from licence
 * ids, then unselects any selected package outside it. SelectedPackages and SizeOfSelectedPackages
 * are worked out from that list each time they are read. Every selection change on any Melrezo
 * package is passed on as PackagesChanged, so listeners can refresh without watching each package.
 * Until SetLicensedPackages runs, the licensed list is empty, so no package counts as selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CESInstall.Model;

namespace CESInstallUI.Model
{
    public class PackageManager : IPackageManager
    {
        private readonly IList<MelrezoPackage> licensedPackages = new List<MelrezoPackage>();
        private IEnumerable<Package> PrerequisitePackages { get; }

        public PackageManager(IEnumerable<MelrezoPackage> melrezoPackages, IEnumerable<Package> prerequisitePackages)
        {
            MelrezoPackages = melrezoPackages ?? throw new ArgumentNullException(nameof(melrezoPackages));
            // Subscribes to each package once, at construction. The handler reports this manager
            // as the sender, so listeners learn that something changed but not which package.
            foreach (var package in MelrezoPackages)
            {
                package.SelectedChanged += (sender, e) => PackagesChanged?.Invoke(this, new EventArgs());
            }
            PrerequisitePackages = prerequisitePackages ?? throw new ArgumentNullException(nameof(prerequisitePackages));
        }

        public IEnumerable<MelrezoPackage> MelrezoPackages { get; }

        public virtual IList<MelrezoPackage> LicensedPackages => licensedPackages;

        public IEnumerable<MelrezoPackage> SelectedPackages => LicensedPackages.Where(p => p.Selected);

        public event EventHandler PackagesChanged;

        public void SetLicensedPackages(IList<string> licensedPackageIds)
        {
            // Starts from empty, so a second call replaces the licensed set instead of adding to
            // it.
            licensedPackages.Clear();

            foreach (var package in MelrezoPackages)
            {
                // Licence ids match without regard to case, and the list keeps the order of
                // MelrezoPackages, not the order of the ids. For example, the id "mi_database"
                // licenses a package whose LicenseId is "MI_Database".
                if (licensedPackageIds.Contains(package.LicenseId, StringComparer.OrdinalIgnoreCase))
                {
                    licensedPackages.Add(package);
                }
            }

            // previously selected before setting licensed packages. 
            // e.g. MI_Database package is selected by default but not licensed by the user
            // MI_Database should be unselected
            SetSelectedPackages();
        }

        private void SetSelectedPackages()
        {
            foreach (var package in MelrezoPackages)
            {
                // Only ever clears a selection: a selected licensed package stays selected, and an
                // unselected package is left alone. The assignment raises SelectedChanged even
                // when the value stays true, so each selected package raises PackagesChanged once
                // per call.
                if (package.Selected)
                {
                    package.Selected = licensedPackages.Contains(package);
                }
            }
        }

        public Package GetPackage(string id)
        {
            // Melrezo packages win over prerequisites that share an id; the id match is
            // case-sensitive, unlike licence id matching.
            return MelrezoPackages.FirstOrDefault(p => p.Id == id)
                ?? PrerequisitePackages.FirstOrDefault(p => p.Id == id);
        }

        public MelrezoPackage GetMelrezoPackage(string id)
        {
            return MelrezoPackages.FirstOrDefault(package => package.Id == id);
        }

        public MelrezoPackage GetMelrezoPackage(PackageDownloadUri packageDownloadUri)
        {
            // Matches on licence id, not package id, ignoring case, and returns null when no
            // package carries that licence.
            return MelrezoPackages.FirstOrDefault(p => string.Equals(p.LicenseId, packageDownloadUri.LicenseId, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Adds up InstalledSize over the licensed, selected packages each time it is read, and
        /// gives 0 when there are none.
        /// </summary>
        public long SizeOfSelectedPackages => SelectedPackages.Sum(p => p.InstalledSize);
    }
}
