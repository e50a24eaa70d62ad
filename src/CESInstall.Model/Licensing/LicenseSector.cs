/*
 * Sector values that LicenseProvider stores as a holder's Sector.
 */
namespace CESInstall.Model.Licensing
{
    public enum LicenseSector
    {
        Commercial,
        Educational,
        Research,
        Mixed
    }
}
