/*
 * Root of the bootstrapper application data XML, binding the bundle properties and the repeated
 * package and Melrezo package elements in the given namespace.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    [XmlRoot("BootstrapperApplicationData", IsNullable = false, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public class BundleInfo
    {
        [XmlElement("WixBundleProperties")]
        public BundleAttributes BundleAttributes { get; set; }

        /// <summary>
        /// Initialized empty, so missing elements give an empty collection, not null.
        /// </summary>
        [XmlElement("WixPackageProperties")]
        public Collection<PackageInfo> Packages { get; set; } = new Collection<PackageInfo>();

        [XmlElement("MelrezoPackageProperties")]
        public Collection<MelrezoPackageInfo> MelrezoPackages { get; set; } = new Collection<MelrezoPackageInfo>();
    }
}
