/*
 * Counts, requests and polls CFDI document downloads for one RFC through three REST services, one
 * for authentication, one for users and one for companies, plus the download-control service. Each
 * download method starts with RefreshToken, which reuses a token cached in a temp file when it
 * belongs to the configured user and still validates, and otherwise calls Login. Count and
 * SendRequest then call GetLicense, which chains three requests to resolve and cache the instance,
 * license and company IDs in _data. InitConfiguration must run before any other call, since every
 * method reads _config and _data. Every HTTP call blocks on .Result, and each method records the
 * last status in _data.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;
using IxreNex.SATWS.CfdiDownload.Models;
using IxreNex.SATWS.CfdiDownload.Utilities;

namespace IxreNex.SATWS.CfdiDownload.Clients
{
    /// <summary>
    /// FactoryClient returns this class when IsTypeOf is asked for ClientType.DATA_LAKE.
    /// </summary>
    public class DataLakeClient : IServiceClient
    {
        /// <summary>
        /// Shared by Count, SendRequest, GetStatusOfCollection, Login and GetLicense, while Logout,
        /// RefreshToken and LogoutByIdentityId each create their own RestCaller.
        /// </summary>
        RestCaller caller = new RestCaller();
        private CfdiDownloadParameter _config;
        /// <summary>
        /// Holds the session state: the Authorization header value, the user ID, the last status
        /// code and message, and the license, instance and company IDs that GetLicense fills in.
        /// </summary>
        private LoginData _data;
        /// <summary>
        /// Name under which TempFileManager keeps the serialized token: Login writes it,
        /// RefreshToken reads it and Logout deletes it.
        /// </summary>
        const string _tokenFileName = "tokDL";
        
        public void InitConfiguration(CfdiDownloadParameter configuration)
        {
            this._config = configuration;
            // A new LoginData clears any cached InstanceID, so the next Count or SendRequest runs
            // the full GetLicense chain again.
            this._data = new LoginData();
        }

        #region Metodos de descarga

        /// <summary>
        /// Obtiene el número de elementos de tiempo que nos retornará la consulta
        /// </summary>
        /// <param name="cfdiRequest">objeto con las variables de consulta SAT</param>
        /// </returns>
        public CountResponse Count(CfdiRequestConfig cfdiRequest)
        {
            // The token must be current before GetLicense, because every license request sends
            // this._data.userToken as its Authorization header.
            RefreshToken();
            GetLicense();

            CountResponse result = new CountResponse();
            // The inner request object takes its property names from the CfdiRequestConfig members
            // it copies, and instanceID is the value GetLicense resolved.
            var body = new
            {
                instanceID = this._data.InstanceID,
                request = new
                {
                    cfdiRequest.StartDate, 
                    cfdiRequest.EndDate, 
                    cfdiRequest.DocumentType, 
                    cfdiRequest.RFCFilter, 
                    cfdiRequest.DocumentStatus,
                    cfdiRequest.ComplementType
                }
            };
            // .Result blocks the calling thread until the HTTP call finishes.
            IRestResponse response = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "api/cfdiCount",
                Endpoint = _config.UrlCfdiControl,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } },
                Body = body
            }).Result;
            // The status is stored even on success, so _data always reflects the most recent call.
            this._data.StatusCode = response.StatusCode;
            this._data.StatusMsg = response.StatusDescription;
            if (response.IsSuccessful)
            {
                var resultObj = JsonConvert.DeserializeObject<CountResponse>(response.Content);
                // A 2xx response can still report a failure in CodeError, and any non-blank code
                // becomes a CustomException carrying that code.
                if (!String.IsNullOrWhiteSpace(resultObj.CodeError))
                    throw new CustomException(resultObj.CodeError);
                return resultObj;
            }
            else
                throw new Exception(string.Format("Status: {0}\r\nMessage: {1}", this._data.StatusCode, this._data.StatusMsg));
        }

        /// <summary>
        ///  Envía la solitud de consulta para realizar la descarga de XMLs de un rango de fecha
        /// </summary>
        /// <param name="cfdiRequest">objeto con las variables de consulta SAT</param>
        /// </returns>
        public Guid SendRequest(CfdiRequestConfig cfdiRequest)
        {
            RefreshToken();
            GetLicense();

            var body = new
            {
                instanceID = this._data.InstanceID,
                request = new
                {
                    cfdiRequest.StartDate,
                    cfdiRequest.EndDate,
                    cfdiRequest.DocumentType,
                    cfdiRequest.RFCFilter,
                    cfdiRequest.DocumentStatus,
                    cfdiRequest.ComplementType
                }
            };
            // Posts the same body shape as Count, but to api/cfdirequest, which registers the
            // request instead of counting it.
            IRestResponse response = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "api/cfdirequest",
                Endpoint = _config.UrlCfdiControl,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } },
                Body = body
            }).Result;
            this._data.StatusCode = response.StatusCode;
            this._data.StatusMsg = response.StatusDescription;
            if (response.IsSuccessful)
            {
                var resultObj = JsonConvert.DeserializeObject<RequestResult>(response.Content);
                if (!String.IsNullOrWhiteSpace(resultObj.CodeError))
                    throw new CustomException(resultObj.CodeError);
                // This RequestId is the Guid that GetStatusOfCollection and GetInfoRequest later
                // poll.
                return resultObj.RequestId;
            }
            else
                throw new Exception(string.Format("Status: {0}\r\nMessage: {1}", this._data.StatusCode, this._data.StatusMsg));

        }

        /// <summary>
        /// Obtiene los datos de error y la liga con el XMl de la consulta realizada
        /// </summary>
        /// <param name="ids">Identificador de la solicitud</param>
        /// <returns>Se retornan los datos que informan sobre el estado de la conuslta y un lista con los XML a descargar</returns>
        public List<GetStatusResultDto> GetStatusOfCollection(List<Guid> ids)
        {
            // GetLicense is not called here, so this method relies on InstanceID having been set
            // by an earlier Count or SendRequest on the same instance.
            RefreshToken();
            var result = new List<GetStatusResultDto>();
            // Ids are queried one after another, and the first failing id throws out of ForEach,
            // so results already gathered are not returned.
            ids.ForEach(id =>
            {
                IRestResponse response = caller.ExecuteAsync(new RestConfiguration
                {
                    ApiRoute = $"api/cfdiDownload/{ this._data.InstanceID}/{ id}",
                    Endpoint = this._config.UrlCfdiControl,
                    BodyType = RestConfiguration.RestBodyType.JSON,
                    Method = Method.GET,
                    Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
                }).Result;
                this._data.StatusCode = response.StatusCode;
                this._data.StatusMsg = response.StatusDescription;
                if (response.IsSuccessful)
                {
                    DownloadResult resultObj = JsonConvert.DeserializeObject<DownloadResult>(response.Content);
                    if (!String.IsNullOrWhiteSpace(resultObj.CodeError))
                        throw new CustomException(resultObj.CodeError);
                    // CodeError is always blank at this point, since a non-blank one threw just
                    // above.
                    result.Add(new GetStatusResultDto
                    {
                        Count = resultObj.Count, 
                        RequestID = id, 
                        StatusId = resultObj.StatusId, 
                        CfdisURLs = resultObj.CfdisURLs, 
                        CodeError = resultObj.CodeError 
                    });
                }
                else
                    throw new Exception(string.Format("Status: {0}\r\nMessage: {1}", this._data.StatusCode, this._data.StatusMsg));
            });
            return result;
        }

        /// <summary>
        /// Envía la solitud de consulta para realizar la descargar l XMLS de un rango de fecha
        /// luego valida la consulta hasta que la consulta este lista o halla terminado con error
        /// </summary>
        /// <param name="cfdiRequest">objeto con las variables de consulta SAT</param>
        /// </returns>
        public List<GetStatusResultDto> SendRequestAllInOne(CfdiRequestConfig cfdiRequest)
        {
            try
            {
                Guid requestId = SendRequest(cfdiRequest);

                List<GetStatusResultDto> statusList = GetStatusOfCollection(new List<Guid> { requestId });
                // With a one-second delay per pass, 1000 retries allow about 1000 seconds of
                // polling plus request time. After that the list is returned even if its status is
                // still Pendiente.
                var retries = 1000;
                // Any status other than Pendiente, whether finished or failed, ends the loop.
                while (statusList.Any(x => x.StatusId == CFDIRequestStatusEnum.Pendiente) && retries > 0)
                {
                    Task.Delay(1 * 1000).Wait();
                    // The poll runs on a thread-pool task, and Wait rethrows any exception from
                    // GetStatusOfCollection wrapped in an AggregateException.
                    Task.Run(() =>
                    {
                        statusList = GetStatusOfCollection(new List<Guid> { requestId });
                    }).Wait();
                    retries--;
                }
                return statusList;
            }
            finally
            {
                // Runs after success and after any exception, releasing the session and deleting
                // the cached token file, so the next call starts with a fresh Login.
                Logout();
            }
        }
        #endregion

        /// <summary>
        /// The download links of a finished request.
        /// </summary>
        public List<string> GetInfoRequest(Guid IdRequest)
        {
            // A null CfdisURLs counts as an empty list. The status is not checked, so a request
            // that is still pending yields whatever URLs it has at that moment.
            return GetStatusOfCollection(new List<Guid> { IdRequest }).SelectMany(x => x.CfdisURLs ?? new List<string>()).ToList();
        }

        #region autenticacion
        public bool IsTypeOf(ClientType type)
        {
            return type == ClientType.DATA_LAKE;
        }
        public void Login()
        {
            // The user and password come from the configuration, and no Authorization header is
            // sent.
            var body = new { credentials = new { user = _config.UserCredentials.User, password = _config.UserCredentials.Password } };
            IRestResponse response = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/Auth/LoginUser",
                Endpoint = this._config.UrlAuthentication,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Body = body
            }).Result;
            this._data.IsSuccessful = response.IsSuccessful;
            if (response.IsSuccessful)
            {
                AccessTokenModel tokenObj = JsonConvert.DeserializeObject<AccessTokenModel>(response.Content);
                this._data.userToken = tokenObj.AccessToken.AuthorizationHeader;
                this._data.userID = tokenObj.AccessToken.IdentityID;
                // The configured user is stamped on the token before it is saved, so RefreshToken
                // can tell when the cached token belongs to another user.
                tokenObj.AccessToken.User = _config.UserCredentials.User;
                
                TempFileManager.SaveFile(_tokenFileName, JsonConvert.SerializeObject(tokenObj.AccessToken));
            }
            else
            {
                this._data.StatusCode = response.StatusCode;
                this._data.StatusMsg = response.StatusDescription;

                // A 500 response passes a null code, while any other failure passes the status
                // name, for example "Unauthorized".
                throw new CustomException(
                    response.StatusCode == System.Net.HttpStatusCode.InternalServerError ? null : response.StatusCode.ToString(),
                    response.StatusDescription,
                    response.Content
                    );
            }
        }

        public void Logout()
        {
            // Refreshes first so the release request carries a current token, which may involve a
            // new Login if the cached one is missing or invalid.
            RefreshToken();
            RestCaller caller = new RestCaller();
            IRestResponse response = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/Auth/Session/ReleaseByAuthorizationHeader",
                Endpoint = this._config.UrlAuthentication,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
            }).Result;
            this._data.StatusCode = response.StatusCode;
            this._data.StatusMsg = response.StatusDescription;
            // The token file is deleted whatever the release response was.
            TempFileManager.DeleteFile(_tokenFileName);
        }

        /// <summary>
        /// Login runs in four cases: no cached file, a cached token for another user, a failed
        /// ValidateToken call, or a validated token whose ExpiresOn is already past. If the file
        /// deserializes to null, nothing is changed and _data keeps its previous token.
        /// </summary>
        private void RefreshToken()
        {
            var data = TempFileManager.GetFileContent(_tokenFileName);
            Token tokenObj = null;
            if (data == null)
                Login();
            else
            {
                tokenObj = JsonConvert.DeserializeObject<Token>(data);
                if (tokenObj != null)
                {
                    if (tokenObj.User != _config.UserCredentials.User)
                        Login();
                    else
                    {
                        // The cached values are loaded first because ValidateToken needs them in
                        // its Authorization header.
                        this._data.userToken = tokenObj.AuthorizationHeader;
                        this._data.userID = tokenObj.IdentityID;

                        RestCaller caller = new RestCaller();
                        IRestResponse responseToken = caller.ExecuteAsync(new RestConfiguration
                        {
                            ApiRoute = "/api/Auth/ValidateToken",
                            Endpoint = this._config.UrlAuthentication,
                            BodyType = RestConfiguration.RestBodyType.JSON,
                            Method = Method.POST,
                            Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
                        }).Result;
                        _data.StatusCode = responseToken.StatusCode;
                        _data.StatusMsg = responseToken.StatusDescription;
                        if (!responseToken.IsSuccessful)
                            Login();
                        else
                        { 
                            // The validation response replaces the cached header and identity, so
                            // the token in use is the one the server returned.
                            tokenObj = JsonConvert.DeserializeObject<Token>(responseToken.Content);
                            this._data.userToken = tokenObj.AuthorizationHeader;
                            this._data.userID = tokenObj.IdentityID;

                            // ExpiresOn is compared with local time from DateTime.Now.
                            if (tokenObj.ExpiresOn < DateTime.Now)
                                Login();
                        }
                    }
                }
            }
        }

        #endregion

        #region licencias

        /// <summary>
        /// Obtiene las licencias del usuario
        /// </summary>
        private void GetLicense()
        {
            // InstanceID works as a cache, so once the chain succeeds, later calls on this
            // instance skip all three requests until InitConfiguration resets _data.
            if (!String.IsNullOrWhiteSpace(this._data.InstanceID))
                return;
            IRestResponse userLicensesResopnse = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/UserLicenses",
                Endpoint = _config.UrlUsers,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.GET,
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
            }).Result;

            this._data.IsSuccessful = userLicensesResopnse.IsSuccessful;

            if (!userLicensesResopnse.IsSuccessful)
            {
                // Every failure path logs out first, so the session opened by RefreshToken is not
                // left active and the failure recorded after it is the one thrown.
                Logout();
                this._data.StatusCode = userLicensesResopnse.StatusCode;
                // When a failed response still reports OK as its status, the fixed message
                // replaces the status description.
                this._data.StatusMsg = userLicensesResopnse.StatusCode != System.Net.HttpStatusCode.OK ?
                    userLicensesResopnse.StatusDescription : "El usuario no tiene licencia";
                throw new CustomException(this._data.StatusCode.ToString(), this._data.StatusMsg);
            }

            var userLicences = JsonConvert.DeserializeObject<List<UserLicensesModel>>(userLicensesResopnse.Content);
            // Uses the first license the user owns. The apps are then searched for the one whose
            // ServiceID equals Service.ID.
            var myUserLicense = userLicences.FirstOrDefault(model => model.IsOwner);
            var license = myUserLicense.Apps.FirstOrDefault(apps => apps.ServiceID.Equals(Service.ID));
            
            if(license == null)
            {  
                Logout();
                this._data.StatusCode = userLicensesResopnse.StatusCode;
                this._data.StatusMsg = userLicensesResopnse.StatusCode != System.Net.HttpStatusCode.OK ?
                    userLicensesResopnse.StatusDescription : "El usuario no tiene licencia para el servicio";
                throw new CustomException(this._data.StatusCode.ToString(), this._data.StatusMsg);
            }
            this._data.LicenseServiceID = license.LicenseServiceID;
            // LicenseID selects the instances in the next request, and LicenseServiceID goes into
            // the companies request body further down.
            this._data.LicenseID = myUserLicense.LicenseID;
            

            // Second request: lists the instances attached to the owned license from the companies
            // service.
            userLicensesResopnse = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/Instances/Licenses/" + _data.LicenseID,
                Endpoint = _config.UrlCompanies,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.GET,
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
            }).Result;

            this._data.IsSuccessful = userLicensesResopnse.IsSuccessful;

            if (!userLicensesResopnse.IsSuccessful)
            {
                Logout();
                this._data.StatusCode = userLicensesResopnse.StatusCode;
                this._data.StatusMsg = userLicensesResopnse.StatusCode != System.Net.HttpStatusCode.OK ?
                    userLicensesResopnse.StatusDescription :
                    "No se pudo obtener la licencia del usuario";
                throw new CustomException(this._data.StatusCode.ToString(), this._data.StatusMsg);
            }
            List<LicenseInstanceModel> instances = JsonConvert.DeserializeObject<List<LicenseInstanceModel>>(userLicensesResopnse.Content);
            // An instance must match both the configured RFC and Service.ID, and the first match
            // wins.
            var instance = instances.FirstOrDefault(model => model.RFC == _config.Rfc && model.ServiceID == Service.ID);

            if(instance != null)
            { 
                this._data.InstanceID = instance.InstanceID;
                this._data.ResourceID = instance.ResourceID;
                this._data.ContpaqiApplicationID = instance.AppID;
            }
            else
            {
                Logout();
                // Forbidden is set by hand because the HTTP call itself succeeded; only the RFC
                // match failed.
                this._data.StatusCode = System.Net.HttpStatusCode.Forbidden;
                this._data.StatusMsg = "El usuario no tiene permisos para el RFC = " + _config.Rfc;
                throw new CustomException(this._data.StatusCode.ToString(), this._data.StatusMsg);
            }

            // Third request: posts the license service and RFC to get the company record.
            userLicensesResopnse = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/Companies",
                Endpoint = _config.UrlCompanies,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Body = new { licenceServiceID = _data.LicenseServiceID, RFC = _config.Rfc },
                Headers = new Dictionary<string, string> { { "Authorization", this._data.userToken } }
            }).Result;

            this._data.IsSuccessful = userLicensesResopnse.IsSuccessful;

            if (!userLicensesResopnse.IsSuccessful)
            {
                Logout();
                this._data.StatusCode = userLicensesResopnse.StatusCode;
                this._data.StatusMsg = userLicensesResopnse.StatusCode != System.Net.HttpStatusCode.OK ?
                    userLicensesResopnse.StatusDescription :
                    "El usuario no tiene permisos para el RFC = " + _config.Rfc;
                throw new CustomException(this._data.StatusCode.ToString(), this._data.StatusMsg);
            }
            CompanyModel data = JsonConvert.DeserializeObject<CompanyModel>(userLicensesResopnse.Content);
            // The company's CompanyID is kept as IdentityWorkID.
            this._data.IdentityWorkID = data.CompanyID;
        }
        /// <summary>
        /// Posts the configured IdentityId with the token from the given LoginData and stores the
        /// status in that object rather than in _data. The response body is not read.
        /// </summary>
        private void LogoutByIdentityId(LoginData data)
        {
            RestCaller caller = new RestCaller();
            IRestResponse response = caller.ExecuteAsync(new RestConfiguration
            {
                ApiRoute = "/api/Auth/Session/GetSessionsByIdentity",
                Endpoint = this._config.UrlAuthentication,
                BodyType = RestConfiguration.RestBodyType.JSON,
                Method = Method.POST,
                Body = new {identityID = _config.UserCredentials.IdentityId},
                Headers = new Dictionary<string, string> { { "Authorization", data.userToken } }
            }).Result;
            data.StatusCode = response.StatusCode;
            data.StatusMsg = response.StatusDescription;
        }
        #endregion
    }
}
