// Stand-in for the document store (ADD), a server that can't be had here: one stored document (its
// company, its CFDI XML and its fields) and the store's search terms on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using DownloadCfdi.ADD.Utilities;

namespace StandInServers
{
    public sealed class AddStoreDocument
    {
        // One field goes by several names: the search and fiscal services use the Spanish names,
        // the metadata apps and the REST columns the app names.
        static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "UserResponsibleApp", "usuarioresponsable" }, { "ProcessApp", "proceso" }, { "ReferenceApp", "referencia" },
            { "NotesApp", "observaciones" }, { "Notes", "observaciones" }
        };

        // A search term: "field:value", "field:value~" or "field:[low TO high]" (* leaves a bound open).
        static readonly Regex Term = new Regex("\"(\\w+):(?:\\[(\\S+) TO (\\S+)\\]|([^\"]*?)~?)\"");

        readonly Dictionary<string, string> _fields = new Dictionary<string, string>();

        public string Company { get; private set; }
        public string Xml { get; private set; }

        public static string Name(string field) => Aliases.TryGetValue(field, out var name) ? name : field.ToLowerInvariant();

        public string this[string field]
        {
            get => _fields.TryGetValue(Name(field), out var value) ? value : null;
            set => _fields[Name(field)] = value;
        }

        public IReadOnlyDictionary<string, string> Fields => _fields;

        /// <summary>
        /// A document from the metadata envelope that the program indexes: the CFDI in its
        /// Document's Body, its guid, hash and time, and one element per metadata app.
        /// </summary>
        public static AddStoreDocument FromEnvelope(string company, string envelope)
        {
            var metadata = Serializer.DeserializeObject<DSLCommon.Metadata>(envelope);
            var document = Serializer.DeserializeObject<DSLCommon.Document>(metadata.Document.OuterXml);
            var cfdi = document.Body;
            var stored = new AddStoreDocument { Company = company, Xml = cfdi.OuterXml };
            stored["guiddocument"] = metadata.GuidDocument;
            stored["uuid"] = Attribute(cfdi.SelectSingleNode(".//*[local-name()='TimbreFiscalDigital']"), "UUID");
            stored["rfcemisor"] = Attribute(cfdi.SelectSingleNode("*[local-name()='Emisor']"), "Rfc");
            stored["rfcreceptor"] = Attribute(cfdi.SelectSingleNode("*[local-name()='Receptor']"), "Rfc");
            stored["type"] = document.Type.ToString();
            stored["hash"] = metadata.Hash;
            stored["timestamp"] = metadata.TimeStamp.Ticks.ToString();
            foreach (var app in metadata.MetadataApp?.Any ?? new XmlElement[0])
                stored[app.LocalName] = app.InnerText;
            return stored;
        }

        static string Attribute(XmlNode node, string name)
            => node?.Attributes?.Cast<XmlAttribute>().FirstOrDefault(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Value;

        /// <summary>
        /// True when every term of the query holds: a value equal to the term's (ignoring case), or
        /// within its range (as numbers when all are numbers, else as text).
        /// </summary>
        public bool Matches(string query) => Term.Matches(query).Cast<Match>().All(term =>
        {
            var value = this[term.Groups[1].Value];
            if (term.Groups[4].Success)
                return string.Equals(value, term.Groups[4].Value, StringComparison.OrdinalIgnoreCase);
            return value != null && Above(value, term.Groups[2].Value) && Above(term.Groups[3].Value, value);
        });

        static bool Above(string value, string bound)
        {
            if (value == "*" || bound == "*")
                return true;
            return long.TryParse(value, out var number) && long.TryParse(bound, out var limit)
                ? number >= limit
                : string.CompareOrdinal(value, bound) >= 0;
        }
    }
}
