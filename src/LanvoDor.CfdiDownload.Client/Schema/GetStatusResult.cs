using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    /// <summary>
    /// Status of one request. StatusID 11, 12 and 13 coincide with Error, SatError and Reintentando
    /// in StatusEnum.
    /// </summary>
    public class GetStatusResult
    {
        public GetStatusResult()
        {

        }
        /// <summary>
        /// Identificador de la Petición
        /// </summary>
        public Guid RequestID { get; set; }

        /// <summary>
        /// Número de Documento 
        /// </summary>
        public int NumberDocuments { get; set; }

        /// <summary>
        /// Estatus interno de plataforma
        /// </summary>
        public int StatusID { get; set; }

        /// <summary>
        /// Mesaje de Error, solo aparecera cuando StatusID == 11, o StatusID == 12, o StatusID == 13
        /// </summary>
        public string Errormessage { get; set; }

        /// <summary>
        /// Estatus en texto interno de plataforma
        /// </summary>
        public string Status { get; set; }
    }
}
