/*
 * Describes a request by RFC, an offset-aware date range and an integer request type, with no
 * token or URL data.
 */
using System;

namespace DownloadCfdi.Schemas.SATWebService
{
    public class RequestConfig
    {
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public string Rfc { get; set; }
        public int TypeRequest { get; set; }

        public RequestConfig() { }
    }
}
