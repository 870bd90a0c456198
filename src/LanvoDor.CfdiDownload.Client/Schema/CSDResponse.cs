/*
 * Carries a certificate record: its RFC, name, owning company, default flag, automatic-download
 * flag, CSD metadata and a numeric status. The constructor copies its arguments into the matching
 * properties.
 */
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class CSDResponse
    {
        public CSDResponse(string rfc, string certificateName, Guid company, bool isDefault, Guid instanceId, bool enableAutomaticRequest, CSDMetadataDTO csdMetadataDTO, int statusId)
        {
            this.RFC = rfc;
            this.CertificateName = certificateName;
            this.Company = company;
            this.IsDefault = isDefault;
            this.CsdMetadata = csdMetadataDTO;
            this.AutomaticDownloadEnabled = enableAutomaticRequest;
            this.StatusID = statusId;
        }

        public Guid ID { get; set; }

        public string RFC { get; set; }

        public string CertificateName { get; set; }

        public bool AutomaticDownloadEnabled { get; set; }

        public CSDMetadataDTO CsdMetadata { get; set; }
      
        public Guid Company { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// StatusID is a plain int, and nothing in this class ties it to an enum.
        /// </summary>
        public int StatusID { get; set; }

        
    }
}
