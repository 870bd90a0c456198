using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    /// <summary>
    /// Stored state of one download request as reported by the service. Status and RequestType
    /// arrive as text, not as the enums.
    /// </summary>
    public class DownloadRequestResult
    {
        public DownloadRequestResult()
        {

        }

        public Guid ID { get; set; }

        public string RFC { get; set; }

        /// <summary>
        /// Tipo de la solicitud, si es de emitidos o recibidos 
        /// </summary>
        public string RequestType { get; set; }

        /// <summary>
        /// Fecha Real de creación
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Fecha de inicio del periodo de peticion
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Fecha de fin del periodo de peticion
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Número de documentos reportados por el servicio, todavía no refleja el número real de las descargas.
        /// </summary>
        public int NumberDocuments { get; set; }

        /// <summary>
        /// Estatus actual de peticion
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Error generado por la última llamada 
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Optional identifiers. Any of them may be null when not associated.
        /// </summary>
        public virtual Guid? IdentityID { get; set; }
        public virtual Guid? ResourceID { get; set; }
        public virtual Guid? ServiceID { get; set; }
        public virtual Guid? InstanceID { get; set; }

        /// <summary>
        /// Null when the request has no digitization result.
        /// </summary>
        public virtual DigitizationResult Digitization { get; set; }
    }
}
