/*
 * Adapts a PackageManager for edition-aware use. Package queries, license setting and the
 * PackagesChanged event pass straight through to the wrapped manager, while this class keeps its
 * own list of licensed editions. SetEditions rebuilds that list by matching each edition's license
 * ids against the wrapped manager's packages. LicensedEditions filters the list by renewal type,
 * and SelectedEdition marks one edition as selected and raises EditionSelected. Until SetEditions
 * has run, the list is empty, so SelectedEdition is null and PackageIsInSelectedEdition throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstallUI.Model;

namespace CESInstall.Model.EduPack
{
    public class EduPackPackageManager : IEditionPackageManager
    {
        private readonly PackageManager wrappedPackageManager;
        /// <summary>
        /// SetEditions clears and refills this same list instance rather than replacing it, so a
        /// list obtained earlier from LicensedEditions(RenewalType.All) reflects later calls.
        /// </summary>
        private IList<LicensedEdition> licensedEditions = new List<LicensedEdition>();

        public EduPackPackageManager(PackageManager wrappedPackageManager)
        {
            this.wrappedPackageManager = wrappedPackageManager;
        }

        public virtual IList<MelrezoPackage> LicensedPackages => wrappedPackageManager.LicensedPackages;

        public IEnumerable<MelrezoPackage> MelrezoPackages => wrappedPackageManager.MelrezoPackages;

        public IEnumerable<MelrezoPackage> SelectedPackages => wrappedPackageManager.SelectedPackages;

        public long SizeOfSelectedPackages => wrappedPackageManager.SizeOfSelectedPackages;

        public Package GetPackage(string id) => wrappedPackageManager.GetPackage(id);

        public MelrezoPackage GetMelrezoPackage(string id) => wrappedPackageManager.GetMelrezoPackage(id);

        public MelrezoPackage GetMelrezoPackage(PackageDownloadUri packageDownloadUri) =>
            wrappedPackageManager.GetMelrezoPackage(packageDownloadUri);

        /// <summary>
        /// Handlers are added to and removed from the wrapped manager's event, so that manager
        /// stores and raises them.
        /// </summary>
        public event EventHandler PackagesChanged
        {
            add => wrappedPackageManager.PackagesChanged += value;
            remove => wrappedPackageManager.PackagesChanged -= value;
        }

        public void SetLicensedPackages(IList<string> licensedPackageIds)
        {
            wrappedPackageManager.SetLicensedPackages(licensedPackageIds);
        }

        /// <summary>
        /// All returns the live list itself, while the other values return new filtered lists.
        /// Perpetual is tested first, so a value with both the Perpetual and Enrolment bits that is
        /// not All yields only perpetual editions.
        /// </summary>
        public IList<LicensedEdition> LicensedEditions(RenewalType renewalType = RenewalType.All)
        {
            if (renewalType == RenewalType.All)
            {
                return licensedEditions;
            }
            if ((renewalType & RenewalType.Perpetual) == RenewalType.Perpetual)
            {
                return licensedEditions.Where(e => e.IsSchedulePerpetual).ToList();
            }
            if ((renewalType & RenewalType.Enrolment) == RenewalType.Enrolment)
            {
                return licensedEditions.Where(e => !e.IsSchedulePerpetual).ToList();
            }

            // Reached only when the value has neither the Perpetual nor the Enrolment bit.
            throw new InvalidEnumArgumentException($"Invalid renewal type {renewalType}");
        }

        public void SetEditions(List<Edition> editions)
        {
            licensedEditions.Clear();

            foreach (var edition in editions)
            {
                // This query stays lazy, so an edition's packages are read from MelrezoPackages
                // each time they are enumerated, not when the edition is set.
                var packages =
                    MelrezoPackages
                    .Where(package => edition.Packages
                            .Any(p => p.LicenseId == package.LicenseId));

                licensedEditions.Add(new LicensedEdition(edition.Name,
                    edition.IsSchedulePerpetual,
                    packages,
                    edition.IsAggregation));
            }
        }

        /// <summary>
        /// Grouping on the flag gives at most two groups, so this is true only when both perpetual
        /// and non-perpetual editions exist, and false for an empty list.
        /// </summary>
        public bool IsMixedPerpetualAndEnrolment => LicensedEditions()
                                                        .GroupBy(e => e.IsSchedulePerpetual)
                                                        .Count() > 1;

        public LicensedEdition SelectedEdition
        {
            get
            {
                return LicensedEditions()
                    .FirstOrDefault(edition => edition.Selected);
            }

            set
            {
                // Every listed edition is deselected first, so at most one listed edition is
                // selected afterwards. A null value throws on the next line, after all editions
                // are already cleared.
                foreach (var edition in LicensedEditions())
                {
                    edition.Selected = false;
                }

                value.Selected = true;

                // Raised on every set, even when the same edition is selected again.
                EditionSelected?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The package check runs the selected edition's lazy query, so it reflects the wrapped
        /// manager's current packages. Packages are matched by Id, not by LicenseId.
        /// </summary>
        public bool PackageIsInSelectedEdition(string packageId)
        {
            if (SelectedEdition == null)
            {
                throw new NullReferenceException("No edition is selected");
            }
            return SelectedEdition.Packages.FirstOrDefault(package => package.Id == packageId) != null;
        }

        public event EventHandler EditionSelected;
    }
}
