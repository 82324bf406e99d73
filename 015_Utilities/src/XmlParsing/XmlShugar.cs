using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities.XmlParsing
{
    /// <summary>
    /// Short forms for XML (de)serialization and for reading attributes in IXmlSerializable.ReadXml.
    /// </summary>
    public static class XmlShugar
    {
        /// <summary>
        /// The object the XML holds, or default when the text is empty or is not such XML.
        /// </summary>
        public static T GetXmlData<T>(this string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return default(T);
            try
            {
                using (var reader = new StringReader(xml))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The object as XML; withHeader = false leaves out the XML declaration. Null gives null.
        /// </summary>
        public static string GetXmlFromData(this object data, bool withHeader = true)
        {
            if (data == null)
                return null;
            var settings = new XmlWriterSettings { OmitXmlDeclaration = !withHeader, Indent = true };
            using (var text = new StringWriter())
            {
                using (var writer = XmlWriter.Create(text, settings))
                    new XmlSerializer(data.GetType()).Serialize(writer, data);
                return text.ToString();
            }
        }

        /// <summary>
        /// The attribute of the current element, or defaultValue when it is missing or not a bool.
        /// </summary>
        public static bool ReadBoolAttribute(this XmlReader reader, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(reader.GetAttribute(name), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The attribute of the current element by enum name, or defaultValue when it is missing or
        /// names no value.
        /// </summary>
        public static T ReadEnumAttribute<T>(this XmlReader reader, string name, T defaultValue) where T : struct, Enum
        {
            T value;
            return Enum.TryParse(reader.GetAttribute(name), out value) ? value : defaultValue;
        }
    }
}
