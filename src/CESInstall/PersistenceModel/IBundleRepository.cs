/*
 * Abstraction over where the bundle data is loaded from.
 */
using CESInstall.PersistenceModel.Bundle.DTO;

namespace CESInstall.PersistenceModel
{
    public interface IBundleRepository
    {
        BundleInfo GetBundleInfo();
    }
}
