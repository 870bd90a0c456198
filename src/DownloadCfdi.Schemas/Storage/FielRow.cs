/*
 * Stores one FIEL certificate and key pair, each by name, full path and a B64 string, with an id
 * and password.
 */
namespace DownloadCfdi.Schemas.Storage
{
    public class FielRow
    {
        public string Id { get; set; }
        public string CertificateName { get; set; }
        public string CertificateFullPath { get; set; }
        public string CertificateB64 { get; set; }
        public string KeyName { get; set; }
        public string KeyFullPath { get; set; }
        public string KeyB64 { get; set; }
        public string Password { get; set; }
    }
}
