/*
 * Identifies an edition package solely by its license ID.
 */
namespace Melrezo.MyMelrezo.DTO.CES.Serialization.V3
{
    public class EditionPackageDTO
    {
        public string LicenseId { get; set; }
    }
}
