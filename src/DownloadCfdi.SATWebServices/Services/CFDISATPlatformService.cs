/*
 * Wraps an external download Client to send CFDI download requests, query their status, count
 * matching documents, log in and fetch the resulting files. Most public methods run through
 * BaseService.Execute, which rebuilds CfdiDownloadParameter before the delegate adds credentials
 * or certificate paths and builds a Client from it. Client calls are wrapped in
 * Task.Run(...).Wait(), so every method blocks until the remote call returns. RequestAllinOne
 * skips Execute: it configures the parameter itself, sends a request, polls its status, downloads
 * the files and logs out in a finally block. DownloadFiles fetches each URI into a fresh temporary
 * folder, unzips archives into the destination, parses JSON metadata and deletes the folder.
 */
using AutoMapper.QueryableExtensions;
using DownloadCfdi.SATWebServices.Comm;
using Newtonsoft.Json;
using DownloadCfdi.Utils;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.SATWebServices.Config;
using DownloadCfdi.SATWebServices.Entities;
using DownloadCfdi.SATWebServices.Entities.Dto;
using DownloadCfdi.SATWebServices.Entities.Status;
using DownloadCfdi.SATWebServices.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using IxreNex.SATWS.CfdiDownload;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;
using IxreNex.SATWS.CfdiDownload.Models;
using System.Threading.Tasks;
using System.IO;
using LanvoDor.CfdiDownload.Client.Schema;

namespace DownloadCfdi.SATWebServices.Services
{
    public partial class CFDISATPlatformService : BaseService, ISendDownloadRequest
    {
        /// <summary>
        /// Mapping setup runs on every construction, ahead of the ProjectTo projection used in
        /// GetStatus.
        /// </summary>
        public CFDISATPlatformService()
        {
            MapConfig.Initialize();
        }


        /// <summary>
        /// Returns the request's Guid as text. Certificate path, key and password are set inside
        /// the delegate because Execute has just replaced the parameter object; idRequest stays
        /// Guid.Empty only if SendRequest itself returns that.
        /// </summary>
        public string SendCertificateRequest(RequestServiceParameters request, LocalClientType clientType = LocalClientType.CfdiPlatform)
        {
            return Execute(() =>
            {
                CfdiDownloadParameter.PathCert = request.PathCert;
                CfdiDownloadParameter.PathKey = request.PathKey;
                CfdiDownloadParameter.Password = request.Password;

                Client client = new Client(CfdiDownloadParameter, clientType);
                Guid idRequest = Guid.Empty;
                // Wait blocks the caller; an exception thrown by SendRequest reaches the caller
                // wrapped in an AggregateException.
                Task.Run(() =>
                {
                    idRequest = client.SendRequest(new CfdiRequestConfig
                    {
                        EndDate = request.EndDate,
                        StartDate = request.StartDate,
                        TypeRequest = request.TypeRequest
                    });
                }).Wait();
                return idRequest.ToString();

            }, request);
        }

        /// <summary>
        /// Projects each status row to StatusResponseItem; a null result from the client becomes a
        /// null return, while an empty list gives an empty list.
        /// </summary>
        public IEnumerable<StatusResponseItem> GetStatus(StatusRequest request, LocalClientType clientType = LocalClientType.CfdiPlatform)
        {
            return Execute(() =>
            {
                var client = new Client(CfdiDownloadParameter, clientType);
                List<GetStatusResultDto> result = new List<GetStatusResultDto>();
                Task.Run(() => { result = client.GetStatusOfCollection(request.RequestIDs); }).Wait();


                if (result != null)
                {
                    return result.AsQueryable().ProjectTo<StatusResponseItem>().ToList();
                }
                return null;
            }, request);
        }

        /// <summary>
        /// Asks the client for the file URIs of an existing request and downloads them. Guid.Parse
        /// throws FormatException when IdRequest is not a valid GUID.
        /// </summary>
        public List<Metadata> SendDownloadRequest(CfdiDownloadDto request, Action<long> refreshAction, LocalClientType clientType = LocalClientType.CfdiPlatform)
        {
            return Execute(() =>
            {
                CfdiDownloadParameter.Password = request.Password;
                CfdiDownloadParameter.PathCert = request.Certpath;
                CfdiDownloadParameter.PathKey = request.Keypath;

                var client = new Client(CfdiDownloadParameter, clientType);
                List<string> response = new List<string>();
                RequestRow resRequestRow = Manager.Instance.GetDataRequestByIdRequest(request.IdRequest);
                Task.Run(() => { response = client.GetInfoRequest(Guid.Parse(request.IdRequest)); }).Wait();

                return DownloadFiles(response, request.TempPath, request.DestPath, refreshAction);
            }, request);
        }


