/*
 * Load replaces Data with the object deserialized from the file at path, and Save creates or
 * overwrites that file with Data serialized by XmlSerializer for T.
 */
using System.IO;
using System.Xml.Serialization;

namespace Utilities.XmlParsing
{
    /// <summary>
    /// Keeps Data in an XML file.
    /// </summary>
    public class XmlSerializableBase<T> where T : class
    {
        public T Data { get; set; }

        public void Load(string path)
        {
            using (var stream = File.OpenRead(path))
                Data = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public void Save(string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(stream, Data);
        }
    }
}
