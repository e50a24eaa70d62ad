/*
 * Declares an internal repository contract whose GetLicenses returns no value.
 */
namespace CESInstall.PersistenceModel
{
    interface ILicensesRepository
    {
        void GetLicenses();
    }
}
