/*
 * Converts objects to and from XML through XmlSerializer, either as strings held in memory streams
 * or as files. SerializeObject swallows every exception and returns an empty string, while the
 * other methods let failures reach the caller. String round-trips use UTF-8 on both sides.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DownloadCfdi.ADD.Utilities
{
    public class Serializer
    {
        /// <summary>
        /// U+FEFF is the character a UTF-8 byte order mark decodes to; SerializeObject strips it
        /// from its output.
        /// </summary>
        private const string byteOrderMark = "\xFEFF";

        private static string UTF8ByteArrayToString(byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        private static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

        public static string SerializeObject<T>(T obj)
        {
            try
            {
                string xmlString = null;
                MemoryStream memoryStream = new MemoryStream();
                // Uses the runtime type of obj, so a derived instance is written with its own
                // members; a null obj throws here and ends in the catch, giving an empty string.
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                // Encoding.UTF8 makes the writer emit a byte order mark, which GetString keeps as
                // a leading U+FEFF until the Replace below.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, obj);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                xmlString = UTF8ByteArrayToString(memoryStream.ToArray());
                memoryStream.Dispose();
                xmlTextWriter.Dispose();
                return xmlString.Replace(byteOrderMark, string.Empty);
            }
            catch (System.Exception)
            {
                // Callers cannot tell a failed serialization from an empty result.
                return string.Empty;
            }
        }

        public static void SerializeObjectToFile<T>(T obj, string aFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using System.IO.TextWriter filestream = new System.IO.StreamWriter(aFileName);
            serializer.Serialize(filestream, obj);
        }

        public static T DeserializeObjectFromFile<T>(string aFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using System.IO.TextReader filestream = new System.IO.StreamReader(aFileName);
            return (T)serializer.Deserialize(filestream);
        }

        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The bytes carry no byte order mark; unlike SerializeObject, malformed XML throws to
            // the caller.
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(xml));
            T loadedObj = (T)serializer.Deserialize(memoryStream);
            memoryStream.Dispose();
            return loadedObj;
        }

    }
}
