/*
 * Names one certificate to delete; the parameterless constructor leaves the name null, and nothing
 * here validates it.
 */
namespace LanvoDor.CryptoGateway.Schema
{
    public class DeleteCertificateRequest
    {
        public string CertificateName { get; set; }

        public DeleteCertificateRequest()
        {

        }

        public DeleteCertificateRequest(string certificateName)
        {
            CertificateName = certificateName;
        }
    }
}
