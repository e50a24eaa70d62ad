/*
 * Drives the editions download against a LoopbackService that answers with a given status and
 * body. It then feeds the editions to the EduPack package manager and checks its filtering by
 * renewal type, its flag for mixed perpetual and enrolment editions, and its single selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.PersistenceModel.EduPack.MyMelrezo;
using CESInstall.PersistenceModel.MyMelrezo;
using CESInstallUI.Model;
using Melrezo.MyMelrezo.DTO.CES.Serialization.V3;
using Melrezo.Web.RestClient;
using Xunit;

namespace EduPack.Tests
{
    public class EditionsTests
    {
        /// <summary>
        /// Returns whichever of editions or error the downloader delivered, with the other left
        /// null, plus the request body the service received.
        /// </summary>
        private static (List<Edition> editions, string error, string request) SignIn(int status, string body)
        {
            using (var service = new LoopbackService(status, body))
            using (var done = new ManualResetEventSlim())
            {
                List<Edition> editions = null;
                string error = null;
                var downloader = new EditionsDownloaderAsync(
                    new DownloaderAsync<List<EditionDTO>>(new ProxyRestClientFactory<List<EditionDTO>>(service.Address)));
                downloader.DownloadSuccessful += e => { editions = e; done.Set(); };
                // Both handlers set the same event, so the wait ends on either outcome.
                downloader.DownloadUnsuccessful += e => { error = e; done.Set(); };

                downloader.Download(new Credentials("ann", "pw"), null);

                // Fails the test if neither event fires within 20 seconds; the service's request
                // body is read before the service is disposed.
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                return (editions, error, service.LastRequestBody);
            }
        }

        [Fact]
        public void SignInDeliversEditionsToThePackageManager()
        {
            // The first edition is on enrolment and the second is perpetual, giving one of each
            // kind.
            var (editions, error, request) = SignIn(200, @"[
                {""Name"":""Edu 2024"",""IsSchedulePerpetual"":false,""Packages"":[{""LicenseId"":""Selector""}]},
                {""Name"":""Edu Perpetual"",""IsSchedulePerpetual"":true,""Packages"":[]}]");

            Assert.Null(error);
            // The credentials are expected to be posted as this JSON body.
            Assert.Equal(@"{""Username"":""ann"",""Password"":""pw""}", request);
            Assert.Equal(new[] { "Edu 2024", "Edu Perpetual" }, editions.Select(e => e.Name));
            Assert.Equal("Selector", editions[0].Packages.Single().LicenseId);
            Assert.True(editions[1].IsSchedulePerpetual);

            var packageManager = new EduPackPackageManager(new PackageManager(new List<MelrezoPackage>(), new List<Package>()));
            var selections = 0;
            packageManager.EditionSelected += (s, e) => selections++;
            packageManager.SetEditions(editions);

            // All and Initial are both expected to list every edition, while Enrollment and
            // Perpetual each keep only their own kind.
            Assert.Equal(2, packageManager.LicensedEditions(RenewalType.All).Count);
            Assert.Equal(2, packageManager.LicensedEditions(RenewalType.Initial).Count);
            Assert.Equal("Edu 2024", packageManager.LicensedEditions(RenewalType.Enrollment).Single().DisplayName);
            Assert.Equal("Edu Perpetual", packageManager.LicensedEditions(RenewalType.Perpetual).Single().DisplayName);
            Assert.True(packageManager.IsMixedPerpetualAndEnrolment);

            // Selecting a second edition is expected to clear the first one's Selected flag and to
            // raise EditionSelected again, hence two selections.
            packageManager.SelectedEdition = packageManager.LicensedEditions()[0];
            packageManager.SelectedEdition = packageManager.LicensedEditions()[1];

            Assert.Equal("Edu Perpetual", packageManager.SelectedEdition.DisplayName);
            Assert.Single(packageManager.LicensedEditions(), e => e.Selected);
            Assert.Equal(2, selections);
        }

        [Fact]
        public void SignInRefusalRaisesDownloadUnsuccessful()
        {
            var (editions, error, _) = SignIn(401, "denied");

            Assert.Null(editions);
            // A 401 reply is expected to end in DownloadUnsuccessful with the unauthorised message
            // and no editions.
            Assert.Equal(Strings.UNAUTHORIZED_ERROR, error);
        }

        [Fact]
        public void EditionsOfOneKindAreNotMixed()
        {
            var packageManager = new EduPackPackageManager(new PackageManager(new List<MelrezoPackage>(), new List<Package>()));
            Assert.False(packageManager.IsMixedPerpetualAndEnrolment);

            // Two enrolment editions include no perpetual one, so the flag stays false, and
            // SetEditions selects neither of them.
            packageManager.SetEditions(new List<Edition> { new Edition("A", false, new List<EditionPackage>()), new Edition("B", false, new List<EditionPackage>()) });

            Assert.False(packageManager.IsMixedPerpetualAndEnrolment);
            Assert.Empty(packageManager.LicensedEditions(RenewalType.Perpetual));
            Assert.Null(packageManager.SelectedEdition);
            // With no edition selected, PackageIsInSelectedEdition throws NullReferenceException,
            // as the test expects.
            Assert.Throws<NullReferenceException>(() => packageManager.PackageIsInSelectedEdition("x"));
        }
    }
}
