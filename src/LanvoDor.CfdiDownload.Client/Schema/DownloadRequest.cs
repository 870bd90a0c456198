using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    /// <summary>
    /// Parameters of a download request: the period, the RFC, the direction (issued or received)
    /// and what to fetch.
    /// </summary>
    public class DownloadRequest
    {


        /// <summary>
        /// Fecha en el que se iniciara la solicitud de descarga
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        /// <summary>
        /// Fecha en la que la solicitud terminará.
        /// </summary>
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// RFC del emisor o receptor de donde se está solicitando la descarga.
        /// </summary>
        public string RFC { get; set; }

        /// <summary>
        /// Tipo de solicitud se refiere si se solicitan reporte de emitidos o recibidos.
        /// </summary>
        public RequestTypeEnum Type { get; set; }

        public Guid? InstanceID { get; set; }
        public Guid? ResourceID { get; set; }
        /// <summary>
        /// By default both CFDI files and metadata are requested.
        /// </summary>
        public DownloadTypeEnum DownloadType { get; set; } = DownloadTypeEnum.Ambos;


    }

    /// <summary>
    /// Flags enum, so Ambos equals 3 (CFDI 1 | Metadata 2). A value of 0 asks for nothing.
    /// </summary>
    [Flags]
    public enum DownloadTypeEnum
    {
        Nothing = 0,
        CFDI = 1, 
        Metadata = 2,
        Ambos = CFDI | Metadata
    }

    public enum RequestTypeEnum
    {
        /// <summary>
        /// Zero is the value an unset Type takes.
        /// </summary>
        Nothing = 0,
        Emitidos = 1,
        Recibidos = 2,
    }
}
