/*
 * Contract for the package list: all Melrezo packages, the licensed and selected subsets with
 * their total size, lookups by id or download entry, and a change event. SetLicensedPackages sets
 * the licensed subset.
 */
using System;
using System.Collections.Generic;

namespace CESInstall.Model
{
    public interface IPackageManager
    {
        IList<MelrezoPackage> LicensedPackages { get; }

        IEnumerable<MelrezoPackage> MelrezoPackages { get; }

        IEnumerable<MelrezoPackage> SelectedPackages { get; }
        long SizeOfSelectedPackages { get; }

        Package GetPackage(string id);
        MelrezoPackage GetMelrezoPackage(string id);
        MelrezoPackage GetMelrezoPackage(PackageDownloadUri packageDownloadUri);
        event EventHandler PackagesChanged;
        void SetLicensedPackages(IList<string> licensedPackageIds);
    }
}
