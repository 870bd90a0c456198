using System;

namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// A CFDI as the page lists it for loading into the store, with what the user fills in:
    /// responsible, process, reference and observations.
    /// </summary>
    public class SATReceipt
    {
        public int ID { get; set; }
        public string UUID { get; set; }
        public Guid GuidDocument { get; set; }
        public string RFC { get; set; }
        public string SocialReason { get; set; }
        public string RFCReceptor { get; set; }
        public string SocialReasonReceptor { get; set; }
        public string Date { get; set; }
        public string Folio { get; set; }
        public decimal Total { get; set; }
        public string Estado { get; set; }
        public string EstadoComprobante { get; set; }
        public string FechaCancelacion { get; set; }
        public string PathDocument { get; set; }
        public string Responsable { get; set; }
        public string Process { get; set; }
        public string Reference { get; set; }
        public string Observations { get; set; }
    }
}
