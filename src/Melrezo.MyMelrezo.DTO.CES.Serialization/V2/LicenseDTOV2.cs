/*
 * Serializes the license key, perpetual flag, expiry date and organization as child elements of a
 * License element.
 */
using System;
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V2
{
    [XmlType("License")]
    public struct LicenseDTOV2
    {
        public string Key { get; set; }
        public bool IsPerpetual { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string OrganizationName { get; set; }
    }
}
