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
        public bool Selected { get; set; }
        /// <summary>
        /// Set when the portal's daily download cap stopped this document's download.
        /// </summary>
        public bool topDownload { get; set; }
        public int NumberOfAttemptsToDownload { get; set; }
        /// <summary>
        /// Links to the cancellation receipts, relative to the portal; empty when there is none, as
        /// the downloads compare them with "".
        /// </summary>
        public string UrlCancel { get; set; } = string.Empty;
        public string UrlAcuseCancel { get; set; } = string.Empty;
        public string Error { get; set; } = string.Empty;
    }
}
