using System;

namespace IxreNex.SATWS.CfdiDownload
{
    /// <summary>
    /// One download request: its dates, its type (1 issued, 2 received) and its filters.
    /// </summary>
    public class CfdiRequestConfig
    {
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public int TypeRequest { get; set; }
        public DocumentTypeEnum DocumentType { get; set; }
        public DocumentStatusEnum DocumentStatus { get; set; }
        public ComplementTypeEnum ComplementType { get; set; }
        public string RFCFilter { get; set; }
    }
}
