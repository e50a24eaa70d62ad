/*
 * Describes a named edition, serialized as an Edition element, with its MSI packages and license
 * as children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    [XmlType("Edition")]
    public struct EditionDTOV2
    {
        [XmlAttribute]
        public string Name { get; set; }

        public List<MSIPackageDTOV2> MsiPackages { get; set; }

        public LicenseDTOV2 License { get; set; }
    }
}
