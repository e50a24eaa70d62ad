/*
 * Groups a set of Melrezo packages under a display name, with a user selection flag and a
 * perpetual-schedule flag. Selected is a plain property and raises no change event.
 */
using System.Collections.Generic;
using System.Linq;

namespace CESInstall.Model
{
    public class LicensedEdition
    {
        public IEnumerable<MelrezoPackage> Packages { get; }

        public string DisplayName { get; }

        public bool Selected { get; set; }

        public bool IsSchedulePerpetual { get; }

        public LicensedEdition(string name, bool isSchedulePerpetual, IEnumerable<MelrezoPackage> packages, bool isAggregation = false)
        {
            DisplayName = name;
            IsSchedulePerpetual = isSchedulePerpetual;
            Packages = packages;
            IsAggregation = isAggregation;
        }
        public bool IsAggregation { get; }

        /// <summary>
        /// Worked out again on each read from the packages' installed sizes; 0 for an empty set.
        /// </summary>
        public long DiskSpaceRequired => Packages.Sum(package => package.InstalledSize);
    }
}
