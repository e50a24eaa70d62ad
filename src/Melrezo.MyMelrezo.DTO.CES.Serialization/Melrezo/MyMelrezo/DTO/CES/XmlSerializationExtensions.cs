/*
 * Serializes any object to an XML string, using an XmlSerializer built from the object's runtime
 * type and a StringWriter that is disposed on return.
 */
using System.IO;
using System.Xml.Serialization;

namespace Melrezo.MyMelrezo.DTO.CES
{
    public static class XmlSerializationExtensions
    {
        public static string ToXmlString(this object objectToBeSerialized)
        {
            // GetType is called on the argument, so a null argument throws here before any
            // serialization starts.
            var xmlSerializer = new XmlSerializer(objectToBeSerialized.GetType());
            using (var serializedDtoWriter = new StringWriter())
            {
                xmlSerializer.Serialize(serializedDtoWriter, objectToBeSerialized);
                return serializedDtoWriter.ToString();
            }
        }
    }
}
