/*
 * Turns each bundle package that no Melrezo entry names into a Package with only its id and
 * display name.
 */
using System.Collections.Generic;
using System.Linq;
using CESInstall.Model;
using CESInstall.PersistenceModel.Bundle.DTO;

namespace CESInstall.Bundle
{
    /// <summary>
    /// Prerequisites are the bundle packages that no Melrezo entry refers to.
    /// </summary>
    public class PrerequisitePackageFactory
    {
        public static IEnumerable<Package> GetPackages(BundleInfo bundleInfo)
        {
            var packages = bundleInfo.Packages;
            var melrezoPackageInfos = bundleInfo.MelrezoPackages;

            // With no Melrezo entries, All is true for every package, so every package is
            // returned; the query runs only when enumerated.
            return packages.Where(packageInfo => melrezoPackageInfos.All(melrezoPackageInfo => packageInfo.Id != melrezoPackageInfo.Id)).Select(packageInfo => new Package(packageInfo.Id, packageInfo.DisplayName));
        }
    }
}
