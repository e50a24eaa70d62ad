/*
 * Defines the XmlLicence root document: one ProductFamily element whose identity, key,
 * organization and expiry date are written as attributes, while the package list and version
 * become child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V1
{
    [XmlRoot(Namespace = "http://schemas.bravivik.com/licence/2016/licence.xsd", ElementName = "XmlLicence")]
    public struct XmlLicenceV1
    {
        [XmlElement]
        public ProductFamilyDTOV1 ProductFamily { get; set; }
    }

    public struct ProductFamilyDTOV1
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string LicenceKey { get; set; }

        [XmlAttribute]
        public string Organization { get; set; }

        /// <summary>
        /// XmlSerializer writes this DateTime attribute as xs:dateTime text.
        /// </summary>
        [XmlAttribute]
        public DateTime LicenceExpiryDate { get; set; }

        public List<MsiPackageDTOV1> MsiPackages { get; set; }

        public string Version { get; set; }
    }
}
