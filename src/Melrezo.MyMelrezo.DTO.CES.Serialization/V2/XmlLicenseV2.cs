/*
 * Root XmlLicense document in a versioned namespace, holding a single Product element.
 */
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    [XmlRoot(Namespace = "http://schemas.bravivik.com/license/2016/v2/license.xsd", ElementName = "XmlLicense")]
    public class XmlLicenseV2
    {
        [XmlElement]
        public ProductDTOV2 Product { get; set; }
    }
}
