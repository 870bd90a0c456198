/*
 * Reads a CFDI root element into a kept XmlElement and exposes the child elements of its
 * Complemento; writing emits that stored element back, so what is written is the element that was
 * read.
 */
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DSLCommon.CFDI
{
    /// <summary>
    /// A CFDI read from its XML: versions 3.3 (namespace cfd/3) and 4.0 (cfd/4). Any other root
    /// element is no CFDI and fails to read.
    /// </summary>
    [XmlSchemaProvider(null, IsAny = true)]
    public class Comprobante : IXmlSerializable
    {
        private XmlElement _element;

        public ComprobanteComplemento Complemento { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // Name and namespace are tested separately, so any prefix passes; reader.Name in the
            // message keeps the prefix.
            if (reader.LocalName != "Comprobante" || (reader.NamespaceURI != "http://www.sat.gob.mx/cfd/3" && reader.NamespaceURI != "http://www.sat.gob.mx/cfd/4"))
                throw new XmlException("No es un CFDI: " + reader.Name);
            _element = (XmlElement)new XmlDocument().ReadNode(reader);
            // Only the first direct child whose local name is Complemento counts, in any
            // namespace.
            var complemento = _element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "Complemento");
            if (complemento != null)
                Complemento = new ComprobanteComplemento { Any = complemento.ChildNodes.OfType<XmlElement>().ToArray() };
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes nothing if ReadXml never ran.
            _element?.WriteTo(writer);
        }
    }
}
