/*
 * XML attributes of one bundle package, keyed by its Package attribute.
 */
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public class PackageInfo
    {
        [XmlAttribute("Package")]
        public string Id { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("InstallCondition")]
        public string InstallCondition { get; set; }

        /// <summary>
        /// Must parse as a 64-bit integer or deserialization throws.
        /// </summary>
        [XmlAttribute("InstalledSize")]
        public long InstalledSize { get; set; }
    }
}
