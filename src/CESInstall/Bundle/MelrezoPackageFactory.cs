using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using CESInstall.Extensions;
using CESInstall.Model;
using CESInstall.PersistenceModel.Bundle.DTO;
using Melrezo.MyMelrezo.DTO.CES.Serialization;

namespace CESInstall.Bundle
{
    /// <summary>
    /// Builds product packages by joining each Melrezo entry to the bundle package with the same
    /// id.
    /// </summary>
    public class MelrezoPackageFactory
    {
        public static IEnumerable<MelrezoPackage> GetPackages(BundleInfo bundleInfo, IEnumerable<DownloadPackageDTO> downloadPackages = null)
        {
            var packages = bundleInfo.Packages;
            var melrezoPackageInfos = bundleInfo.MelrezoPackages;
            var packageInfos = new List<MelrezoPackage>();
            foreach (var melrezoPackageInfo in melrezoPackageInfos)
            {
                // First throws when a Melrezo entry has no matching bundle package, so every entry
                // must name an existing package.
                var package = packages.First(pInfo => pInfo.Id == melrezoPackageInfo.Id);
                // A missing Language attribute yields the invariant culture, which every UI
                // culture chain reaches, so such packages start selected.
                CultureInfo cultureInfo = melrezoPackageInfo.Language != null
                    ? new CultureInfo(melrezoPackageInfo.Language)
                    : CultureInfo.InvariantCulture;
                // DownloadUri is null when no download list is given, and also for a package id
                // absent from it, since FirstOrDefault then gives the empty DownloadPackageDTO struct.
                var melrezoPackage = new MelrezoPackage.Builder
                {
                    Id = package.Id,
                    Description = package.Description,
                    DisplayName = package.DisplayName,
                    InstalledSize = package.InstalledSize,
                    InstallCondition = package.InstallCondition,
                    DownloadUri = downloadPackages == null? null:downloadPackages.FirstOrDefault(dp => dp.Key == melrezoPackageInfo.Id).DownloadUrl,
                    Optional = melrezoPackageInfo.Optional == YesOrNo.Yes,
                    GroupName = melrezoPackageInfo.GroupName,
                    LicenseId = melrezoPackageInfo.LicenseId,
                    CultureInfo = cultureInfo,
                    Selected = Thread.CurrentThread.CurrentUICulture.IsEqualOrParentsEqual(cultureInfo)
                }.Build();
                packageInfos.Add(melrezoPackage);
            }
            return packageInfos;
        }
    }
}
