/*
 * Holds a digitization outcome: a creation time, a nullable ready time, status text with detail,
 * and counts of converted and failed documents.
 */
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class DigitizationResult
    {
        public virtual DateTime CreateDate { get; set; }
        public virtual DateTime? ReadyDate { get; set; }
        public virtual string Status { get; set; }
        public virtual string StatusDetail { get; set; }
        public virtual int ConvertedDocuments { get; set; }
        public virtual int DocumentsWithError { get; set; }
    }
}
