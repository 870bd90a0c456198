/*
 * Holds certificate and private-key file names plus a validity date. The type is marked Obsolete
 * with error set to true, so any reference to it fails compilation.
 */
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    [Obsolete("Esta información ya se guarda en cryptoservice", true)]
    public class FIELMetadataDTO
    {
        public string CertificateFileName { get; set; }

        public string PrivateKeyFileName { get; set; }

        public DateTime Validity { get; set; }

        public FIELMetadataDTO()
        {

        }
        public FIELMetadataDTO(string certificateFileName, string privateKeyFileName, DateTime validity)
        {
            this.CertificateFileName = certificateFileName;
            this.PrivateKeyFileName = privateKeyFileName;
            this.Validity = validity;
        }
    }
}
