/*
 * Carries a filtered request on top of the inherited token fields: an offset-aware date range,
 * integer codes for request, document, status and complement type, an RFC filter, and two paths.
 */
using System;

namespace DownloadCfdi.Schemas.SATWebService
{
    public class RequestComplexParameters : TokenDto
    {
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public int TypeRequest { get; set; }
        public int DocumentType { get; set; }
        public string RFCFilter { get; set; }
        public int DocumentStatus { get; set; }
        public int ComplementType { get; set; }
        public string TempPath { get; set; }
        public string DestPath { get; set; }

        public RequestComplexParameters() { }
    }
}
