// Stand-in for the download platform's packaging (a server that can't be had here): picks the CFDI
// XML files of a folder for an RFC, a type (issued/received) and a date range, and packs them into a
// zip plus a metadata JSON list, one entry per CFDI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace StandInServers
{
    /// <summary>
    /// One CFDI's metadata, with the JSON names of the platform's metadata list.
    /// </summary>
    public sealed class CfdiMetadata
    {
        [JsonProperty("ID")]
        public Guid UUID { get; set; }
        public bool Active { get; set; } = true;
        public DateTime? DeleteDate { get; set; }
        public DateTime Timestamp { get; set; }
        public string RfcSender { get; set; }
        public string RfcReceiver { get; set; }
        public string NameSender { get; set; }
        public string NameReceiver { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTime StampingDate { get; set; }
        public DateTime? CancellationDate { get; set; }
        public string RfcPAC { get; set; }
        public decimal Amount { get; set; }
        public string EffectProof { get; set; }
        public string Status { get; set; } = "Vigente";
        public bool Downloaded { get; set; }
    }

    public sealed class CfdiPackage
    {
        public byte[] Zip { get; private set; }
        public byte[] MetadataJson { get; private set; }
        public int Count { get; private set; }

        /// <summary>
        /// type 1 = issued (matches the Emisor's Rfc), 2 = received (the Receptor's); a CFDI is in
        /// the range when its Fecha lies between start and end, both included. Files that are no
        /// stamped CFDI (no Comprobante root or no TimbreFiscalDigital) are left out.
        /// </summary>
        public static CfdiPackage Build(string folder, string rfc, int type, DateTime start, DateTime end)
        {
            var metadata = new List<CfdiMetadata>();
            using (var zipStream = new MemoryStream())
            {
                using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
                {
                    var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories) : new string[0];
                    foreach (var file in files.OrderBy(f => f, StringComparer.Ordinal))
                    {
                        var item = Read(XDocument.Load(file).Root);
                        if (item == null || item.IssueDate < start || item.IssueDate > end)
                            continue;
                        var owner = type == 1 ? item.RfcSender : item.RfcReceiver;
                        if (!string.Equals(owner, rfc, StringComparison.OrdinalIgnoreCase))
                            continue;
                        var entry = zip.CreateEntry(item.UUID.ToString().ToUpperInvariant() + ".xml");
                        using (var stream = entry.Open())
                        {
                            var bytes = File.ReadAllBytes(file);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        metadata.Add(item);
                    }
                }
                return new CfdiPackage
                {
                    Zip = zipStream.ToArray(),
                    MetadataJson = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(metadata)),
                    Count = metadata.Count
                };
            }
        }

        static CfdiMetadata Read(XElement root)
        {
            if (root == null || root.Name.LocalName != "Comprobante")
                return null;
            var emisor = Child(root, "Emisor");
            var receptor = Child(root, "Receptor");
            var timbre = root.Descendants().FirstOrDefault(e => e.Name.LocalName == "TimbreFiscalDigital");
            if (emisor == null || receptor == null || timbre == null)
                return null;
            var now = DateTime.Now;
            return new CfdiMetadata
            {
                UUID = Guid.Parse((string)timbre.Attribute("UUID")),
                Timestamp = now,
                CreateDate = now,
                RfcSender = (string)emisor.Attribute("Rfc"),
                NameSender = (string)emisor.Attribute("Nombre"),
                RfcReceiver = (string)receptor.Attribute("Rfc"),
                NameReceiver = (string)receptor.Attribute("Nombre"),
                IssueDate = Date(root.Attribute("Fecha")),
                StampingDate = Date(timbre.Attribute("FechaTimbrado")),
                RfcPAC = (string)timbre.Attribute("RfcProvCertif"),
                Amount = decimal.Parse((string)root.Attribute("Total") ?? "0", CultureInfo.InvariantCulture),
                EffectProof = (string)root.Attribute("TipoDeComprobante")
            };
        }

        static XElement Child(XElement parent, string localName)
            => parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);

        static DateTime Date(XAttribute attribute)
            => attribute == null ? DateTime.MinValue : DateTime.Parse(attribute.Value, CultureInfo.InvariantCulture, DateTimeStyles.None);
    }
}
