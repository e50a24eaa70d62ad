/*
 * Tests the licensing path end to end. A licence file is parsed from disk into a provider, and a
 * service response is mapped to licence text and download addresses. Both the synchronous and
 * event-based downloaders are checked on a refused request, using a LoopbackService that answers
 * every request with status 401. Each test supplies its own success and failure callbacks or
 * handlers and then asserts on what they captured.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CESInstall.Model;
using CESInstall.Model.Licensing;
using CESInstall.Model.MyMelrezo;
using CESInstall.PersistenceModel;
using CESInstall.PersistenceModel.MyMelrezo;
using Melrezo.Web.RestClient;
using Xunit;

namespace EduPack.Tests
{
    /// <summary>
    /// Each test builds its own inputs and files, so the tests share no state beyond the constant
    /// text.
    /// </summary>
    public class LicenceTests
    {
        // Parser test data only: written to a temporary file, never where the installer looks.
        private const string LicenceFile = @"{""Content"":{""Organization"":""Uni"",""Username"":""ann"",""Sector"":""Educational"",""Licenses"":[
            {""Id"":""Selector"",""Description"":""B"",""Group"":1,""Expiry"":null},
            {""Id"":""EcoAudit"",""Description"":""A"",""Group"":1,""Expiry"":""2099-01-01T00:00:00""},
            {""Id"":""Old"",""Description"":""Expired"",""Group"":0,""Expiry"":""2001-01-01T00:00:00""},
            {""Id"":""Main"",""Description"":""Z"",""Group"":0,""Expiry"":null},
            {""Id"":""Other"",""Description"":""Y"",""Group"":0,""Expiry"":null},
            {""Id"":""Soon"",""Description"":""S"",""Group"":1,""Expiry"":""2098-01-01T00:00:00""}]},""Signature"":null}";

        [Fact]
        public void LoadsLicenceFileIntoProvider()
        {
            // GetTempFileName creates an empty file, which is overwritten; the finally block
            // removes it even when an assertion fails.
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, LicenceFile);

                // The lowercase "main" here and "other" below are matched against the ids "Main"
                // and "Other". Order traced: group 0 keeps Main (the main licence), then Other,
                // with Old dropped as expired in 2001. Group 1 takes Soon (2098) before EcoAudit
                // (2099), then Selector, which has no expiry.
                var provider = LicenseLoader.LoadFromFile(path, "main");

                // Groups in enum order; expiring first, soonest first; the main licence before the
                // description order; expired licences dropped.
                Assert.Equal(new[] { "Main", "Other", "Soon", "EcoAudit", "Selector" }, provider.ActiveLicenses.Select(l => l.Id));
                // MainLicense is the entry chosen by the id passed to LoadFromFile.
                Assert.Equal("Main", provider.MainLicense.Id);
                Assert.Equal(LicenseSector.Educational, provider.Sector);
                Assert.Equal("Uni", provider.Organization);
                Assert.Equal(LicenseGroup.MainEdition, provider.GetLicense("other").Group);
                // The enum overload resolves to the Selector licence, which has no expiry and so
                // stays active.
                Assert.True(provider.IsActive(LicensedProduct.Selector));
                // Old is still in the file but expired, so it is neither listed nor active.
                Assert.False(provider.IsActive("Old"));
            }
            finally
            {
                File.Delete(path);
            }

            // Once the file is deleted, loading the same path gives null instead of throwing.
            Assert.Null(LicenseLoader.LoadFromFile(path, "main"));
        }

        [Fact]
        public void MapsServiceResponseToLicenceAndDownloads()
        {
            // The licence object sits under camel-case "licenseFile", while the package list uses
            // "DownloadPackages".
            var response = @"{""licenseFile"": {""Content"": {""Organization"": ""Uni""}},
                ""DownloadPackages"": [{""DownloadUrl"": ""https://downloads.example/selector.msi"", ""Key"": ""Selector""}]}";
            LicenseDownloadInfo info = null;

            // The failure callback throws, so any mapping error fails the test at this call.
            DownloadDTOMapper.MapResponse(response, i => info = i, e => throw new Exception(e));

            // The nested licence object comes back as compact JSON text, without the spaces of the
            // input.
            Assert.Equal(@"{""Content"":{""Organization"":""Uni""}}", info.LicenseFile);
            var download = Assert.Single(info.DownloadUris);
            Assert.Equal("Selector", download.LicenseId);
            Assert.Equal(new Uri("https://downloads.example/selector.msi"), download.DownloadUri);

            string error = null;
            // Text that is not an absolute address makes mapping fail. The success callback here
            // would null out info, so the later NotNull proves that only the failure callback ran.
            DownloadDTOMapper.MapResponse(response.Replace("https://downloads.example/selector.msi", "not an address"), i => info = null, e => error = e);
            // The error text begins with a fixed prefix, whatever caused the failure.
            Assert.StartsWith("Failed to map", error);
            Assert.NotNull(info);
        }

        [Fact]
        public void LicenceServiceRefusalReachesOnInvalid()
        {
            // Every request to this service gets 401 and the body "denied".
            using (var service = new LoopbackService(401, "denied"))
            {
                string error = null;
                var accepted = false;
                // The client factory is pointed at the loopback address, so no outside service is
                // contacted.
                var downloader = new LicenseDownloader(new Downloader<string>(new ProxyRestClientFactory(service.Address)));

                // The assertions follow straight away, so the callbacks must have run before
                // Download returns.
                downloader.Download(new Credentials("ann", "pw"), i => accepted = true, e => error = e);

                Assert.False(accepted);
                // In the synchronous path the error carries the HTTP status number.
                Assert.Contains("401", error);
                // The credentials travel in the request body as JSON with a Username field.
                Assert.Contains(@"""Username"":""ann""", service.LastRequestBody);
            }
        }

        [Fact]
        public void LicenceServiceRefusalRaisesDownloadUnsuccessful()
        {
            using (var service = new LoopbackService(401, "denied"))
            using (var done = new ManualResetEventSlim())
            {
                string error = null;
                // This downloader reports through events, so the test waits on an event flag
                // instead of asserting right after the call.
                var downloader = new LicenseDownloaderAsync(new DownloaderAsync<string>(new ProxyRestClientFactory(service.Address)));
                // Success also releases the wait, so a wrong outcome fails quickly on the error
                // check instead of timing out.
                downloader.DownloadSuccessful += i => done.Set();
                downloader.DownloadUnsuccessful += e => { error = e; done.Set(); };

                downloader.Download(new Credentials("ann", "pw"), null);

                // Twenty seconds bounds the wait; a false result means neither event fired.
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                // Unlike the synchronous path, a 401 is reported as the fixed resource text
                // instead of the raw status.
                Assert.Equal(Strings.UNAUTHORIZED_ERROR, error);
            }
        }
    }
}
