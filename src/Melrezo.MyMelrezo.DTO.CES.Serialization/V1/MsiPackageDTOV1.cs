/*
 * Serializes as an MsiPackage element whose Id is an attribute.
 */
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V1
{
    [XmlType("MsiPackage")]
    public struct MsiPackageDTOV1
    {
        [XmlAttribute]
        public string Id { get;set; }
    }
}
