/*
 * Manager is one shared object that sits in front of two local stores and the SAT platform web
 * service. The local stores hold FIEL credential rows and download request rows. Each storage
 * wrapper catches any exception, raises LocalStorageErrorEventHandler with Source "LocalStorage"
 * and then returns null, an empty list or nothing, so failures reach callers only through that
 * event. Each service wrapper builds a new CFDISATPlatformService for its call. It turns an
 * AggregateException into a plain Exception through ManageException and rethrows any other
 * exception unchanged. Saving or updating a FIEL first validates its certificate and key outside
 * the try block, so validation errors reach the caller directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComponenteFiscal;
using ComponenteFiscal.Domain;
using DownloadCfdi.SATWebServices.Entities;
using DownloadCfdi.SATWebServices.Entities.CFDIRequest;
using DownloadCfdi.SATWebServices.Entities.Dto;
using DownloadCfdi.SATWebServices.Entities.Status;
using DownloadCfdi.SATWebServices.Events;
using DownloadCfdi.Schemas;
using DownloadCfdi.Schemas.Configuration;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.Storage;
using DownloadCfdi.Storage.Interfaces;
using LanvoDor.CfdiDownload.Client.Schema;
using DownloadCfdi.Utils;
using DownloadCfdi.Utils.Extensions;
using Quartz;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices.Services;
using System.Runtime;

namespace DownloadCfdi.SATWebServices
{
    public partial class Manager
    {
        /// <summary>
        /// Lock object for the second, locked null check in Instance.
        /// </summary>
        static object syncRoot = new object();

        /// <summary>
        /// Volatile so the unlocked first null check in Instance reads the latest published
        /// reference and never a half-built one.
        /// </summary>
        private static volatile Manager _instance;

        // LocalStorage Access
        private ILocalStorage _fielStorage;
        /// <summary>
        /// Concrete QueryData rather than an interface, because callers need its id generation,
        /// lookup by download GUID and RFC-filtered listing.
        /// </summary>
        private QueryData _requestStorage;

        private IScheduler _scheduler;

        private JsonContent _jsonContent;

        private string _url;

        /// <summary>
        /// Nothing from the login is stored here. Either the call finishes or ManageException
        /// throws, because it never returns normally.
        /// </summary>
        public void Login(LoginParameters credentials, LocalClientType clientType)
        {
            try
            {
                var service = new CFDISATPlatformService();
                service.Login(credentials, clientType);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Double-checked locking: the first access creates the shared Manager, and later reads
        /// skip the lock once _instance is set.
        /// </summary>
        public static Manager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                            _instance = new Manager();
                    }
                }

                return _instance;
            }
        }
        public JsonContent jsonContent
        {
            get => _jsonContent;
            set => _jsonContent = value;
        }
        public string Url
        {
            get => _url;
            set => _url = value;
        }
        public string AddRfc { get; set; }

        public string CompanyName { get; set; }

        public bool AddRfcIsLucene { get; set; }

        public string RfcForDownloads { get; set; }

        public string DefaultDownloadDirectory { get; set; }

        public DownloadProvider DownloadProvider { get; set; }

        #region Properties

        public string Identity { get; set; }

        public string IdentityPassword { get; set; }

        public bool HasLogged { get; set; }

        public Form MainForm { get; set; }

        public string Token { get; set; }

        #endregion

        #region Bindings

        public int TopPendingRows { get; set; }
        public int TopHistoryRows { get; set; }

        #endregion

        /// <summary>
        /// The constructor is public, so a separately created Manager gets its own storage objects
        /// and its own event subscribers, apart from Instance.
        /// </summary>
        public Manager()
        {
            _fielStorage = new FIELData();
            _requestStorage = new QueryData();
        }

        /// <summary>
        /// Validation runs before the try block, so CommonException and file-read errors propagate
        /// to the caller. Only a failure in _fielStorage.Save becomes a LocalStorage error event.
        /// </summary>
        public void AddNewFiel(FielRow fiel)
        {
            ValidateRFCAndCertificate(fiel.Id, fiel.CertificateFullPath, fiel.KeyFullPath, fiel.Password);

            try
            {
                _fielStorage.Save(fiel);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// Returns null in three cases: a blank RFC, no stored row, or a storage or conversion
        /// failure (after the error event). Callers must subscribe to the event to tell these
        /// apart.
        /// </summary>
        public FielRow GetDataFiel(string RFC)
        {
            if (string.IsNullOrWhiteSpace(RFC))
                return null;

            try
            {
                dynamic result = _fielStorage.GetData(RFC);

                if (result == null)
                    return null;

                // The cast to object is needed because C# does not bind extension methods such as
                // ToType on a dynamic receiver.
                return ((object)result).ToType<FielRow>(typeof(FielRow)) as FielRow;
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }

            return null;
        }

        /// <summary>
        /// Same as AddNewFiel: the certificate and key must pass validation before the stored row
        /// is replaced.
        /// </summary>
        public void UpdateDataFiel(FielRow fiel)
        {
            ValidateRFCAndCertificate(fiel.Id, fiel.CertificateFullPath, fiel.KeyFullPath, fiel.Password);

            try
            {
                _fielStorage.Update(fiel);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// A blank RFC throws inside the try block, so it ends up as a LocalStorage error event and
        /// does not propagate.
        /// </summary>
        public void DeleteDataFiel(string RFC)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(RFC))
                {
                    throw new Exception("RFC No Valido");
                }

                _fielStorage.Delete(RFC);

                // Case-insensitive match, so deleting "aaa010101aaa" also clears a RfcForDownloads
                // of "AAA010101AAA". This runs only after Delete succeeds, so the current download
                // RFC never points at a removed FIEL.
                if (RFC?.ToLower() == RfcForDownloads?.ToLower()) RfcForDownloads = null;

            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// If a conversion fails partway, the rows already converted stay in the returned list and
        /// the rest are dropped after the error event.
        /// </summary>
        public List<FielRow> GetAllUserData()
        {
            List<FielRow> response = new List<FielRow>();

            try
            {
                List<dynamic> result = _fielStorage.GetAllData();

                foreach (object i in result)
                {
                    response.Add(i.ToType<FielRow>(typeof(FielRow)) as FielRow);
                }
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }

            return response;
        }

        /// <summary>
        /// Not wrapped like the other storage calls, so any storage exception here reaches the
        /// caller.
        /// </summary>
        public int GetNewId()
        {
            return _requestStorage.CreateNextId();
        }

        /// <summary>
        /// Stores an already serialized request. A failure is reported through the event, so the
        /// caller gets no result or exception.
        /// </summary>
        public void AddNewRequest(string data)
        {
            try
            {
                _requestStorage.Save(data);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// Because data is dynamic, the Save overload on QueryData is chosen at run time from the
        /// argument's actual type.
        /// </summary>
        public void AddNewRequestByDynamic(dynamic data)
        {
            try
            {
                _requestStorage.Save(data);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// GetData's result is cast to string. If the stored value is another type, the
        /// InvalidCastException becomes an error event and the method returns null.
        /// </summary>
        public RequestRow GetDataRequest(string Id)
        {
            string result = string.Empty;
            try
            {
                result = (string)_requestStorage.GetData(Id);

                return result.ToType<RequestRow>(typeof(RequestRow)) as RequestRow;
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }

            return null;
        }

        /// <summary>
        /// Looks up a request by the download identifier rather than by the local Id. Returns null
        /// when nothing matches.
        /// </summary>
        public RequestRow GetDataRequestByIdRequest(string IdRequest)
        {
            try
            {
                var result = _requestStorage.GetDataByDownloadGUID(IdRequest);

                if (result == null)
                    return null;

                return result.ToType<RequestRow>(typeof(RequestRow)) as RequestRow;
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }

            return null;
        }

        /// <summary>
        /// The runtime type of data decides which QueryData.Update overload runs.
        /// </summary>
        public void UpdateDataRequest(dynamic data)
        {
            try
            {
                _requestStorage.Update(data);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        public void DeleteDataRequest(string Id)
        {
            try
            {
                _requestStorage.Delete(Id);
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }
        }

        /// <summary>
        /// Lists only requests whose RFC matches RfcForDownloads, so the result depends on which
        /// FIEL is currently selected. The value is passed to the store unchanged even when it is
        /// null.
        /// </summary>
        public List<RequestRow> GetAllRequestData()
        {
            List<RequestRow> response = new List<RequestRow>();

            try
            {
                // A null or empty result yields an empty list, never null.
                var result = _requestStorage.GetAllDataByRfc(RfcForDownloads);
                if (result != null && result.Any())
                {
                    foreach (object i in result)
                    {
                        response.Add(i.ToType<RequestRow>(typeof(RequestRow)) as RequestRow);
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "LocalStorage",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnLocalStorageError(this, eventArgs);
            }

            return response;
        }

        /// <summary>
        /// Only OperationID is filled in. On failure ManageException throws, so a partly filled
        /// response is never returned.
        /// </summary>
        public CFDIResponseParam SendRequest(RequestServiceParameters requestParams)
        {
            CFDIResponseParam resultItem = new CFDIResponseParam();

            try
            {
                CFDISATPlatformService service = new CFDISATPlatformService();
                resultItem.OperationID = service.SendCertificateRequest(requestParams, LocalClientType.Default);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }
            return resultItem;
        }

        /// <summary>
        /// refreshAction is forwarded to the service, which calls it with long progress values
        /// during the download.
        /// </summary>
        public List<Metadata> DownloadRequest(CfdiDownloadDto request, Action<long> refreshAction)
        {
            List<Metadata> metadata = new List<Metadata>();
            try
            {
                var service = new CFDISATPlatformService();

                metadata = service.SendDownloadRequest(request, refreshAction, LocalClientType.Default);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }

            return metadata;
        }

        /// <summary>
        /// Returns null only if the service itself returns null, because every failure path throws.
        /// </summary>
        public IEnumerable<StatusResponseItem> GetStatus(StatusRequest request)
        {
            IEnumerable<StatusResponseItem> result = null;

            try
            {
                var service = new CFDISATPlatformService();

                result = service.GetStatus(request, LocalClientType.Default);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// cancelOption is forwarded by reference, so the service works on the caller's own
        /// variable instead of a copy.
        /// </summary>
        public List<Metadata> RequestAllinOne(LoginParameters credentials, RequestComplexParameters request, LocalClientType clientType, ref bool cancelOption, Action<long> refreshAction)
        {
            List<Metadata> metadata = null;

            try
            {
                var service = new CFDISATPlatformService();

                metadata = service.RequestAllinOne(credentials, request, clientType, ref cancelOption, refreshAction);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }

            return metadata;
        }

        /// <summary>
        /// Takes the credentials and request parameters directly instead of a prior login, like
        /// RequestAllinOne.
        /// </summary>
        public CountResponse Count(LoginParameters credentials, RequestComplexParameters request, LocalClientType clientType)
        {
            CountResponse count = null;

            try
            {
                var service = new CFDISATPlatformService();

                count = service.Count(credentials, request, clientType);
            }
            catch (AggregateException ex)
            {
                ManageException(ex);
            }
            catch
            {
                throw;
            }

            return count;
        }

        #region Polling

        public void StartPolling(int interval)
        {
        }

        #endregion


        public event EventHandler<ManagerErrorEventArgs> LocalStorageErrorEventHandler;
        /// <summary>
        /// Called by every storage wrapper. With no subscribers attached, storage errors are
        /// dropped without any other trace.
        /// </summary>
        public void OnLocalStorageError(object sender, ManagerErrorEventArgs e)
        {
            if (LocalStorageErrorEventHandler != null)
            {
                LocalStorageErrorEventHandler?.Invoke(sender, e);
            }
        }

        public event EventHandler<ManagerErrorEventArgs> ServicesErrorEventHandler;
        /// <summary>
        /// Invokes the subscribers, or does nothing if there are none.
        /// </summary>
        public void OnServicesError(object sender, ManagerErrorEventArgs e)
        {
            ServicesErrorEventHandler?.Invoke(sender, e);
        }


        /// <summary>
        /// Reads both files completely before any check. A missing or unreadable path throws an IO
        /// exception before the RFC is even checked for blanks.
        /// </summary>
        public void ValidateRFCAndCertificate(string rfc, string CertPath, string KeyPath, string password)
        {
            byte[] cer = File.ReadAllBytes(CertPath);
            byte[] key = File.ReadAllBytes(KeyPath);

            ValidateRFCAndCertificateBytes(rfc, cer, key, password);
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure wins: blank RFC (220501),
        /// certificate not a FIEL (220502), RFC mismatch (220503), wrong password (220504), expired
        /// (220505). So an expired certificate with a wrong password reports 220504.
        /// </summary>
        public void ValidateRFCAndCertificateBytes(string rfc, byte[] cer, byte[] key, string password)
        {
            if (string.IsNullOrWhiteSpace(rfc))
            {
                throw new CommonException(220501, "RFC No Valido");
            }
            var manager = new ComponentManager();

            // The certificate is passed to the component as Base64 text of the raw .cer bytes.
            var certInfo = manager.getCertificateDetails(Convert.ToBase64String(cer), true);

            if (!certInfo.IsFiel)
            {
                throw new CommonException(220502, "El certificado no corresponde con una FIEL");
            }

            // The comparison ignores case, so a certificate identifier "XAXX010101000" matches an
            // RFC typed as "xaxx010101000".
            if (certInfo.IdTributario.ToLower() != rfc?.ToLower())
            {
                throw new CommonException(220503, "El RFC seleccionado no corresponde con el de la FIEL");
            }

            // The signature itself is discarded. A trial signing of a fixed string is only a way
            // to prove that the key and password match the certificate.
            var resultSign = manager.Sign(cer, key, password, "demo string");

            if (resultSign?.Error != null)
            {
                throw new CommonException(220504, "La contraseña ingresada es incorrecta");
            }

            // A missing EndDate skips the expiry check. If EndDate was yesterday and now is later,
            // 220505 is thrown.
            if (certInfo.EndDate.HasValue && certInfo.EndDate.Value < DateTime.Now)
                throw new CommonException(220505, "El certificado ingresado no está vigente");
        }


        #region Exceptions

        /// <summary>
        /// Never returns normally, so its string return type is never used. Callers get a plain
        /// Exception carrying only the inner exception's message, not the original exception type.
        /// </summary>
        private string ManageException(AggregateException ex)
        {
            if (ex.InnerException != null)
            {
                // A plain substring test, so any inner message containing "401" anywhere refreshes
                // the token before the rethrow.
                if (ex.InnerException.Message != null && ex.InnerException.Message.Contains("401"))
                {
                    AppKeyGenerator.UpdateToken();
                }

                throw new Exception(ex.InnerException.Message);
            }
            else
            {
                // When the AggregateException has no inner exception, a fixed expired-token
                // message is thrown instead.
                throw new Exception("El Token ha caducado o no es válido. Intente de nuevo");
            }
        }

        #endregion
    }
}
