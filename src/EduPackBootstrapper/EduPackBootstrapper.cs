/*
 * Installer front end hooked into the WiX burn engine through the assembly attribute. It takes the
 * editions download URL from the command line or the engine's secure variable, builds the package
 * manager from the bundle's info, and runs an interactive install application that gets async
 * downloaders for editions and the license. When editions arrive, it adds one combined edition per
 * schedule type (perpetual or term) if that type has at least two editions, then passes the list
 * to the package manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bootstrapper.Core;
using CESInstall.Bundle;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using CESInstall.PersistenceModel;
using CESInstall.PersistenceModel.Bundle.DTO;
using CESInstall.PersistenceModel.EduPack.MyMelrezo;
using CESInstall.PersistenceModel.MyMelrezo;
using CESInstallUI.Core.CommandLine;
using CESInstallUI;
using Melrezo.MyMelrezo.DTO.CES.Serialization.V3;
using Melrezo.Web.RestClient;
using CESInstallUI.Model;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

[assembly: BootstrapperApplication(typeof(EduPack.Bootstrapper.EduPackBootstrapper))]

namespace EduPack.Bootstrapper
{
    public class EduPackBootstrapper : WixBootstrapper<IEditionPackageManager>
    {
        /// <summary>
        /// Set in OnParseCommandLine and read when the editions downloader is built.
        /// </summary>
        private string downloadServiceEditionsUrl;

        protected override void OnParseCommandLine(InstallCommandLineParser cl)
        {
            // A command-line value takes priority; otherwise the engine's secure variable is
            // turned into a plain string.
            downloadServiceEditionsUrl = cl.DownloadServiceEditions ?? 
                Engine.SecureStringVariables["DownloadServiceEditions"].ConvertToUnsecureString();
        }

        protected override int RunInteractiveInstaller()
        {
            // Relies on downloadServiceEditionsUrl already being set by OnParseCommandLine.
            var editionsDownloaderAsync = new EditionsDownloaderAsync(
                new DownloaderAsync<List<EditionDTO>>(new ProxyRestClientFactory<List<EditionDTO>>(downloadServiceEditionsUrl)));

            editionsDownloaderAsync.DownloadSuccessful += EditionsDownloadedSuccessfully;

            var licenseDownloaderAsync = new LicenseDownloaderAsync(
                new DownloaderAsync<string>(new ProxyRestClientFactory(installationEnvironment.DownloadServiceLicenseUrl)));

            licenseDownloaderAsync.DownloadSuccessful += LicenseDownloadedSuccessfully;

            var app = new EduPackInstallApplication(installationEnvironment, PackageManager, installationEvents, 
                eventAggregator, licenseDownloaderAsync, editionsDownloaderAsync);

            return app.Run();
        }

        protected override void CreatePackageManager()
        {
            var bundleInfo = new BundleRepository().GetBundleInfo();
            BundleDisplayName = bundleInfo.BundleAttributes.DisplayName;
            var packages = MelrezoPackageFactory.GetPackages(bundleInfo);
            var allPackages = PrerequisitePackageFactory.GetPackages(bundleInfo);

            // The package manager is built from the product packages and the prerequisite
            // packages, then wrapped as the EduPack package manager.
            var packageManager = new PackageManager(packages, allPackages);
            PackageManager = new EduPackPackageManager(packageManager);
        }

        /// <summary>
        /// Changes the downloaded list in place. The term compilation is built after the perpetual
        /// one is added, but it filters on IsSchedulePerpetual, so the added edition is not
        /// counted. With 3 perpetual and 1 term edition, only the perpetual compilation is added
        /// and the list grows to 5.
        /// </summary>
        private void EditionsDownloadedSuccessfully(List<Edition> editions)
        {
            var perpetualEditionCompilation = CreateEditionCompilation(editions, true);
            if (perpetualEditionCompilation != null)
            {
                editions.Add(perpetualEditionCompilation);
            }

            var termEditionCompilation = CreateEditionCompilation(editions, false);
            if (termEditionCompilation != null)
            {
                editions.Add(termEditionCompilation);
            }

            PackageManager.SetEditions(editions);
        }

        private Edition CreateEditionCompilation(List<Edition> editions, bool isSchedulePerpetual)
        {
            // Returns null for a null list or for fewer than two editions of the requested
            // schedule.
            if (editions == null || editions.Count(e => e.IsSchedulePerpetual == isSchedulePerpetual) < 2)
            {
                return null;
            }

            var packages = new List<EditionPackage>();
            foreach (var package in editions.Where(e => e.IsSchedulePerpetual == isSchedulePerpetual)
                                            .SelectMany(e => e.Packages))
            {
                // Keeps only the first package seen for each LicenseId, in edition order.
                if (packages.All(p => p.LicenseId != package.LicenseId))
                {
                    packages.Add(package);
                }
            }

            return new Edition(installationEnvironment.BundleDisplayName + " - All Licensed Editions", isSchedulePerpetual,
                                packages, true);       
        }
    }
}
