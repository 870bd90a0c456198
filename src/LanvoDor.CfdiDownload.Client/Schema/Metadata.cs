using Newtonsoft.Json;
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class Metadata
    {
        /// <summary>
        /// ID de la operación
        /// </summary>
        [JsonProperty("ID")]
        public Guid UUID { get; set; }
        /// <summary>
        /// es activo
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// Fecha de borrado
        /// </summary>
        public DateTime? DeleteDate { get; set; }
        /// <summary>
        /// Fecha de la operación
        /// </summary>
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// RFC del emisor
        /// </summary>
        public string RfcSender { get; set; }
        /// <summary>
        /// RFC del receptor
        /// </summary>
        public string RfcReceiver { get; set; }
        /// <summary>
        /// Nombre del emisor
        /// </summary>
        public string NameSender { get; set; }
        /// <summary>
        /// Nombre del receptor
        /// </summary>
        public string NameReceiver { get; set; }
        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Fecha de emisión
        /// </summary>
        public DateTime IssueDate { get; set; }
        /// <summary>
        /// Fecha estampada
        /// </summary>
        public DateTime StampingDate { get; set; }
        /// <summary>
        /// Fecha de cancelación
        /// </summary>
        public DateTime? CancellationDate { get; set; }
        /// <summary>
        /// RFC del pac
        /// </summary>
        public string RfcPAC { get; set; }
        /// <summary>
        /// monto cfdi
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Tipo de comprobante
        /// </summary>
        public string EffectProof { get; set; }
        /// <summary>
        /// Estado del CFDI
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// ¡Se han descargado los archivos CFDI(XML/PDF)?
        /// </summary>
        public bool Downloaded { get; set; }
    }
}
