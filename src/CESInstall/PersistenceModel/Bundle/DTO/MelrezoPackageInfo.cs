/*
 * XML attributes of one Melrezo entry; its Package attribute must match a PackageInfo id.
 */
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public class MelrezoPackageInfo
    {
        [XmlAttribute("Package")]
        public string Id { get; set; }

        [XmlAttribute("GroupName")]
        public string GroupName { get; set; }

        [XmlAttribute("Language")]
        public string Language { get; set; }

        [XmlAttribute("LicenseId")]
        public string LicenseId { get; set; }

        /// <summary>
        /// An absent attribute leaves the default value, Yes.
        /// </summary>
        [XmlAttribute("Optional")]
        public YesOrNo Optional { get; set; }
    }
}
