/*
 * Data classes that pair an RFC and a named certificate with an automatic-download flag and nested
 * metadata about the certificate and key files. Each class has a parameterless constructor, so an
 * instance can also be built by setting its properties one by one.
 */
namespace LanvoDor.CfdiDownload.Client.Schema
{
    using Newtonsoft.Json;
    using System;

    public class CSDConfigurationDTO
    {
        public CSDConfigurationDTO()
        {

        }

        /// <summary>
        /// Fills every property except ID, which stays null unless it is set afterwards.
        /// </summary>
        public CSDConfigurationDTO(string rfc, string certificateName, bool enableAutomaticRequest, CSDMetadataDTO csdMetadataDTO)
        {
            RFC = rfc;
            CertificateName = certificateName;
            CSDMetadata = csdMetadataDTO;
            AutomaticDownloadEnabled = enableAutomaticRequest;
        }

        public string ID { get; set; }
        public string RFC { get; set; }
        public string CertificateName { get; set; }
        public bool AutomaticDownloadEnabled { get; set; }
        public CSDMetadataDTO CSDMetadata { get; set; }
    }

    public class CSDMetadataDTO
    {
        public string CertificateFileName { get; set; }
        public string PrivateKeyFileName { get; set; }
        /// <summary>
        /// Not nullable, so when left unset it holds DateTime.MinValue.
        /// </summary>
        public DateTime Validity { get; set; }

        public CSDMetadataDTO()
        {
           
        }

        public CSDMetadataDTO(string certificateFileName, string privateKeyFileName, DateTime validity)
        {
            CertificateFileName = certificateFileName;
            PrivateKeyFileName = privateKeyFileName;
            Validity = validity;
        }
    }
}
