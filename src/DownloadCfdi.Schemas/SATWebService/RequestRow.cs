/*
 * Holds one request record entirely as text: its id, RFC, download GUID, dates and times, state,
 * filters, error and folder.
 */
namespace DownloadCfdi.Schemas.SATWebService
{
    public class RequestRow
    {
        public int Id { get; set; }
        public string Rfc { get; set; }
        public string DownloadGUID { get; set; }
        /// <summary>
        /// Date, time and modification values are plain strings, so no format is enforced here.
        /// </summary>
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string FechaInicial { get; set; }
        public string FechaFinal { get; set; }
        public string Estado { get; set; }
        public string TipoDocumento { get; set; }
        public string Error { get; set; }
        public string RfcReceptor { get; set; }
        public string EstadoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        public string Directorio { get; set; }
        public string ModificationDate { get; set; }
    }
}
