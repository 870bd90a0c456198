using System.Text.RegularExpressions;

namespace SATScrapper.Common.FixXMLDocument
{
    /// <summary>
    /// Puts the enumerated attribute values of a CFD/CFDI up to version 3.2 in the case their schema
    /// lists: tipoDeComprobante in lower case (ingreso, egreso, traslado) and impuesto in upper case
    /// (ISR, IVA, IEPS). Later versions spell those attributes with a capital and are left as they are.
    /// </summary>
    public static class FixXMLDocument
    {
        public static string fixCFDEnums(string xml)
        {
            xml = Regex.Replace(xml, "\\btipoDeComprobante=\"([^\"]*)\"", m => "tipoDeComprobante=\"" + m.Groups[1].Value.ToLowerInvariant() + "\"");
            return Regex.Replace(xml, "\\bimpuesto=\"([^\"]*)\"", m => "impuesto=\"" + m.Groups[1].Value.ToUpperInvariant() + "\"");
        }
    }
}
