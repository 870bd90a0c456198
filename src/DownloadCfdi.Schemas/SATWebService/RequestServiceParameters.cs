/*
 * Adds certificate and key paths, a password, a date range and a request type to the token fields.
 */
using System;

namespace DownloadCfdi.Schemas.SATWebService
{
    public class RequestServiceParameters : TokenDto
    {
        /// <summary>
        /// Copies only Token, Rfc, Url and UrlCertificate; the other URLs stay null.
        /// </summary>
        public RequestServiceParameters(TokenDto baseInfo) 
        {
            Token = baseInfo.Token;
            Rfc = baseInfo.Rfc;
            Url = baseInfo.Url;
            UrlCertificate = baseInfo.UrlCertificate;
        }
        public RequestServiceParameters() { }

        public string PathCert { get; set; }
        public string PathKey { get; set; }
        public string Password { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public int TypeRequest { get; set; }

    }
}
