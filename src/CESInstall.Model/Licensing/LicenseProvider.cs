/*
 * Holds one holder's licences and answers lookups by product or by id ignoring case, and offers a
 * sorted view of the active licences. Lookups search every licence, active or not, and return the
 * first match.
 */
using System.Collections.Generic;
using System.Linq;

namespace CESInstall.Model.Licensing
{
    public class LicenseProvider : ILicenseProvider
    {
        public IEnumerable<ILicense> Licenses { get; }

        public string Organization { get; }

        public string Name { get; }

        public ILicense MainLicense { get; }

        public LicenseSector Sector { get; }

        public LicenseProvider(string organization, string name, LicenseSector sector, IEnumerable<ILicense> licenses, ILicense mainLicense)
        {
            Name = name;
            Organization = organization;
            Sector = sector;
            Licenses = licenses;
            MainLicense = mainLicense;
        }

        /// <summary>
        /// Sort order: group in declared order, then licences that expire before those that never
        /// do, then earliest expiry, then the main licence before the others, then description. For
        /// example, two active Software licences expiring on days 5 and 9 list the day-5 one first.
        /// Licences that never expire share the default Expiry, so the later keys decide their
        /// order.
        /// </summary>
        public IEnumerable<ILicense> ActiveLicenses => Licenses.Where(l => l.IsActive()).OrderBy(l => l.Group).ThenByDescending(l => l.Expires).ThenBy(l => l.Expiry).ThenByDescending(l => l == MainLicense).ThenBy(l => l.Description);

        public bool IsActive(LicensedProduct product)
        {
            // Returns false when no licence has that product. It also returns false when the first
            // match is inactive, even if a later licence with the same product is active.
            return GetLicense(product)?.IsActive() ?? false;
        }

        public bool IsActive(string id)
        {
            return GetLicense(id)?.IsActive() ?? false;
        }

        public ILicense GetLicense(LicensedProduct product)
        {
            return Licenses.FirstOrDefault(f => f.Product == product);
        }

        public ILicense GetLicense(string id)
        {
            // Matches ids ordinally, ignoring case.
            return Licenses.FirstOrDefault(f => string.Equals(f.Id, id, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
