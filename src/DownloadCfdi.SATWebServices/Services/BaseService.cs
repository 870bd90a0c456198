/*
 * Builds the shared CfdiDownloadParameter from application settings and runs a caller's delegate
 * against it. Each Execute call first rebuilds the parameter object through InitConf, so a
 * delegate must set certificate paths, passwords or credentials inside itself, after that reset.
 * The generic overload also copies the service URLs, RFC and an access token from the request into
 * the parameter; the void overload does not.
 */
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
        /// Replaced as a whole by every InitConf call, so anything set on it before an Execute call
        /// is gone by the time the delegate runs.
        /// </summary>
        protected CfdiDownloadParameter CfdiDownloadParameter { get; set; }

        public T Execute<T>(Func<T> action, TokenDto request)
        {
            string token = string.Empty;
            AppKeyGenerator.Rfc = request.Rfc;
            // A missing appSettings key yields null, and the ToString call then throws
            // NullReferenceException.
            request.UrlCertificate = ConfigurationManager.AppSettings["urlplatformservicescertificate"].ToString();
            request.Url = ConfigurationManager.AppSettings["urlplatformservicescfdi"].ToString();

            try
            {
                if (string.IsNullOrEmpty(token))
                {
                    token = AppKeyGenerator.Token;
                }
                request.Token = token;

                // InitConf must run before the four assignments below, since it creates a new
                // object and would otherwise discard them.
                InitConf();

                CfdiDownloadParameter.Url = request.Url;
                CfdiDownloadParameter.UrlCriptoGateway = request.UrlCertificate;
                CfdiDownloadParameter.Rfc = request.Rfc;
                CfdiDownloadParameter.Token = request.Token;

                return action.Invoke();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only sets the four configured service URLs; request is not read here, so Url, RFC and
        /// token stay unset for the delegate.
        /// </summary>
        public void Execute(Action action, TokenDto request)
        {
            InitConf();
            try
            {
                action.Invoke();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void InitConf()
        {
            CfdiDownloadParameter = new CfdiDownloadParameter()
            {
                UrlAuthentication = ConfigurationManager.AppSettings["urlAuthenticationService"].ToString(),
                UrlCompanies = ConfigurationManager.AppSettings["urlCompaniesService"].ToString(),
                UrlUsers = ConfigurationManager.AppSettings["urlUsersService"].ToString(),
                UrlCfdiControl = ConfigurationManager.AppSettings["urlCfdiControlService"].ToString()
            };
        }
    }
}
