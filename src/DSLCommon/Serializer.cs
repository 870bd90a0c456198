using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DSLCommon
{
    /// <summary>
    /// Turns objects and XML text into the elements a metadata envelope holds.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// The root element of the XML text; null for empty text.
        /// </summary>
        public static XmlElement GetXMLElement(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return null;
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        public static string SerializeObject(object value, Type type)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(type).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
