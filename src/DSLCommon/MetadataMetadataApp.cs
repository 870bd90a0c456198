using System.Xml;
using System.Xml.Serialization;

namespace DSLCommon
{
    /// <summary>
    /// The application metadata of an envelope, one element each.
    /// </summary>
    public class MetadataMetadataApp
    {
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }
}
