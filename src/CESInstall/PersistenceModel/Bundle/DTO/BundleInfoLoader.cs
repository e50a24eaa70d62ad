/*
 * Reads BootstrapperApplicationData.xml from the given folder and deserializes it into a
 * BundleInfo.
 */
using System.IO;
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public static class BundleInfoLoader
    {
        private static readonly string bootstrapperApplicationData = "BootstrapperApplicationData.xml";
        
        public static BundleInfo Load(string bundleFolder)
        {
            var pathToBootstrapperApplicationData = Path.Combine(bundleFolder, bootstrapperApplicationData);
            var serializer = new XmlSerializer(typeof(BundleInfo));
            BundleInfo result;
            // FileMode.Open throws if the file is missing, and Deserialize throws
            // InvalidOperationException when the XML does not fit BundleInfo, so callers never get
            // a partial result.
            using (var fileStream = new FileStream(pathToBootstrapperApplicationData, FileMode.Open, FileAccess.Read))
            {
                var reader = System.Xml.XmlReader.Create(fileStream);
                result = (BundleInfo) serializer.Deserialize(reader);
            }
            return result;
        }
    }
}
