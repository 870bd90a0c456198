/*
 * Distinguishes two primary master key kinds, with underlying values 0 and 1.
 */
namespace LanvoDor.CryptoGateway.Schema
{
    public enum MasterKeyType
    {
        TransportPrimaryMasterKey,
        SessionPrimaryMasterKey
    }
}
