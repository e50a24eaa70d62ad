/*
 * XML attributes read from the bundle properties element.
 */
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public class BundleAttributes
    {
        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
