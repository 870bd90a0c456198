/*
 * Declares how to build an X509Certificate2 from certificate bytes plus private key bytes, which
 * arrive either pass-phrase encrypted or already decrypted.
 */
using System.Security.Cryptography.X509Certificates;

namespace LanvoDor.CryptoService.Common
{
    public interface IPfxBuilder
    {
        X509Certificate2 Generate(
            byte[] certificate, 
            byte[] passPhraseEncryptedPrivateKey, 
            string passPhrase);

        X509Certificate2 Generate(
            byte[] certificate,
            byte[] passPhraseDecryptedPrivateKey);

        byte[] DecryptPrivateKey(byte[] privateKey, string keyPass);
    }
}
