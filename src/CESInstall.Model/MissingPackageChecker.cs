/*
 * Lists the download entries whose licence id matches no package's LicenseId, comparing ordinally
 * with case. With no packages, every entry is returned, and the filter runs only when the result
 * is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace CESInstall.Model
{
    public class MissingPackageChecker
    {
        public static IEnumerable<PackageDownloadUri> MissingPackages(IEnumerable<MelrezoPackage> melrezoPackages, IEnumerable<PackageDownloadUri> downloadPackages)
        {
            return downloadPackages.Where(msiPackage => melrezoPackages.All(melrezoPackage => melrezoPackage.LicenseId != msiPackage.LicenseId));
        }
    }
}