        /// <summary>
        /// Logs in with the given user and password and a fixed IdentityId; nothing is returned, so
        /// failure shows only as an exception.
        /// </summary>
        public void Login(LoginParameters credentials, LocalClientType clientType)
        {
            Execute(() =>
            {
                CfdiDownloadParameter.UserCredentials = new UserCredentials
                {
                    IdentityId = "<identity-id>",
                    Password = credentials.Password,
                    User = credentials.User
                };
                Client client = new Client(CfdiDownloadParameter, clientType);
                Task.Run(() => { client.Login(); }).Wait();
            }, credentials);
        }

        /// <summary>
        /// Unlike the other methods, this does not go through Execute, so Url, UrlCriptoGateway and
        /// Token are not set; only the four InitConf URLs, the RFC and the user credentials are.
        /// The send and the first status query run on the calling thread without Task.Run.
        /// </summary>
        public List<Metadata> RequestAllinOne(LoginParameters credentials, RequestComplexParameters request, LocalClientType clientType, ref bool cancelOption, Action<long> refreshAction)
        {
            try
            {
                InitConf();
                CfdiDownloadParameter.Rfc = request.Rfc;

                CfdiDownloadParameter.UserCredentials = new UserCredentials
                {
                    Password = credentials.Password,
                    User = credentials.User
                };

                Client client = new Client(CfdiDownloadParameter, clientType);

                try
                {
                    // A random local id; when no real request is sent, a status query under
                    // simulatedStatus uses this id.
                    Guid requestId = Guid.NewGuid();

                    // "false" sends a real request. "false" and "simulatedStatus" query its
                    // status. Any other value keeps a single default status entry.
                    if (ConfigurationManager.AppSettings["simulatedRequest"] == "false")
                    {
                        requestId = client.SendRequest(new CfdiRequestConfig
                        {
                            ComplementType = (ComplementTypeEnum)request.ComplementType,
                            DocumentStatus = (DocumentStatusEnum)request.DocumentStatus,
                            DocumentType = (DocumentTypeEnum)request.DocumentType,
                            EndDate = request.EndDate,
                            RFCFilter = request.RFCFilter,
                            StartDate = request.StartDate
                        });
                    }

                    List<GetStatusResultDto> statusList = new List<GetStatusResultDto>() { new GetStatusResultDto() };

                    if (ConfigurationManager.AppSettings["simulatedRequest"] == "false" || ConfigurationManager.AppSettings["simulatedRequest"] == "simulatedStatus")
                    {
                        statusList = client.GetStatusOfCollection(new List<Guid>() { requestId });
                    }
                    // The status is polled at most 10 times, one second apart, so the wait stops
                    // after about 10 seconds even if the request is still Pendiente. cancelOption
                    // is a ref, so the loop sees cancellation only when the caller's variable
                    // changes between checks.
                    int limitWaiting = 10;
                    while (statusList.Any(x => x.StatusId == CFDIRequestStatusEnum.Pendiente) && limitWaiting > 0 && !cancelOption)
                    {
                        // The delay comes before each re-query, so the first recheck happens one
                        // second after the initial status call.
                        Task.Delay(1000).Wait();

                        Task.Run(() =>
                        {
                            if (ConfigurationManager.AppSettings["simulatedRequest"] == "false" || ConfigurationManager.AppSettings["simulatedRequest"] == "simulatedStatus")
                            {
                                statusList = client.GetStatusOfCollection(new List<Guid>() { requestId });
                            }
                        }).Wait();

                        limitWaiting--;
                    }

                    // Only the first status entry is used, which matches the single requestId
                    // queried; First throws InvalidOperationException on an empty list.
                    if (statusList != null)
                    {
                        var status = statusList.First();

                        // Replaces the URLs with two fixed test URIs whose .zip and .json suffixes
                        // select the zip and metadata paths in DownloadFiles.
                        if (ConfigurationManager.AppSettings["simulatedUris"] == "true")
                        {
                            status.CfdisURLs = new List<string>() { "http://url.com/documents__1.zip", "http://url.com/metadata_2.json" };
                        }

                        if (status.CfdisURLs != null)
                        {
                            return DownloadFiles(status.CfdisURLs, request.TempPath, request.DestPath, refreshAction);
                        }
                    }
                    // Reached when the status list is null or the first status carries no URLs,
                    // including when polling stopped on the limit or on cancellation.
                    return null;

                }
                finally
                {
                    // Runs on success, on return and on exceptions alike, so the session ends even
                    // when polling is cancelled or a download fails.
                    client.Logout();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Counts documents matching the filters without downloading them, converting the client's
        /// result into this project's CountResponse; Probability is cast to int on the way.
        /// </summary>
        public DownloadCfdi.SATWebServices.Entities.Status.CountResponse Count(LoginParameters credentials, RequestComplexParameters request, LocalClientType clientType)
        {
            return Execute(() =>
            {
                CfdiDownloadParameter.UserCredentials = new UserCredentials
                {
                    IdentityId = "<identity-id>",
                    Password = credentials.Password,
                    User = credentials.User
                };

                Client client = new Client(CfdiDownloadParameter, clientType);
                Task.Run(() =>
                {
                }).Wait();
                IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities.CountResponse result = null;
                Task.Run(() =>
                {
                    result = client.Count(new CfdiRequestConfig
                    {
                        ComplementType = (ComplementTypeEnum)request.ComplementType,
                        DocumentStatus = (DocumentStatusEnum)request.DocumentStatus,
                        DocumentType = (DocumentTypeEnum)request.DocumentType,
                        EndDate = request.EndDate,
                        RFCFilter = request.RFCFilter,
                        StartDate = request.StartDate
                    });
                }).Wait();

                if (result != null)
                {
                    return new DownloadCfdi.SATWebServices.Entities.Status.CountResponse
                    {
                        CodeError = result.CodeError,
                        Count = result.Count,
                        Probability = (int)result.Probability,
                        ProbabilityId = result.ProbabilityId
                    };
                }
                // A null result from the client is passed on as null rather than as an empty
                // count.
                return null;
            }, credentials);
        }

        /// <summary>
        /// Example with ["x/a.zip", "x/b.json"]: item 1 turns "&lt;tag&gt;_1" into
        /// "documents__1.zip" and item 2 turns "&lt;tag&gt;_2" into "metadata_2.json", both under
        /// tempPath\{new guid}. A URI containing neither suffix is still downloaded with an empty
        /// extension but is not added to files, so it is never unzipped or parsed.
        /// </summary>
        private List<Metadata> DownloadFiles(List<string> uris, string tempPath, string destPath, Action<long> refreshAction)
        {
            List<Metadata> metadata = new List<Metadata>();

            List<string> files = new List<string>();

            // A new GUID folder per call keeps repeated or parallel downloads apart and lets the
            // whole folder be deleted at the end.
            string downloadFolder = Guid.NewGuid().ToString();
            string tempDownloadPath = Path.Combine(tempPath, downloadFolder);

            int item = 1;


            foreach (var uri in uris)
            {
                string fileName = "<tag>_" + item.ToString();
                string fileExtension = string.Empty;
                if (uri.Contains(".json"))
                {
                    fileName = fileName.Replace("<tag>", "metadata");
                    fileExtension = "json";
                    // Folder, name and extension are joined with a Windows backslash rather than
                    // Path.Combine.
                    files.Add(tempDownloadPath + "\\" + fileName + "." + fileExtension);
                }

                if (uri.Contains(".zip"))
                {
                    fileName = fileName.Replace("<tag>", "documents_");
                    fileExtension = "zip";
                    files.Add(tempDownloadPath + "\\" + fileName + "." + fileExtension);
                }
                FileDownloader downloader = new FileDownloader();
                // A new downloader is created for each URI, and refreshAction is passed to every
                // download.
                downloader.DownloadFile(uri, fileExtension, fileName, tempDownloadPath, refreshAction);

                item++;
            }

            // All archives are extracted into destPath before any metadata is parsed.
            var zipFiles = files.Where(p => p.Contains(".zip"));

            foreach (var zip in zipFiles)
            {
                Zip.UnzipAndMove(zip, destPath, 0);
            }

            var jsonFiles = files.Where(p => p.Contains(".json"));

            foreach (var json in jsonFiles)
            {
                var jsonbytes = File.ReadAllBytes(json);
                string jsonmetadata = Encoding.UTF8.GetString(jsonbytes);
                // Each metadata file must hold a JSON array of Metadata objects; results from all
                // such files are appended into one list.
                var list = JsonConvert.DeserializeObject<List<Metadata>>(jsonmetadata);
                metadata.AddRange(list);
            }
            try
            {
                // A failed delete is ignored, so the parsed metadata is still returned and the
                // temporary folder may remain on disk.
                Directory.Delete(tempDownloadPath, true);
            }
            catch (Exception)
            {
            }

            return metadata;
        }
    }
}
