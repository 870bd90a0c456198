namespace SATScrapper.Common
{
    /// <summary>
    /// One CFDI of a document list: its stamp, issuer, receiver and amounts as text, and the path of
    /// its XML file. Lists of these are kept as XML files for the document store to read.
    /// </summary>
    public class Document
    {
        public string UUID { get; set; }
        public string URL { get; set; }
        public string XML { get; set; }
        public string IssuerRFC { get; set; }
        public string IssuerName { get; set; }
        public string ReceiverRFC { get; set; }
        public string ReceiverName { get; set; }
        public string EmissionDate { get; set; }
        public string CertificationDate { get; set; }
        public string CancelationDate { get; set; }
        public string PAC { get; set; }
        public string Total { get; set; }
        public string Effect { get; set; }
        public string State { get; set; }
        public string EstadoCancelacion { get; set; }
        public bool Retrieved { get; set; }
        public bool Uploaded { get; set; }
    }
}
