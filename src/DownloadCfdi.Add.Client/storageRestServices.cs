/*
 * Wraps a document storage REST service behind synchronous calls, building each endpoint path by
 * substituting the company GUID and per-call values into the constant templates. File uploads go
 * through RestSharp multipart requests. Metadata, reference and storage-info calls use a fresh
 * HttpClient that blocks on each task's Result. Exceptions inside each operation are caught, their
 * message stored in FailMessage and a failure event raised, while success sets SuccessMessage to
 * "Ok" before raising a success event. Callers subscribe to the events and read the message
 * properties, which each call overwrites.
 */
using DownloadCfdi.Add.Schemas.AddDocument;
using DownloadCfdi.Add.Schemas.ErrorHandler;
using Newtonsoft.Json;
using RestSharp;
using System;
using DownloadCfdi.Add.Schemas;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using DownloadCfdi.Add.Schemas.Storage;
using System.Net.Http;
using DownloadCfdi.Add.Schemas.Reference;
using System.Net.Http.Headers;
using System.Linq;

namespace DownloadCfdi.Add.Client
{
    public class storageRestServices : IStorageRestServiceOperations
    {
        /// <summary>
        /// Placeholders in braces are filled with string.Replace, and the upload paths get
        /// {tipodocumento} as "cfdi" or "Other" depending on the method.
        /// </summary>
        private const string ADD_DOCUMENT = "/addapi/documentos/files/{guidempresa}/{tipodocumento}";
        private const string UPD_DOCUMENT = "/addapi/documentos/files/{guidempresa}/{guiddoc}/{tipodocumento}";
        /// <summary>
        /// META_DOCUMENT and META_GUIDDOCUMENT hold the same text with fixed pag and rpp values,
        /// and the {queryset} value inserted by callers itself contains a {guiddoc} placeholder
        /// that is filled afterwards.
        /// </summary>
        private const string META_DOCUMENT = "/addapi/documentos/datas/{guidempresa}?columnas={columnas}&queryset={queryset}&pag=1&rpp=100&tipodoc=document";
        private const string META_GUIDDOCUMENT = "/addapi/documentos/datas/{guidempresa}?columnas={columnas}&queryset={queryset}&pag=1&rpp=100&tipodoc=document";
        private const string UPD_REFERENCES = "/addapi/documentos/referencias/{guidempresa}"; 
        private const string UPD_METADATADOC = "/addapi/metadata/{guidempresa}/{guiddoc}";
        /// <summary>
        /// Uses the uppercase {GUIDEMPRESA} placeholder, so GetStorageInfo must replace that exact
        /// spelling.
        /// </summary>
        private const string GET_ADDVERSION = "/addapi/servicios/ambiente/{GUIDEMPRESA}";

        /// <summary>
        /// Base address prefixed to every filled path; the HttpClient methods join the two by plain
        /// string concatenation, so no slash is added between them.
        /// </summary>
        private string _storageServiceUrl;
        private string _guidEmpresa;

        /// <summary>
        /// These three values are sent as request headers by the HttpClient-based methods; only
        /// _applicationtype is set in the constructor.
        /// </summary>
        private string _appid;
        private string _contpaqtoken;
        private string _applicationtype;

        /// <summary>
        /// Stores the company GUID and base URL; no request is made until an operation is called.
        /// </summary>
        public storageRestServices(string guidEmpresa, string storageServiceUrl)
        {
            _guidEmpresa = guidEmpresa;
            _storageServiceUrl = storageServiceUrl;
            _applicationtype = "xmlenlinea";
        }

