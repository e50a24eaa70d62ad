/*
 * Maps the lowercase XML attribute values yes and no.
 */
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel.Bundle.DTO
{
    public enum YesOrNo
    {
        [XmlEnum(Name = "yes")]
        Yes,

        [XmlEnum(Name = "no")]
        No
    }
}
