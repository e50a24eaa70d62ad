/*
 * Loads bundle data from the folder holding the executing assembly, so
 * BootstrapperApplicationData.xml must sit beside it.
 */
using System.IO;
using System.Reflection;
using CESInstall.PersistenceModel.Bundle.DTO;

namespace CESInstall.PersistenceModel
{
    public class BundleRepository : IBundleRepository
    {
        public BundleInfo GetBundleInfo()
        {
            var executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
            var path = Path.GetDirectoryName(executingAssemblyPath);
            return BundleInfoLoader.Load(path);
        }
    }
}
