/*
 * Pairs a download URL with a key, both serialized as XML attributes.
 */
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization
{
    public struct DownloadPackageDTO
    {
        [XmlAttribute]
        public string DownloadUrl { get; set; }
        [XmlAttribute]
        public string Key { get; set; }
    }
}
