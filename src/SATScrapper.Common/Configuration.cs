using System.Xml.Serialization;

namespace SATScrapper.Common
{
    /// <summary>
    /// One setting of the portal scraper: an element id, XPath, attribute name, column index, URL
    /// or timeout, under its key.
    /// </summary>
    public class Configuration
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }
}
