// The direct SOAP path to the tax authority: nothing in the program calls it, and it needs a SOAP
// stack (the Comm classes) that is not part of the program. This file is left out of the build.
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.SATWebServices.Comm;
using DownloadCfdi.Utils;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using IxreNex.SATWS.CfdiDownload;

namespace DownloadCfdi.SATWebServices.Services
{
    public partial class BaseService
    {
        /// <summary>
        /// URLs, token and certificate of the tax authority services; InitConfServicesSAT fills it
        /// and generaTokenSAT adds the certificate.
        /// </summary>
        protected SatServicesParameters SatServicesParameters { get; set; }

        public void InitConfServicesSAT()
        {
            // Each of the four app settings must exist: AppSettings gives null for a missing key
            // and ToString then throws.
            SatServicesParameters = new SatServicesParameters()
            {
                UrlAutentica = ConfigurationManager.AppSettings["urlsatautentica"].ToString(),
                UrlSolicita = ConfigurationManager.AppSettings["urlsatsolicitadescarga"].ToString(),
                UrlVerifica = ConfigurationManager.AppSettings["urlsatverificasolicituddescarga"].ToString(),
                UrlDescargar = ConfigurationManager.AppSettings["urlsatdescargar"].ToString()
            };

            // The token is made only after the parameters object exists, because generaTokenSAT
            // writes the certificate into it.
            string token = generaTokenSAT();

            this.SatServicesParameters.token = token;
        }

        public string generaTokenSAT()
        {
            // The FIEL of the download's RFC supplies the certificate and key file paths and the
            // password.
            FielRow datosFiel = Manager.Instance.GetDataFiel(this.CfdiDownloadParameter.Rfc);
            X509Certificate2 cerX509 = new X509Certificate2(datosFiel.CertificateFullPath, "");
            byte[] keyBytes = File.ReadAllBytes(datosFiel.KeyFullPath);
            // Certificate and encrypted key are merged into an in-memory PFX so the resulting
            // X509Certificate2 carries the private key needed to sign.
            byte[] bytes = CerKey2Pfx(datosFiel.Password, cerX509, keyBytes);

            X509Certificate2 certificate = ObtenerX509Certificado(bytes, datosFiel.Password);

            this.SatServicesParameters.certificate = certificate;

            return ObtenerToken(this.SatServicesParameters, certificate);
        }

        public static byte[] CerKey2Pfx(string keyPass, X509Certificate2 cerX509, byte[] keyBytes)
        {
            byte[] buffer = null;
            try
            {
                X509Certificate2 certificate = cerX509;
                // The key file is decrypted with the FIEL password; a wrong password makes this
                // throw.
                AsymmetricKeyParameter parameter = PrivateKeyFactory.DecryptKey(keyPass.ToCharArray(), keyBytes);
                Org.BouncyCastle.X509.X509Certificate certificate2 = new Org.BouncyCastle.X509.X509Certificate(DotNetUtilities.FromX509Certificate(certificate).CertificateStructure);
                X509CertificateEntry[] entryArray1 = new X509CertificateEntry[] { new X509CertificateEntry(certificate2) };
                Pkcs12Store store = new Pkcs12Store();
                string idAlias = "";
                // One key entry under the alias, with a chain holding only the FIEL certificate.
                store.SetKeyEntry(idAlias, new AsymmetricKeyEntry(parameter), entryArray1);
                using (MemoryStream stream = new MemoryStream())
                {
                    // The PFX is protected with the same password, which ObtenerX509Certificado
                    // later uses to open it.
                    store.Save(stream, keyPass.ToCharArray(), new SecureRandom());
                    buffer = stream.ToArray();
                }
                // The store is re-encoded with definite lengths before .NET loads it.
                return Pkcs12Utilities.ConvertToDefiniteLength(buffer, keyPass.ToCharArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static X509Certificate2 ObtenerX509Certificado(byte[] pfx, string password)
        {
            // The key goes to the machine key store, stays exportable and persists after this
            // object is released.
            return new X509Certificate2(pfx, password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        private static string ObtenerToken(SatServicesParameters parametersSAT, X509Certificate2 certificate)
        {
            // The authentication message is built with the certificate and sent; the answer Send
            // returns is used as the token.
            Autenticacion autenticacion = new Autenticacion(parametersSAT.UrlAutentica);

            autenticacion.Generate(certificate);
            return autenticacion.Send(null);
        }
    }
}
