/*
 * Reads and writes objects as XML with an XmlSerializer built for the compile-time type T, from
 * strings, files or text readers and writers. The string and file overloads wrap their input and
 * delegate to the TextReader and TextWriter overloads.
 */
using System.IO;
using System.Xml.Serialization;

namespace CESInstall.PersistenceModel
{
    public static class XmlLoader
    {
        public static T LoadFromString<T>(string xmlString)
        {
            var memoryStream = new MemoryStream();
            // StreamWriter encodes as UTF-8 by default, and the StreamReader below reads it back
            // as UTF-8.
            var streamWriter = new StreamWriter(memoryStream);
            streamWriter.Write(xmlString);
            streamWriter.Flush();
            memoryStream.Position = 0; // set the pointer back to the start of the stream.

            return Load<T>(new StreamReader(memoryStream));
        }
        public static T Load<T>(string filePath)
        {
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using(var reader = new StreamReader(fileStream))
            {
                return Load<T>(reader);
            }
        }

        public static T Load<T> (TextReader stream)
        {
            var serializer = new XmlSerializer(typeof(T));
            var reader = System.Xml.XmlReader.Create(stream);

            return (T) serializer.Deserialize(reader);
        }

        public static void Save<T>(this T value, string filePath)
        {
            // Creates any missing folders first and does nothing if they already exist;
            // FileMode.Create then overwrites an existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using(var fileStream = new FileStream(filePath, FileMode.Create))
            using (var streamWriter = new StreamWriter(fileStream))
            {
                value.Save(streamWriter);
            }
        }

        public static void Save<T> (this T value, TextWriter stream)
        {
            var serializer = new XmlSerializer(typeof(T));
            // Indent changes only the layout, not the content.
            var xtws = new System.Xml.XmlWriterSettings { Indent = true };
            var writer = System.Xml.XmlWriter.Create(stream, xtws);
            serializer.Serialize(writer, value);
        }
    }
}
