/*
 * Contract for one holder's licences: organisation, name, sector and main licence, lookups by
 * product or id, and the sorted list of active licences.
 */
using System.Collections.Generic;

namespace CESInstall.Model.Licensing
{
    public interface ILicenseProvider
    {
        string Organization { get; }
        string Name { get; }
        ILicense MainLicense { get; }
        LicenseSector Sector { get; }

        bool IsActive(LicensedProduct product);
        bool IsActive(string id);

        ILicense GetLicense(LicensedProduct product);
        ILicense GetLicense(string id);
        IEnumerable<ILicense> ActiveLicenses { get; }
    }
}
