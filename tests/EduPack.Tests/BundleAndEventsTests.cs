/*
 * Checks three areas against fixed input. The first reads the bootstrapper data file from a folder
 * and picks the prerequisite packages out of it. The second checks that the single-threaded event
 * aggregator delivers by exact event type. The third covers the licence DTOs' XML round trip,
 * order-free equality and text form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CESInstall.Bundle;
using CESInstall.PersistenceModel;
using CESInstall.PersistenceModel.Bundle.DTO;
using CESInstallUI.Core.EventAggregator;
using Melrezo.Licensing.Serialization;
using Melrezo.MyMelrezo.DTO.CES;
using Melrezo.MyMelrezo.DTO.CES.Serialization.V2;
using Xunit;

namespace EduPack.Tests
{
    public class BundleAndEventsTests
    {
        [Fact]
        public void BundleDataGivesPrerequisitesNotNamedAsProductPackages()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // Two packages are declared, but only MainMsi has a MelrezoPackageProperties
                // entry, so the test expects NetFx48 alone to come back as a prerequisite.
                File.WriteAllText(Path.Combine(folder, "BootstrapperApplicationData.xml"),
                    @"<BootstrapperApplicationData xmlns=""http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData"">
                        <WixBundleProperties DisplayName=""EduPack"" />
                        <WixPackageProperties Package=""NetFx48"" DisplayName="".NET Framework 4.8"" InstalledSize=""100"" />
                        <WixPackageProperties Package=""MainMsi"" DisplayName=""Selector"" InstalledSize=""2000"" InstallCondition=""InstallMain"" />
                        <MelrezoPackageProperties Package=""MainMsi"" GroupName=""GROUP_ADVANCED"" LicenseId=""Selector"" Optional=""yes"" />
                      </BootstrapperApplicationData>");

                var bundleInfo = BundleInfoLoader.Load(folder);

                Assert.Equal("EduPack", bundleInfo.BundleAttributes.DisplayName);
                // Packages keep the file's order, so index 1 is MainMsi, and its InstalledSize is
                // read as a number.
                Assert.Equal(2000, bundleInfo.Packages[1].InstalledSize);
                Assert.Equal(YesOrNo.Yes, bundleInfo.MelrezoPackages.Single().Optional);
                // Assert.Single checks that exactly one prerequisite is returned and also hands it
                // back for the checks that follow.
                var prerequisite = Assert.Single(PrerequisitePackageFactory.GetPackages(bundleInfo));
                Assert.Equal("NetFx48", prerequisite.Id);
                Assert.Equal(".NET Framework 4.8", prerequisite.DisplayName);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private class Event { }
        private class DerivedEvent : Event { }
        private class OtherEvent { }

        /// <summary>
        /// Implements ISubscriber for two event types and records every event it gets; OnOther lets
        /// a test run extra code while an OtherEvent is being delivered.
        /// </summary>
        private class Subscriber : ISubscriber<Event>, ISubscriber<OtherEvent>
        {
            public readonly List<object> Received = new List<object>();
            public Action OnOther = () => { };
            public void OnEvent(Event e) => Received.Add(e);
            public void OnEvent(OtherEvent e) { Received.Add(e); OnOther(); }
        }

        [Fact]
        public void AggregatorDeliversExactlyTheSubscribedType()
        {
            var aggregator = new SingleThreadedEventAggregator();
            var first = new Subscriber();
            var second = new Subscriber();
            aggregator.Subscribe(first);
            aggregator.Subscribe(second);
            // An object that implements no ISubscriber is accepted without error and must not
            // break the publishes below.
            aggregator.Subscribe(new object());

            var published = new Event();
            aggregator.Publish(published);
            // DerivedEvent is an Event, yet the Single checks below require that only the base
            // Event reached each subscriber and that the string reached no one.
            aggregator.Publish(new DerivedEvent());
            aggregator.Publish("not subscribed");

            Assert.Same(published, Assert.Single(first.Received));
            Assert.Same(published, Assert.Single(second.Received));

            // A handler that subscribes another listener of the same event keeps the rest notified.
            first.OnOther = () => aggregator.Subscribe(new Subscriber());
            var other = new OtherEvent();
            aggregator.Publish(other);
            // Last is checked rather than a count, because second already holds the Event
            // published earlier.
            Assert.Same(other, second.Received.Last());
        }

        [Fact]
        public void LicenceDtosRoundTripAndCompare()
        {
            var licence = new XmlLicenseV2
            {
                Product = new ProductDTOV2
                {
                    Name = "EduPack",
                    Version = "2024",
                    Editions = new List<EditionDTOV2>
                    {
                        new EditionDTOV2
                        {
                            Name = "Edu",
                            MsiPackages = new List<MSIPackageDTOV2> { new MSIPackageDTOV2 { Name = "Selector", DownloadUri = "https://downloads.example/s.msi" } },
                            License = new LicenseDTOV2 { IsPerpetual = true, OrganizationName = "Uni" }
                        }
                    }
                }
            };

            var read = XmlLoader.LoadFromString<XmlLicenseV2>(licence.ToXmlString());

            var edition = read.Product.Editions.Single();
            Assert.Equal("2024", read.Product.Version);
            Assert.Equal("Selector", edition.MsiPackages.Single().Name);
            // DownloadUri was set before writing but is expected to come back null, so the address
            // does not survive the XML round trip.
            Assert.Null(edition.MsiPackages.Single().DownloadUri);
            Assert.Equal("Uni", edition.License.OrganizationName);

            // Builds a licence list for one organisation whose licences differ only by Id;
            // Description and Expiry stay null.
            LicensesDTO Licences(params string[] ids) => new LicensesDTO
            {
                Organization = "Uni",
                Sector = Sector.Research,
                Licenses = ids.Select(id => new LicenseDTO { Id = id, Group = LicenseGroup.Software }).ToList()
            };
            // The test expects licences given in another order to compare equal, and a different
            // Id to make the lists unequal.
            Assert.Equal(Licences("A", "B"), Licences("B", "A"));
            Assert.NotEqual(Licences("A", "B"), Licences("A", "C"));
            // The test expects the list's text to include the "Id: B" part written by
            // LicenseDTO.ToString.
            Assert.Contains("Id: B", Licences("B").ToString());
        }
    }
}
