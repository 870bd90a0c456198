using System.Threading.Tasks;
using LanvoDor.CryptoGateway.Schema;

namespace LanvoDor.CryptoGateway.Client
{
    /// <summary>
    /// Every method throws ApiCallException when the service answers with a non-success status.
    /// </summary>
    public interface ISecretsManagementClient
    {
        /// <summary>
        /// Imports a FIEL certificate with its private key and password by sending the request to the Secret Manager Service.
        /// </summary>
        /// <param name="authorization">JWT to authenticate the request.</param>
        /// <param name="request">Request with the certificate, privatekey and password of the certificate.</param>
        /// <returns> A <see cref="Task"/>.</returns>
        Task ImportFIELCertificateAsync(ImportCertificateRequest request, string authorization = null);

        /// <summary>
        /// Deletes a FIEL certificate in the Secret Manager Service.
        /// </summary>
        /// <param name="request"> Request with the RFC of the certificate.</param>
        /// <param name="authorization"> JWT to authenticate the request.</param>
        /// <returns> A <see cref="Task"/>.</returns>
        Task DeleteFIELCertificateAsync(DeleteCertificateRequest request, string authorization = null);

        /// <summary>
        /// Obtains a master key for the type provided.
        /// </summary>
        /// <param name="keyType"> Type of key to obtain.</param>
        /// <param name="authorization"> JWT to authenticate the request.</param>
        /// <returns> A <see cref="KeyResponse"/>.</returns>
        Task<KeyResponse> GetMasterKeyAsync(MasterKeyType keyType, string authorization = null);
    }
}
