/*
 * Selects the RSA padding used by CryptoUtils.WrapKey; each value maps to one implementation.
 */
namespace LanvoDor.CryptoService.Common
{
    public enum AsymmetricEncryptionAlgorithm
    {
        RSA_OAEP,
        RSA1_5,
        RSA_OAEP_256
    }
}
