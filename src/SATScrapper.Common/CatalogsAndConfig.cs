using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SATScrapper.Common
{
    /// <summary>
    /// The portal scraper's settings: the ids of the portal's fields and buttons, the XPath of its
    /// results rows, their column indexes, its URLs and the timeout, read from ScrapperConfig.xml
    /// beside the program.
    /// </summary>
    public class CatalogsAndConfig
    {
        public List<Configuration> configuration = new List<Configuration>();

        /// <summary>
        /// Reads the settings file and keeps its entries.
        /// </summary>
        public List<Configuration> CheckConfig()
        {
            var serializer = new XmlSerializer(typeof(List<Configuration>), new XmlRootAttribute("ScrapperConfig"));
            using (var reader = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScrapperConfig.xml")))
                configuration = (List<Configuration>)serializer.Deserialize(reader);
            return configuration;
        }

        /// <summary>
        /// The value under the key; a key the settings lack is a ScrapperException.
        /// </summary>
        public string getSingleValueFromConfig(string key)
        {
            var entry = configuration?.FirstOrDefault(c => c.Key == key);
            if (entry == null)
                throw new ScrapperException("No se encontró la configuración " + key + " del portal del SAT.");
            return entry.Value;
        }
    }
}
