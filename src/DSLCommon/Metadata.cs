using System;
using System.Xml;

namespace DSLCommon
{
    /// <summary>
    /// The envelope a document is indexed in: its hash, time, kind and guid, the document itself and
    /// the application metadata.
    /// </summary>
    public class Metadata
    {
        public string Hash { get; set; }
        public DateTime TimeStamp { get; set; }
        public MetadataType Type { get; set; }
        public string GuidDocument { get; set; }
        public XmlElement Document { get; set; }
        public MetadataMetadataApp MetadataApp { get; set; }
    }
}