        /// <summary>
        /// Uploads a file as the cfdi document type and reports the outcome only through the
        /// DocumentAdded events, not through a return value.
        /// </summary>
        public void AddDocument(string filePath)
        {
            // Created before the try so the catch can pass it to OnFailDocumentAddError; it stays
            // default unless a branch below fills it.
            DocumentAddError error = new DocumentAddError();
            try
            {
                string uri = ADD_DOCUMENT.Replace("{guidempresa}", _guidEmpresa).Replace("{tipodocumento}", "cfdi");

                // A new RestClient per call, bound to the base URL, with the filled template as
                // the resource path.
                var client = new RestClient(_storageServiceUrl);
                var request = new RestRequest(uri, Method.POST);

                //headers
                request.AddHeader("Content-Type", "Multipart/form-data");
                request.AddHeader("ApplicationType", "xmlenlinea");

                FileInfo file = new FileInfo(filePath);

                // The file's name without its directory serves as the multipart parameter name.
                request.AddFile(file.Name, filePath);

                IRestResponse response = client.Execute(request);

                // A missing or blank body is treated as the server not answering, even if a status
                // code came back, and the cause is recorded on the error object before throwing.
                if (response == null || string.IsNullOrWhiteSpace(response.Content))
                {
                    error.cause = "El Servidor de Aplicaciones Britevex no responde, favor de verificarlo.";
                    throw new Exception(error.cause);

                }

                // Only 200 counts as success; any other status, including other 2xx codes, goes to
                // the error branch.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var responseObject = JsonConvert.DeserializeObject<List<Schemas.AddDocument.Response>>(response.Content);
                    SuccessMessage = "Ok";
                    OnSuccessDocumentAdded(this, new EventArgs());
                }
                else
                {
                    // The body is parsed into the error object handed to the failure handler, but
                    // the exception text, and so FailMessage, comes from RestSharp's ErrorMessage
                    // instead.
                    error = JsonConvert.DeserializeObject<DocumentAddError>(response.Content);
                    throw new Exception(response.ErrorMessage);
                }

            }
            catch (Exception ex)
            {
                // FailMessage is set before the event fires so handlers can read it.
                FailMessage = ex.Message;
                OnFailDocumentAddError(this, error);
            }
        }

