/*
 * Wraps a single licence string in a value-type payload.
 */
namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V1
{
    public struct LicenceInfoDTOV1
    {
        public string XmlLicence { get;set; }
    }
}
