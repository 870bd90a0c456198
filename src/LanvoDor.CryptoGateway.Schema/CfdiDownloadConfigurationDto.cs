/*
 * Holds the file names of a certificate and its private key together with a validity date; nothing
 * here checks any of the values.
 */
using System;

namespace LanvoDor.CryptoGateway.Schema
{
    public class CfdiDownloadConfigurationDto
    {
        public String CertificateFileName { get; set; }
        public String PrivateKeyFileName { get; set; }
        public DateTime Validity { get; set; }

        /// <summary>
        /// Validity comes first here even though it is the last property.
        /// </summary>
        public CfdiDownloadConfigurationDto(DateTime validity, String certificatefileName, String privatekeyFileName)
        {
            CertificateFileName = certificatefileName;
            PrivateKeyFileName = privatekeyFileName;
            Validity = validity;
        }

        public CfdiDownloadConfigurationDto()
        {
        }
    }
}
