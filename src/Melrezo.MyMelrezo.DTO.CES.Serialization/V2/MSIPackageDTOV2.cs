/*
 * An MsiPackage element carries only its Name attribute.
 */
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    [XmlType("MsiPackage")]
    public struct MSIPackageDTOV2
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The download URI is left out of the XML output.
        /// </summary>
        [XmlIgnore]
        public string DownloadUri { get; set; }
    }
}
