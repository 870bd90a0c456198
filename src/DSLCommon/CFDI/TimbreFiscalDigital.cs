using System.Xml.Serialization;

namespace DSLCommon.CFDI
{
    /// <summary>
    /// The stamp complement of a CFDI (version 1.1, used by CFDI 3.3 and 4.0).
    /// </summary>
    [XmlRoot("TimbreFiscalDigital", Namespace = "http://www.sat.gob.mx/TimbreFiscalDigital")]
    public class TimbreFiscalDigital
    {
        [XmlAttribute]
        public string UUID { get; set; }
    }
}
