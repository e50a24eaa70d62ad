/*
 * Contract for one licence entry: id, product, description, group, optional expiry and a check for
 * whether it is active.
 */
using System;

namespace CESInstall.Model.Licensing
{
    public interface ILicense
    {
        string Id { get; }
        LicensedProduct Product { get; }
        string Description { get; }
        LicenseGroup Group { get; }
        bool Expires { get; }
        DateTime Expiry { get; }
        bool IsActive();
    }
}
