using System;
using Newtonsoft.Json;

namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// One row of a store search result (PVResultHeader.PVResultsJSON).
    /// </summary>
    public class DocumentADD
    {
        [JsonProperty("usuarioresponsable")]
        public string Responsable { get; set; }
        public Guid? GuidDocument { get; set; }
    }
}
