using System;
using System.Collections.Generic;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;

namespace IxreNex.SATWS.CfdiDownload.Models
{
    /// <summary>
    /// Status of one request. The platform fills StatusID, Status and Errormessage; the cloud
    /// fills StatusId, Count, CfdisURLs and CodeError.
    /// </summary>
    public class GetStatusResultDto
    {
        public Guid RequestID { get; set; }
        public int StatusID { get; set; }
        public string Status { get; set; }
        public string Errormessage { get; set; }
        public CFDIRequestStatusEnum StatusId { get; set; }
        public string Count { get; set; }
        public List<string> CfdisURLs { get; set; }
        public string CodeError { get; set; }
    }
}
