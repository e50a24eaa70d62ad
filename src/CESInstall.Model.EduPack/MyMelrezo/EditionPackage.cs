/*
 * Holds one license id, which EduPackPackageManager compares with each package's LicenseId.
 */
namespace CESInstall.Model.EduPack.MyMelrezo
{
    public class EditionPackage
    {
        public EditionPackage(string licenseId)
        {
            LicenseId = licenseId;
        }

        public string LicenseId { get; }
    }
}
