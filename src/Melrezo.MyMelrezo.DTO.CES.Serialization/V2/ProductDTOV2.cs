/*
 * Serializes a Product element with name and version attributes and a nested list of Edition
 * elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    [XmlType("Product")]
    public struct ProductDTOV2
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Version { get; set; }

        public List<EditionDTOV2> Editions { get; set; }
    }
}
