using System.Xml;

namespace DSLCommon.CFDI
{
    /// <summary>
    /// The complements of a CFDI, such as its stamp.
    /// </summary>
    public class ComprobanteComplemento
    {
        public XmlElement[] Any { get; set; }
    }
}