        /// <summary>
        /// Uploads a file as the Other document type and returns the first entry of the response
        /// list; when the call fails or the list is empty, a new default Response is returned
        /// rather than null.
        /// </summary>
        public DownloadCfdi.Add.Schemas.AddDocument.Response AddOtherDocument(string filePath)
        {
            List<Schemas.AddDocument.Response> responseObject = new List<Schemas.AddDocument.Response>();

            try
            {
                string uri = ADD_DOCUMENT.Replace("{guidempresa}", _guidEmpresa).Replace("{tipodocumento}", "Other");

                var client = new RestClient(_storageServiceUrl);
                var request = new RestRequest(uri, Method.POST);

                //headers
                request.AddHeader("Content-Type", "Multipart/form-data");
                request.AddHeader("ApplicationType", "xmlenlinea");

                FileInfo file = new FileInfo(filePath);

                request.AddFile(file.Name, filePath);

                IRestResponse response = client.Execute(request);

                // Success raises the generic operation events, not the DocumentAdded pair used by
                // AddDocument.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    responseObject = JsonConvert.DeserializeObject<List<Schemas.AddDocument.Response>>(response.Content);
                    SuccessMessage = "Ok";
                    OnSucessOperation(this, new EventArgs());
                }
                else
                {
                    throw new Exception(response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
            }
            Schemas.AddDocument.Response obj = new Schemas.AddDocument.Response();
            // Guards against a null list from deserialization as well as an empty one; for example
            // a response of [] leaves obj as the default instance.
            if (responseObject != null && responseObject.Any())
            {
                obj = responseObject.FirstOrDefault();
            }
            return obj;
        }

        /// <summary>
        /// Replaces the file stored under guiddoc with a PUT of the same multipart shape as
        /// AddDocument, keeping the cfdi type; the parsed ResponseUpdate is not returned.
        /// </summary>
        public void UpdateDocument(string guiddoc, string filePath)
        {
            try
            {
                string uri = UPD_DOCUMENT.Replace("{guidempresa}", _guidEmpresa).Replace("{guiddoc}", guiddoc).Replace("{tipodocumento}", "cfdi");

                var client = new RestClient(_storageServiceUrl);
                var request = new RestRequest(uri, Method.PUT);

                //headers
                request.AddHeader("Content-Type", "Multipart/form-data");
                request.AddHeader("ApplicationType", "xmlenlinea");

                FileInfo file = new FileInfo(filePath);

                request.AddFile(file.Name, filePath);

                IRestResponse response = client.Execute(request);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var responseObject = JsonConvert.DeserializeObject<ResponseUpdate>(response.Content);
                    SuccessMessage = "Ok";
                    OnSucessOperation(this, new EventArgs());
                }
                else
                {
                    throw new Exception(response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sends the reference array as a JSON body in a PUT and reports the result through the
        /// generic events.
        /// </summary>
        public void UpdateReferences(InputArrayReference data)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    string uri = UPD_REFERENCES.Replace("{guidempresa}", _guidEmpresa);

                    // Headers go on DefaultRequestHeaders of this call's own client, which is
                    // disposed at the end of the using block.
                    httpClient.DefaultRequestHeaders.Add("appid", _appid);
                    httpClient.DefaultRequestHeaders.Add("contpaqtoken", _contpaqtoken);
                    httpClient.DefaultRequestHeaders.Add("ApplicationType", _applicationtype);


                    HttpContent content = new StringContent(JsonConvert.SerializeObject(data), System.Text.Encoding.UTF8,
                "application/json");

                    // Result blocks the calling thread until the request completes; a transport
                    // failure surfaces as an AggregateException whose message becomes FailMessage.
                    HttpResponseMessage responseMessage = httpClient.PutAsync(_storageServiceUrl + uri, content).Result;

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        SuccessMessage = "Ok";
                        string result = responseMessage.Content.ReadAsStringAsync().Result;
                        OnSucessOperation(this, new EventArgs());
                    }
                    else
                    {
                        // A 404 gets a fixed message without reading the body; other failure
                        // statuses are parsed as ResponseFail and its clientMessage becomes the
                        // exception text.
                        if (responseMessage.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            throw new Exception("No se encontro el endpoint");
                        }
                        else
                        {
                            ResponseFail responseFail = JsonConvert.DeserializeObject<ResponseFail>(responseMessage.Content.ReadAsStringAsync().Result);
                            throw new Exception(responseFail.clientMessage);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
            }
        }

        /// <summary>
        /// Looks up the listed metadata columns for one document by its GUID; returns the rows
        /// found, an empty list when the status is not successful, and null when an exception
        /// occurs.
        /// </summary>
        public List<MetadataDocument> GetDocumentInfo(string guiddoc)
        {
            List<MetadataDocument> Metadatas = new List<MetadataDocument>();
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The {guiddoc} replace must come after {queryset} because that placeholder
                    // only appears once the queryset text is inserted; for guiddoc "abc" the query
                    // becomes [{'C':'GuidDocument','V':['abc'],'O':0}].
                    string uri = META_DOCUMENT.Replace("{guidempresa}", _guidEmpresa)
                        .Replace("{columnas}", "RFCEmisor,GuidDocument,CancelDate,CancelStatus,MetadataEstatusApp,NotesApp,ReferenceApp,Type_Otro")
                        .Replace("{queryset}", "[{'C':'GuidDocument','V':['{guiddoc}'],'O':0}]")
                        .Replace("{guiddoc}", guiddoc);

                    httpClient.DefaultRequestHeaders.Add("appid", _appid);
                    httpClient.DefaultRequestHeaders.Add("contpaqtoken", _contpaqtoken);
                    httpClient.DefaultRequestHeaders.Add("ApplicationType", _applicationtype);

                    var httpResponse = httpClient.GetAsync(_storageServiceUrl + uri);

                    // A non-success status falls through with no event raised and no message set,
                    // leaving the list empty.
                    if (httpResponse.Result.IsSuccessStatusCode)
                    {
                        string result = httpResponse.Result.Content.ReadAsStringAsync().Result;

                        GetDataResponse responseObject = JsonConvert.DeserializeObject<GetDataResponse>(result);

                        // A null response object leaves the list empty; a null data property would
                        // make AddRange throw, sending control to the catch and a null return.
                        if (responseObject != null)
                        {
                            Metadatas.AddRange(responseObject.data);
                        }
                        SuccessMessage = "Ok";
                        OnSucessOperation(this, new EventArgs());
                    }


                    
                }
                return Metadatas;
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
                return null;
            }
        }

        /// <summary>
        /// Runs the same query as GetDocumentInfo but filters on the UUID column and asks only for
        /// GuidDocument; results and failures follow the same rules.
        /// </summary>
        public List<MetadataDocument> GetDocumentGUID(string uuid)
        {
            List<MetadataDocument> Metadatas = new List<MetadataDocument>();
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The UUID goes through the {guiddoc} placeholder inside the queryset text, so
                    // the replace order matters here too.
                    string uri = META_GUIDDOCUMENT.Replace("{guidempresa}", _guidEmpresa)
                        .Replace("{columnas}", "GuidDocument")
                        .Replace("{queryset}", "[{'C':'UUID','V':['{guiddoc}'],'O':0}]")
                        .Replace("{guiddoc}", uuid);

                    httpClient.DefaultRequestHeaders.Add("appid", _appid);
                    httpClient.DefaultRequestHeaders.Add("contpaqtoken", _contpaqtoken);
                    httpClient.DefaultRequestHeaders.Add("ApplicationType", _applicationtype);

                    var httpResponse = httpClient.GetAsync(_storageServiceUrl + uri);


                    if (httpResponse.Result.IsSuccessStatusCode)
                    {
                        string result = httpResponse.Result.Content.ReadAsStringAsync().Result;

                        GetDataResponse responseObject = JsonConvert.DeserializeObject<GetDataResponse>(result);

                        if (responseObject != null)
                        {
                            Metadatas.AddRange(responseObject.data);
                        }
                        SuccessMessage = "Ok";
                        OnSucessOperation(this, new EventArgs());
                    }
                }
                return Metadatas;
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
                return null;
            }
        }

        /// <summary>
        /// Sends only the metadata fields that carry a value, as Field/Value pairs in a PUT, and
        /// reports the result through the generic events.
        /// </summary>
        public void UpdateMetadataDocument(string guiddoc, MetadataDocument metadata)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(_storageServiceUrl);
                    string uri = UPD_METADATADOC.Replace("{guidempresa}", _guidEmpresa).Replace("{guiddoc}", guiddoc);

                    httpClient.DefaultRequestHeaders.Add("appid", _appid);
                    httpClient.DefaultRequestHeaders.Add("contpaqtoken", _contpaqtoken);
                    httpClient.DefaultRequestHeaders.Add("ApplicationType", _applicationtype);


                    //formatear el metadata
                    MetadataRequest request = new MetadataRequest();
                    // A null metadata argument throws on the first property access below and is
                    // reported as a failure.
                    request.data = new List<MetadataRequestValues>();
                    if (!string.IsNullOrEmpty(metadata.canceldate))
                        request.data.Add(new MetadataRequestValues { Field = "CancelDate", Value = metadata.canceldate, });

                    if (!string.IsNullOrEmpty(metadata.cancelstatus))
                        request.data.Add(new MetadataRequestValues { Field = "CancelStatus", Value = metadata.cancelstatus, });

                    if (!string.IsNullOrEmpty(metadata.metadataestatusapp))
                        request.data.Add(new MetadataRequestValues { Field = "MetadataEstatusApp", Value = metadata.metadataestatusapp, });

                    // For NotesApp, ReferenceApp, UserResponsibleApp and ProcessApp the text "- -
                    // -" counts as no value and is left out, while the cancel and status fields
                    // are sent whenever non-empty; canceldate "X" with notesapp "- - -" yields a
                    // single CancelDate entry.
                    if (!string.IsNullOrEmpty(metadata.notesapp) && !metadata.notesapp.Equals("- - -"))
                        request.data.Add(new MetadataRequestValues { Field = "NotesApp", Value = metadata.notesapp, });

                    if (!string.IsNullOrEmpty(metadata.referenceapp) && !metadata.referenceapp.Equals("- - -"))
                        request.data.Add(new MetadataRequestValues { Field = "ReferenceApp", Value = metadata.referenceapp, });

                    if (!string.IsNullOrEmpty(metadata.userresponsibleapp) && !metadata.userresponsibleapp.Equals("- - -"))
                        request.data.Add(new MetadataRequestValues { Field = "UserResponsibleApp", Value = metadata.userresponsibleapp, });

                    if (!string.IsNullOrEmpty(metadata.processapp) && !metadata.processapp.Equals("- - -"))
                        request.data.Add(new MetadataRequestValues { Field = "ProcessApp", Value = metadata.processapp, });

                    // If no field qualifies, the list is empty and the PUT is still sent.
                    HttpContent content = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8,
                "application/json");
                    HttpResponseMessage responseMessage = httpClient.PutAsync(_storageServiceUrl + uri, content).Result;

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        string result = responseMessage.Content.ReadAsStringAsync().Result;
                        MetadataUpdateResponseDetail responseObject = JsonConvert.DeserializeObject<MetadataUpdateResponseDetail>(result);
                        SuccessMessage = "Ok";
                        OnSucessOperation(this, new EventArgs());
                    }
                    else
                    {
                        // Same 404 and ResponseFail handling as UpdateReferences.
                        if (responseMessage.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            throw new Exception("No se encontro el endpoint");
                        }
                        else
                        {
                            ResponseFail responseFail = JsonConvert.DeserializeObject<ResponseFail>(responseMessage.Content.ReadAsStringAsync().Result);
                            throw new Exception(responseFail.clientMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
            }
        }

        /// <summary>
        /// Reads environment information for the company; returns the parsed StorageInfo, a default
        /// instance when the body parses to null, or null when any step throws, including
        /// non-success statuses.
        /// </summary>
        public StorageInfo GetStorageInfo()
        {
            StorageInfo storageinfo = new StorageInfo();
            try
            {
                using (var httpClient = new HttpClient())
                {

                    string uri = GET_ADDVERSION.Replace("{GUIDEMPRESA}", _guidEmpresa);

                    httpClient.DefaultRequestHeaders.Add("appid", _appid);
                    httpClient.DefaultRequestHeaders.Add("contpaqtoken", _contpaqtoken);
                    httpClient.DefaultRequestHeaders.Add("ApplicationType", _applicationtype);

                    // Unlike the two lookup methods, a non-success status here throws, so it ends
                    // in the fail event and a null return.
                    var httpResponse = httpClient.GetAsync(_storageServiceUrl + uri).Result;

                    if (httpResponse.IsSuccessStatusCode)
                    {
                        string result = httpResponse.Content.ReadAsStringAsync().Result;

                        StorageInfo responseObject = JsonConvert.DeserializeObject<StorageInfo>(result);

                        if (responseObject != null)
                        {
                            storageinfo = responseObject;
                        }
                        SuccessMessage = "Ok";
                        OnSucessOperation(this, new EventArgs());
                    }
                    else
                    {
                        if (httpResponse.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            throw new Exception("No se encontro el endpoint");
                        }
                        else
                        {
                            ResponseFail responseFail = JsonConvert.DeserializeObject<ResponseFail>(httpResponse.Content.ReadAsStringAsync().Result);
                            throw new Exception(responseFail.clientMessage);
                        }
                    }



                }
                return storageinfo;
            }
            catch (Exception ex)
            {
                FailMessage = ex.Message;
                OnFailOperation(this, new EventArgs());
                return null;
            }
        }




        /// <summary>
        /// Set to "Ok" on every success path and not cleared on failure, so it can hold a value
        /// from an earlier call.
        /// </summary>
        public string SuccessMessage { get; set; }
        /// <summary>
        /// Holds the message of the last caught exception and keeps it across later successes.
        /// </summary>
        public string FailMessage { get; set; }


        /// <summary>
        /// The generic pair is raised by every operation except AddDocument, which uses the
        /// DocumentAdded pair; the error handler receives the DocumentAddError built in
        /// AddDocument.
        /// </summary>
        public event EventHandler OnSuccessOperationEventHandler;
        public event EventHandler OnFailOperationEventHandler;
        public event EventHandler OnSuccessDocumentAddedHandler;
        public event EventHandler<DocumentAddError> OnFailDocumentADDErrorHandler;


        /// <summary>
        /// Each raiser passes the given sender and args to subscribers and does nothing when none
        /// are attached; every operation passes this as the sender.
        /// </summary>
        public void OnSucessOperation(object obj, EventArgs e)
        {
            OnSuccessOperationEventHandler?.Invoke(obj, e);
        }
        public void OnFailOperation(object obj, EventArgs e)
        {
            OnFailOperationEventHandler?.Invoke(obj, e);
        }
        public void OnSuccessDocumentAdded(object obj, EventArgs e)
        {
            OnSuccessDocumentAddedHandler?.Invoke(obj, e);
        }
        public void OnFailDocumentAddError(object obj, DocumentAddError e)
        {
            OnFailDocumentADDErrorHandler?.Invoke(obj, e);
        }
    }
}
