/*
 * XML attributes of one feature entry, linked to its package by package id.
 */
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public class FeatureInfo
    {
        [XmlAttribute("Package")]
        public string PackageId { get; set; }

        [XmlAttribute("Feature")]
        public string FeatureId { get; set; }

        [XmlAttribute("Size")]
        public string Size { get; set; }

        [XmlAttribute("Title")]
        public string Title { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Deserialization throws if the Display attribute is not an integer; Size stays text.
        /// </summary>
        [XmlAttribute("Display")]
        public int Display { get; set; }
    }
}
