using System.Xml;

namespace DSLCommon
{
    /// <summary>
    /// A document as the store keeps it: its XML body and its kind.
    /// </summary>
    public class Document
    {
        public XmlElement Body { get; set; }
        public bool Compressed { get; set; }
        public DocumentType Type { get; set; }
    }
}
