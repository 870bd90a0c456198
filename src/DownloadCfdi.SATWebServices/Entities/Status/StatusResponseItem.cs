using System;

namespace DownloadCfdi.SATWebServices.Entities.Status
{
    /// <summary>
    /// Status of one request as the platform reports it.
    /// </summary>
    public class StatusResponseItem
    {
        public Guid RequestID { get; set; }
        public int StatusID { get; set; }
        public string Status { get; set; }
        public string Errormessage { get; set; }
    }
}
