/*
 * Loads downloaded invoice XML files into a remote document store reached through WCF clients and
 * a REST client, all addressed from one configured endpoint. ConvertXMLToDocuments turns local
 * files into Document records. GetSATReceipts reads the per-type list of downloaded records from
 * the temp folder, builds SATReceipt rows from it, drops the rows the store already holds and
 * fills responsible and process defaults from recent store metadata. SaveDocumentADD then wraps
 * each remaining document in a metadata envelope and indexes it unless a UUID search finds it, and
 * SaveMetadataADD later sets app metadata on stored documents. DocumentsType must be set first,
 * because it picks the temp folder, the input file and emitted-or-received handling; the session
 * is cached after the first GetSession, and every service call goes through CallService.
 */
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using DownloadCfdi.ADD.Repository;
using DownloadCfdi.Logger;

using SaciEntities.Sessions;
using SATScrapper.Common;
using System.Collections.Generic;
using System.Linq;


namespace DownloadCfdi.ADD
{
    using System;
    using ADD.Entities;
    using ADD.Repository;
    using DSLCommon;
    using DSLCommon.CFDI;
    using StampServiceReference;
    using SessionServiceReference;
    using SecurityServiceReference;
    using ADD.Utilities;
    using System.IO;
    using System.ServiceModel;
    using System.Web.UI.WebControls;
    using System.Web;
    using System.Xml;
    using System.Text;
    using System.Reflection;
    using SaciReferences.SaciServices;
    using SaciServiceReference;
    using SaciEntities.Sessions.Etc;
    using Newtonsoft.Json;
    using LogDoc = DownloadCfdi.Logger.Logger;
    using LoggerType = DownloadCfdi.Logger.LoggerType;
    using Add = DownloadCfdi.Add.Client;
    using Schema = DownloadCfdi.Add.Schemas;
    using LisAddentity = System.Collections.Generic.List<DownloadCfdi.ADD.Entities.DocumentADD>;
    using Comprobante = DSLCommon.CFDI.Comprobante;
    using TimbreFiscalDigital = DSLCommon.CFDI.TimbreFiscalDigital;
    using MetadataType = DSLCommon.MetadataType;
    using EnumDocumentsType = DownloadCfdi.ADD.Entities.DocumentsTypeSAT;

    /// <summary>
    /// Keeps state between calls on one instance: DocumentsType drives folders, files and view
    /// types; the login session is cached in a field and in the web session; and the existence
    /// check leaves its filtered-out count and rows in NoComprobantes and ExistingOnADD for later
    /// reads.
    /// </summary>
    public class ADDManager : AddManagerUtilities, IADDManager
    {
        /// <summary>
        /// Fixed user name sent by every login in getOnlySession and written into the session
        /// object that GetSession stores; the constants after it, through SERVICE_ID, fill the
        /// license part of that object.
        /// </summary>
        const string USERNAME = "supervisor";
        const string ACTIVATION_CODE = "<ACTIVATION_CODE>";
        const string SITE_CODE = "<SITE_CODE>";
        const string COMPANY_CODE = "1";
        const string DEMO_SERIAL = "DEMO";
        const string VERSION_TAG = "1";
        const int SERVICE_ID = 2;
        /// <summary>
        /// Placeholder text shown as the first entry of the process and responsible lists; every
        /// metadata builder strips it before testing a field, so a row left on the placeholder
        /// sends no value for that field.
        /// </summary>
        const string EMPTY_COMBOTEXT = "- - -";
        /// <summary>
        /// Width in days of the look-back window in getDocFields, which runs from this many days
        /// ago to tomorrow.
        /// </summary>
        const int DAYS_SEARCH = 90;

        /// <summary>
        /// Cache behind SessionDALRIREN; once it is set, it is returned without reading the web
        /// session again.
        /// </summary>
        SaciEntities.Sessions.Session _session = null;

        /// <summary>
        /// Rows that existsDocumentsADD found already in the store, i.e. its input minus the rows
        /// it kept; null until that method runs.
        /// </summary>
        List<Entities.SATReceipt> _ExistingOnADD = null;

        /// <summary>
        /// Number of rows existsDocumentsADD left out of its result; GetSATReceipts resets it
        /// before the check and builds its message from it.
        /// </summary>
        private int NoComprobantes = 0;

        /// <summary>
        /// Configuration source whose endpoint is the base address of every service client built
        /// here.
        /// </summary>
        private SATScrapper.Common.ConfigDALRIREN.ConfigurationManagementLocal cm = new SATScrapper.Common.ConfigDALRIREN.ConfigurationManagementLocal();

        public string SaciUri
        {
            get { return cm.endpoint; }
        }

        public delegate void ImportProgressHandler(object sender, ProgressEventArgs args);

        /// <summary>
        /// Raised once for each document that ImportByOne has sent to the store.
        /// </summary>
        public event ImportProgressHandler OnImportProgress;

        /// <summary>
        /// Carries no data, so listeners can only count the events to track progress.
        /// </summary>
        public class ProgressEventArgs : EventArgs
        {
        }

        /// <summary>
        /// Sends each document's XML to the company's index, one at a time, reporting progress after
        /// each; a document the store did not take comes back with Uploaded false.
        /// </summary>
        public List<SATScrapper.Common.Document> ImportByOne(List<SATScrapper.Common.Document> documents, string uuidCompany)
        {
            // Each document goes through the private overload in a list of its own, so a failure
            // only clears that document's flag and the event still fires for it.
            foreach (var document in documents)
            {
                // Set before the upload because the private overload only clears the flag on
                // failure; without this a document would keep whatever value it arrived with.
                document.Uploaded = true;
                // The dictionary is keyed by the UUID exactly as it stands, which is the key the
                // private overload looks up, and its list is empty, so these documents carry no
                // app metadata.
                ImportByOne(new List<SATScrapper.Common.Document> { document }, uuidCompany, string.Empty, new Dictionary<string, List<XmlElement>> { { document.UUID, new List<XmlElement>() } });
                OnImportProgress?.Invoke(this, new ProgressEventArgs());
            }
            return documents;
        }

      /// <summary>
      /// xmls que ya estan en el ADD
      /// </summary>
        public List<Entities.SATReceipt> ExistingOnADD {
            get { return _ExistingOnADD; }
            set { _ExistingOnADD = value; }

        }

        /// <summary>
        /// Stored in the web session under "Responsables"; the getter gives null when the entry is
        /// missing, when its text is empty, or when it isn't a List of ListItem. The setter needs a
        /// current web request, because HttpContext.Current is null outside one.
        /// </summary>
        List<ListItem> Responsables
        {
            get
            {
                if (HttpContext.Current.Session["Responsables"] != null)
                    if (!string.IsNullOrEmpty(HttpContext.Current.Session["Responsables"].ToString()))
                        return HttpContext.Current.Session["Responsables"] as List<ListItem>;

                return null;
            }
            set
            {
                HttpContext.Current.Session["Responsables"] = value;
            }
        }

        /// <summary>
        /// The getter tries the instance field first, then the web session entry, then gives null,
        /// and it copies a value found in the web session into the field. The setter writes both
        /// places, or only the field when there is no web request; InitSession sets it to null so
        /// that the next GetSession logs in again.
        /// </summary>
        private Session SessionDALRIREN
        {
            get
            {
                if (_session != null) return _session;
                else if (HttpContext.Current != null && HttpContext.Current.Session != null && HttpContext.Current.Session["SessionDALRIREN"] != null)
                {
                    _session = HttpContext.Current.Session["SessionDALRIREN"] as Session;
                    return _session;
                }
                else return null;
            }
            set
            {
                _session = value;
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                    HttpContext.Current.Session["SessionDALRIREN"] = value;
            }
        }

        /// <summary>
        /// Holds a DocumentsTypeSAT value as an int. Received and RecibidosManual switch lookups to
        /// the received view, and the two save paths also count RecibidosDatalake as received.
        /// </summary>
        public int DocumentsType { get; set; }

       
        /// <summary>
        /// Joins the configured endpoint and a service name with a slash: endpoint E and "fiscal"
        /// give "E/fiscal", and an endpoint that already ends in "/" gives a double slash.
        /// </summary>
        private Uri GetUri(string dalrirenUri)
        {
            return new Uri(string.Format("{0}/{1}", cm.endpoint, dalrirenUri));
        }

        /// <summary>
        /// Deserializes the first Complemento element whose name contains "imbre", after invalid
        /// characters are removed, so both a prefixed and an unprefixed timbre element match. With
        /// no complement, no match or a failed deserialization, the result is a new, empty
        /// TimbreFiscalDigital and never null.
        /// </summary>
        private TimbreFiscalDigital getTFD(Comprobante comprobanteCFDI)
        {
            TimbreFiscalDigital tfd = new TimbreFiscalDigital();
            try
            {
                if (comprobanteCFDI.Complemento != null)
                {
                    List<XmlElement> tfdIndex = comprobanteCFDI.Complemento.Any
                        .Where(p => p.Name.Contains("imbre"))
                        .ToList();
                    if (tfdIndex.Count > 0)
                    {
                        tfd = Utilities.Serializer.DeserializeObject<TimbreFiscalDigital>(DSLCommon.Util.removeInvalidCharacters(tfdIndex[0].OuterXml));                        
                    }
                }
            }
            catch
            {
            }

            return tfd;
        }

        /// <summary>
        /// Asks the fiscal service for the values of the given metadata fields among one RFC's
        /// documents in the window from DAYS_SEARCH days ago to tomorrow, with both ends in the
        /// sortable "s" format. Without an rfc it uses the company's RFC. GetSession runs first, so
        /// this also logs in when no session is cached.
        /// </summary>
        private MetadataField[] getDocFields(string guidCompany, string[] fields, string rfc = null)
        {
            StampServiceClient client = new StampServiceClient();
            client.Endpoint.Address = new EndpointAddress(GetUri("fiscal"));
            Session sess = GetSession(guidCompany);

            var companies = CompanyRepository.Instance.getCompanies(sess.guid);
            if (rfc == null)
            {
                rfc = companies
                .Where(p => p.guidIndex == guidCompany)
                .Select(p => p.RFC).FirstOrDefault();
                // HTML-encoding turns characters such as "&" in the RFC into entities ("&amp;")
                // before the value goes to the service.
                rfc = HttpUtility.HtmlEncode(rfc);
            }

            string dy_start = DateTime.Now.AddDays(-DAYS_SEARCH).ToString("s");
            string dy_end = DateTime.Now.AddDays(1).ToString("s");
            // Goes through CallService so that the synchronization context is cleared for the
            // duration of the call.
            var metadataFields = CallService(() => client.GetDocFieldsUniqueInPeriod(sess.guid, fields, rfc, dy_start, dy_end));
            metadataFields = metadataFields.Distinct().ToArray();
            return metadataFields;
        }

        /// <summary>
        /// Fills each row's Responsable and Process from recent store metadata for the row's RFC
        /// and clears Observations and Reference. Metadata is fetched once per distinct RFC and
        /// kept in lstMetadataFieldHelper, so 30 rows from 3 RFCs cost 3 service calls. Rows whose
        /// RFC returned no metadata keep their values untouched.
        /// </summary>
        private List<Entities.SATReceipt> precatalog(List<Entities.SATReceipt> list, string guidCompany)
        {
            if (string.IsNullOrEmpty(guidCompany) && list.Count == 0) { return list; }

            var lstMetadataFieldHelper = new List<Entities.MetadataFieldHelper>();
            list.ForEach(delegate (Entities.SATReceipt i)
            {
                var auxMetadata = lstMetadataFieldHelper.Where(p => p.RFC == i.RFC).FirstOrDefault();
                // On a cache miss a fresh helper is built for the current row instead of reading
                // the list back; both hold the same metadata array.
                if (auxMetadata == null || string.IsNullOrEmpty(auxMetadata.RFC))
                {
                    var auxMed = getDocFields(guidCompany, new string[] { "usuarioresponsable", "proceso", "referencia", "observaciones" }, i.RFC);
                    lstMetadataFieldHelper.Add(new Entities.MetadataFieldHelper() {Metadata = auxMed, RFC = i.RFC});
                    auxMetadata = new Entities.MetadataFieldHelper();
                    auxMetadata.Metadata = auxMed;
                    auxMetadata.RFC = i.RFC;
                }

                if (auxMetadata.Metadata.Count() > 0)
                {
                    List<string> responsables = auxMetadata.Metadata.Where(p => p.FieldName == "usuarioresponsable")
                                                .Select(p => p.FieldValue).ToList();
                    List<string> reference = auxMetadata.Metadata.Where(p => p.FieldName == "referencia")
                                                    .Select(p => p.FieldValue).ToList();
                    List<string> note = auxMetadata.Metadata.Where(p => p.FieldName == "observaciones")
                                                    .Select(p => p.FieldValue).ToList();
                    List<string> process = auxMetadata.Metadata.Where(p => p.FieldName == "proceso")
                                                    .Select(p => p.FieldValue).ToList();
                    i.Observations = string.Empty;
                    i.Reference = string.Empty;
                    // A field with several values is ambiguous and is left empty: values "X" and
                    // "Y" give an empty Responsable, while a single value "X" is used as it is.
                    i.Responsable = responsables.Count() > 1
                        ? string.Empty
                        : (responsables.FirstOrDefault() ?? string.Empty);
                    i.Process = process.Count() > 1
                        ? string.Empty
                        : process.FirstOrDefault();
                    // Upper-casing means a stored "compras" becomes "COMPRAS"; a null or ambiguous
                    // process becomes an empty string.
                    i.Process = (i.Process ?? string.Empty).ToUpper();
                }
            });

            return list;
        }

        /// <summary>
        /// Reads the downloaded-record list from the XML file for the current DocumentsType in that
        /// type's temp folder; guidCompany is not used. Type 0 shares the emitted file name, but
        /// GetTempDirectory puts it in the root temp folder rather than the Emitted subfolder.
        /// </summary>
        private List<SATScrapper.Common.Document> getDocumentsDownloaded(string guidCompany)
        {
            string tempFolder = string.Empty;
            string pathToSave = string.Empty;
            switch (DocumentsType)
            {
                case 0:
                case (int)DocumentsTypeSAT.Emitted: // EMITIDOS
                    pathToSave = GetTempDirectory() + @"\DocumentosEmitidos.xml";
                    break;
                case (int)DocumentsTypeSAT.Received: // RECIBIDO
                    pathToSave = GetTempDirectory() + @"\DocumentosRecibidos.xml";
                    break;
                case (int)DocumentsTypeSAT.EmitidosManual: // MANUAL EMITIDO
                    pathToSave = GetTempDirectory() + @"\DocumentosManualEmitidos.xml";
                    break;
                case (int)DocumentsTypeSAT.RecibidosManual: // MANUAL RECIBIDO
                    pathToSave = GetTempDirectory() + @"\DocumentosManualRecibidos.xml";
                    break;
                case (int)DocumentsTypeSAT.EmitidosWS: // WS EMITIDOS
                    pathToSave = GetTempDirectory() + @"\DocumentosWSEmitidos.xml";
                    break;
                case (int)DocumentsTypeSAT.RecibidosWS: // WS RECIBIDOS
                    pathToSave = GetTempDirectory() + @"\DocumentosWSRecibidos.xml";
                    break;
                case (int)DocumentsTypeSAT.EmitidosDatalake: // Datalake EMITIDOS
                    pathToSave = GetTempDirectory() + @"\DocumentosDatalakeEmitidos.xml";
                    break;
                case (int)DocumentsTypeSAT.RecibidosDatalake: // Datalake RECIBIDOS
                    pathToSave = GetTempDirectory() + @"\DocumentosDatalakeRecibidos.xml";
                    break;
                default:
                    break;
            }

            List<SATScrapper.Common.Document> listDocuments = Utilities.Serializer.DeserializeObjectFromFile<List<SATScrapper.Common.Document>>(pathToSave);
            return listDocuments;
        }

        /// <summary>
        /// Turns the selected rows into upload records and sends them through the private
        /// ImportByOne. Each row is matched to its downloaded record by UUID, and a row with no
        /// match gets a new empty record. Any exception, such as a malformed UUID or the same UUID
        /// twice (the dictionary Add throws), is logged and makes the whole call return false.
        /// </summary>
        private bool ImportDocumentsToADD(List<Entities.SATReceipt> items, string guidCompany, string typeDocument)
        {
            try
            {
                List<SATScrapper.Common.Document> documentos = new List<SATScrapper.Common.Document>();
                SATScrapper.Common.Document docToImport;

                var pathTempFolder = GetTempDirectory();
                var tempDocuments = getDocumentsDownloaded(guidCompany);

                Dictionary<string, List<XmlElement>> diccionarioDeMetadata = new Dictionary<string, List<XmlElement>>();

                foreach (var item in items)
                {
                    #region Extraer información del documento

                    // Guid.Parse normalises braces, hyphen layout and case on both sides before
                    // comparing; a malformed UUID throws here.
                    docToImport = tempDocuments
                        .FirstOrDefault(x => x.UUID.ToUpper() == Guid.Parse(item.UUID).ToString().ToUpper());
                    docToImport = docToImport == null ? new SATScrapper.Common.Document() : docToImport;
                    // Fields are overwritten from the row, so issuer data and dates come from the
                    // receipt and not from the download record, while receiver fields and state
                    // are cleared.
                    docToImport.CancelationDate = string.Empty;
                    docToImport.CertificationDate = item.Date;
                    docToImport.Effect = string.Empty;
                    docToImport.EmissionDate = item.Date;
                    docToImport.IssuerRFC = item.RFC;
                    docToImport.IssuerName = item.SocialReason;
                    docToImport.PAC = string.Empty;
                    docToImport.ReceiverName = string.Empty;
                    docToImport.ReceiverRFC = string.Empty;
                    docToImport.Retrieved = false;
                    docToImport.State = string.Empty;
                    docToImport.Uploaded = true;
                    // The lower-case hyphenated form becomes both the record's UUID and the
                    // metadata key, so the dictionary lookup in ImportByOne finds it.
                    docToImport.UUID = Guid.Parse(item.UUID).ToString();
                    diccionarioDeMetadata.Add(docToImport.UUID, creaMetadataDelDocumento(item, typeDocument));

                    // URL holds the local path that ConvertXMLToDocuments stored; the file is read
                    // and its line breaks removed. A record with no existing file keeps the XML it
                    // already had.
                    var xmlValidFileName = docToImport.URL;
                    if (File.Exists(xmlValidFileName))
                    {
                        docToImport.XML = File.ReadAllText(xmlValidFileName);
                        docToImport.XML = docToImport.XML.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
                    }

                    docToImport.Total = item.Total.ToString();

                    documentos.Add(docToImport);
                    #endregion

                }
                // Per-document failures only set flags inside ImportByOne, so the result is true
                // only when every upload went through.
                documentos = ImportByOne(documentos, guidCompany, typeDocument, diccionarioDeMetadata);
                return documentos.All(d => d.Uploaded);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, ex.Message, MethodInfo.GetCurrentMethod(), ex);
            }
            return false;
        }

        /// <summary>
        /// Builds the app metadata elements for a newly indexed document. The first element is
        /// always a JSON_CodigoEncontrado entry with value "OK". Received documents then get status
        /// Documento_Recibido plus process and responsible when set, other documents get status
        /// "Timbrado", and reference and notes follow for both. Process, Responsable, Reference and
        /// Observations must be non-null, since Replace is called on each.
        /// </summary>
        private List<XmlElement> creaMetadataDelDocumento(Entities.SATReceipt aDocumento, string typeDocument)
        {            
            List<XmlElement> lstXELMDocumento = new List<XmlElement>();
            XmlElement item1;
            MetadataAppParam parametroMetaData = null;

            #region Extraer información del documento

            parametroMetaData = new MetadataAppParam();

            parametroMetaData.AppType = MetadataAppType.JSON_CodigoEncontrado;

            parametroMetaData.ValueProperty = "OK";

            // Each parameter is serialized with its own value type and parsed into an XmlElement
            // so that it can go into MetadataApp.Any.
            item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));

            lstXELMDocumento.Add(item1);



            if (typeDocument == "Recibido")
            {
                parametroMetaData = new MetadataAppParam();
                parametroMetaData.AppType = MetadataAppType.MetadataEstatusApp;
                parametroMetaData.ValueProperty = MetadataEstatus.Documento_Recibido.ToString();
                item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                lstXELMDocumento.Add(item1);

                // A field that is empty or equal to the placeholder adds nothing, because "- - -"
                // becomes "" after Replace.
                if (!string.IsNullOrEmpty(aDocumento.Process.Replace(EMPTY_COMBOTEXT, string.Empty)))
                {
                    parametroMetaData = new MetadataAppParam();
                    parametroMetaData.AppType = MetadataAppType.Proceso;
                    parametroMetaData.ValueProperty = aDocumento.Process.Replace(EMPTY_COMBOTEXT, string.Empty);
                    item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                    lstXELMDocumento.Add(item1);
                }

                if (!string.IsNullOrEmpty(aDocumento.Responsable.Replace(EMPTY_COMBOTEXT, string.Empty)))
                {
                    parametroMetaData = new MetadataAppParam();
                    parametroMetaData.AppType = MetadataAppType.UsuarioResponsable;
                    parametroMetaData.ValueProperty = aDocumento.Responsable.Replace(EMPTY_COMBOTEXT, string.Empty);
                    item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                    lstXELMDocumento.Add(item1);
                }
            }
            else
            {
                parametroMetaData = new MetadataAppParam();
                parametroMetaData.AppType = MetadataAppType.MetadataEstatusApp;
                parametroMetaData.ValueProperty = "Timbrado";
                item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                lstXELMDocumento.Add(item1);
            }

            if (!string.IsNullOrEmpty(aDocumento.Reference.Replace(EMPTY_COMBOTEXT, string.Empty)))
            {
                parametroMetaData = new MetadataAppParam();
                parametroMetaData.AppType = MetadataAppType.Referencia;
                parametroMetaData.ValueProperty = aDocumento.Reference.Replace(EMPTY_COMBOTEXT, string.Empty);
                item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                lstXELMDocumento.Add(item1);
            }

            if (!string.IsNullOrEmpty(aDocumento.Observations.Replace(EMPTY_COMBOTEXT, string.Empty)))
            {
                parametroMetaData = new MetadataAppParam();
                parametroMetaData.AppType = MetadataAppType.Notes;
                parametroMetaData.ValueProperty = aDocumento.Observations.Replace(EMPTY_COMBOTEXT, string.Empty);
                item1 = DSLCommon.Serializer.GetXMLElement(DSLCommon.Serializer.SerializeObject(parametroMetaData.Value, parametroMetaData.TypeValue));
                lstXELMDocumento.Add(item1);
            }


            #endregion

            return lstXELMDocumento;

        }

        /// <summary>
        /// Reads the file, deserializes it as a Comprobante and returns the timbre UUID in lower
        /// case with ".xml" appended; any exception gives an empty string.
        /// </summary>
        public string GetUUID(string filepath)
        {
            try
            {
                string xmlContent = File.ReadAllText(filepath);
                Comprobante cfd = Utilities.Serializer.DeserializeObject<Comprobante>(xmlContent);
                TimbreFiscalDigital tfd = getTFD(cfd);
                if (tfd != null)
                {
                    return tfd.UUID.ToString().ToLower() + ".xml";
                }
                return string.Empty;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// For each document, wraps its XML in a Metadata envelope (hash, timestamp, type, guid,
        /// serialized Document body and app metadata), writes it to TEMPXML under the system temp
        /// folder, reads it back and sends it base64-encoded. It searches the index for the UUID
        /// first and indexes only when there are no hits, so a second run adds no copy. Any
        /// exception, including a missing dictionary key, only sets that document's Uploaded to
        /// false, and the loop goes on.
        /// </summary>
        private List<SATScrapper.Common.Document> ImportByOne(List<SATScrapper.Common.Document> documents, string indexName, string typeDocument, Dictionary<string, List<XmlElement>> aDiccionarioDeMetadata)
        {
            string tempfolder = Path.Combine(Path.GetTempPath(), "TEMPXML");
            Directory.CreateDirectory(tempfolder);


            var uri = new Uri(cm.endpoint + @"/digitalstorage");

            DigitalStorageClient storageClient = new DigitalStorageClient();
            storageClient.Endpoint.Address = new EndpointAddress(uri);

            foreach (var document in documents)
            {
                try
                {
                    var xmlDocumentContexto = DSLCommon.Serializer.GetXMLElement(document.XML);

                    // The hash covers the element's OuterXml with a UTF-8 XML declaration in front
                    // of it.
                    string hash = DSLCommon.Util.GetHashCodeFromString("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xmlDocumentContexto.OuterXml);
                    if (xmlDocumentContexto != null)
                    {
                        DSLCommon.Document dalrirenDocument = new DSLCommon.Document();
                        dalrirenDocument.Body = xmlDocumentContexto;
                        dalrirenDocument.Compressed = false;
                        dalrirenDocument.Type = DocumentType.CFD;

                        Metadata metadata = new Metadata();
                        metadata.Hash = hash;
                        metadata.TimeStamp = DateTime.Now;
                        metadata.Type = MetadataType.WSInvoice;
                        metadata.GuidDocument = Guid.Parse(document.UUID).ToString();

                        metadata.Document = DSLCommon.Serializer.GetXMLElement(
                            Utilities.Serializer.SerializeObject<DSLCommon.Document>(dalrirenDocument));
                        metadata.MetadataApp = new MetadataMetadataApp();


                        // The lookup uses document.UUID as it stands, so the caller must key the
                        // dictionary with exactly that string.
                        metadata.MetadataApp.Any = aDiccionarioDeMetadata[document.UUID].ToArray();


                        var result = Utilities.Serializer.SerializeObject<Metadata>(metadata);
                        UTF8Encoding encoding = new System.Text.UTF8Encoding();
                        Byte[] encodedBytes = encoding.GetBytes(result);

                        // The file is named after the UUID, so a later run for the same document
                        // overwrites it.
                        System.IO.File.WriteAllText(Path.Combine(tempfolder, document.UUID + ".xml"), result);
                    }
                    string filePath = Path.Combine(tempfolder, document.UUID + ".xml");
                    string fileName = Path.GetFileName(filePath);
                    System.IO.StreamReader reader = new System.IO.StreamReader(filePath);
                    string fileContent = reader.ReadToEnd();
                    reader.Close();
                    string base64encoded = EncodeTo64UTF8(fileContent);
                    var x = Encoding.ASCII.GetByteCount(base64encoded);

                    // Quoted query on the uuid field, using the lower-case hyphenated Guid form.
                    var queryUUID_Lucene = string.Format("\"uuid:{0}\"", Guid.Parse(document.UUID).ToString());

                    QueryViewerRows rows = CallService(() => storageClient.SearchDocument(indexName, queryUUID_Lucene));

                    if (rows.totalHits == 0)
                        CallService(() => storageClient.IndexFile(indexName, fileName, base64encoded));
                }
                catch (Exception)
                {
                    document.Uploaded = false;
                }
                catch
                {
                    document.Retrieved = false;
                }
            }
            return documents;
        }

        /// <summary>
        /// Encodes the text as UTF-8 bytes and then as base64, so "ab" becomes "YWI=".
        /// </summary>
        private string EncodeTo64UTF8(string text)
        {
            byte[] toArray = System.Text.Encoding.UTF8.GetBytes(text);
            return System.Convert.ToBase64String(toArray);
        }


        /// <summary>
        /// Builds a quoted range term on field strFilter in ticks, from midnight of dt1's day to
        /// 23:59:59 of dt2's day, so the times of day passed in are ignored.
        /// </summary>
        public string GetFilterDates(DateTime dt1, DateTime dt2, string strFilter)
        {
            string strSQLDT = string.Empty;

            DateTime startDate = new DateTime(dt1.Year, dt1.Month, dt1.Day, 0, 0, 0);
            DateTime endDate = new DateTime(dt2.Year, dt2.Month, dt2.Day, 23, 59, 59);

            return " \"" + strFilter + ":[" + startDate.Ticks + " TO " + endDate.Ticks + "]\" ";
        }



        /// <summary>
        /// Lists the distinct non-empty responsible users among store documents of type cfd stamped
        /// from 30 days ago to tomorrow that have a usuarioresponsable value. Only the first 20
        /// hits, sorted by RFC, are read. type picks the received view for Received and
        /// RecibidosManual and the emitted view for every other value.
        /// </summary>
        private List<string> getResponsablesLucene(string guidCompany, int type)
        {
            DigitalStorageClient storageClient = new DigitalStorageClient();
            storageClient.Endpoint.Address = new EndpointAddress(GetUri("digitalstorage"));
            string strTaxIDNumber = string.Empty;
            var sess = GetSession(guidCompany);

            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

            strQuery.Append("\"type:cfd~\"");

            ViewType vt = ViewType.Emitidos;
            if (type == (int)DocumentsTypeSAT.Received || type == (int)DocumentsTypeSAT.RecibidosManual)
            {
                vt = ViewType.Recibidos;
            }

            strQuery.Append(GetFilterDates(DateTime.Now.AddDays(-30), DateTime.Now.AddDays(1), "timeStamp"));
            // A range from "*" up to a run of z's selects the documents that have the field set.
            string strActive = " \"usuarioresponsable:[* TO zzzzzzzzz]\" ";

            strQuery.Append(strActive);

            var luceneResult = CallService(() => storageClient.SearchDocumentDSL(sess.guid, strQuery.ToString(), 0, 20, "RFC", false, SortFieldType.STRING, vt));

            // Results come back as JSON in PVResultsJSON; a null or empty result gives an empty
            // list.
            var documentsSAT = JsonConvert.DeserializeObject<List<DocumentADD>>(luceneResult.PVResultsJSON);
            if (documentsSAT != null && documentsSAT.Count() > 0)
            {
                return documentsSAT
                    .Where(p => !string.IsNullOrEmpty(p.Responsable))
                    .Select(p => p.Responsable)
                    .Distinct()
                    .ToList();
            }
            else return new List<string>();
        }

        /// <summary>
        /// Finds the store's document guid for a UUID by searching the company index in the view
        /// chosen from DocumentsType. It returns the first hit's GuidDocument, or an empty string
        /// when there is no hit or the guid has no value.
        /// </summary>
        private string getGuidDocumentByUUID(string guidCompany, string uuid)
        {
            DigitalStorageClient storageClient = new DigitalStorageClient();
            storageClient.Endpoint.Address = new EndpointAddress(GetUri("digitalstorage"));
            string guidDocument = string.Empty;
            var sess = GetSession(guidCompany);

            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

            strQuery.Append("\"type:cfd~\"");
            strQuery.Append("\"uuid:" + Guid.Parse(uuid).ToString() + "\"");

            ViewType vt = ViewType.Emitidos;
            if (DocumentsType == (int)DocumentsTypeSAT.Received || DocumentsType == (int)DocumentsTypeSAT.RecibidosManual)
            {
                vt = ViewType.Recibidos;
            }
            var luceneResult = CallService(() => storageClient.SearchDocumentDSL(sess.guid, strQuery.ToString(), 0, 99999999, "RFC", false, SortFieldType.STRING, vt));

            var documentsSAT = JsonConvert.DeserializeObject<List<DocumentADD>>(luceneResult.PVResultsJSON);
            if (documentsSAT != null && documentsSAT.Count() > 0)
            {
                if (documentsSAT.FirstOrDefault().GuidDocument.HasValue)
                {
                    guidDocument = documentsSAT.FirstOrDefault().GuidDocument.ToString();
                }
            }
            return guidDocument;
        }

        /// <summary>
        /// Keeps the rows whose answer from the fiscal service equals boolExists ("0" when exists
        /// is false, "1" when true), asking in batches of at most 50. With 120 rows the batches are
        /// 0-49, 50-99 and 100-119; after the third, range becomes 0 and the loop stops. Rows that
        /// aren't kept go to _ExistingOnADD, and a canceled one among them whose stored status
        /// differs is put back in the result.
        /// </summary>
        private List<Entities.SATReceipt> existsDocumentsADD(List<Entities.SATReceipt> list, string guidCompany, bool exists, ref LoadingSummary summary)
        {
            StampServiceClient client = new StampServiceClient();
            client.Endpoint.Address = new EndpointAddress(GetUri("fiscal"));

            List<Entities.SATReceipt> newListResult = new List<Entities.SATReceipt>();
            string boolExists = exists.ToString().ToLower() == "false" ? "0" : "1"; // No existe
            Session sess = GetSession(guidCompany);

            int last = 0;
            int range = list.Count() >= 50 ? 50 : list.Count();
            while (last <= list.Count())
            {
                try
                {
                    // A failed batch is passed on by the catch below, so none of the items is taken
                    // as already existing in the ADD.
                    List<Entities.SATReceipt> ListTemp = list.GetRange(last, range);
                    string[] results = CallService(() => client.DocumentsExist(sess.guid, ListTemp.Select(p => p.UUID).ToArray()));
                    // summary.Counter restarts at 0 for each batch, so it shows the position
                    // within the current batch.
                    int i = 0; summary.Counter = 0; summary.StepMessage = "verificados en el ADD";
                    // Answers are matched to rows by position, so the service must return one
                    // answer per UUID in the same order.
                    foreach (var item in results)
                    {
                        if (item == boolExists)
                        {
                            newListResult.Add(ListTemp[i]);
                        }
                        i++;
                        summary.Counter++;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                last += range;
                // The next batch takes 50 rows while a full batch remains and the remainder
                // otherwise, as in the 120-row example above.
                range = last + range >= list.Count() ? list.Count() - last : 50;
                if (range == 0) { break; }
            }

            // Everything not selected counts as already in the ADD. Except compares by reference
            // here unless SATReceipt overrides equality.
            _ExistingOnADD = list.Except(newListResult).ToList();
            string separator = string.Empty;
            // A slash is added only when the endpoint lacks a trailing one, so both "E" and "E/"
            // give "E/storageRestServices".
            if (!cm.endpoint.Last().Equals('/'))
            {
                separator = @"/";
            }
            if (_ExistingOnADD != null)
            {
                summary.Counter = this._ExistingOnADD.Count;
                summary.StepMessage = "por verificar metadata.";
                var restClient = new Add.storageRestServices(guidCompany, cm.endpoint + separator+"storageRestServices");
                _ExistingOnADD.ForEach(delegate (Entities.SATReceipt doc)
                {
                    // The row's state code is changed in place: "0" becomes Cancelado and "1"
                    // becomes Timbrado.
                    if (doc.Estado == "0")
                        doc.Estado = "Cancelado";
                    else if (doc.Estado == "1")
                        doc.Estado = "Timbrado";

                    // Two REST calls per existing row: one fetches the store guid and one fetches
                    // its info. Only a Cancelado row whose stored metadataestatusapp differs goes
                    // back into the result.
                    var resultRestService = restClient.GetDocumentGUID(doc.UUID.ToString());
                    if (resultRestService != null && resultRestService.Any())
                    {                     
                        var lstStatusApp = restClient.GetDocumentInfo(resultRestService.FirstOrDefault().guiddocument);
                        if (lstStatusApp != null && lstStatusApp.Any())
                        {
                            if (!string.IsNullOrEmpty(doc.Estado))
                            {
                                if (doc.Estado.Equals("Cancelado"))
                                {
                                    if (doc.Estado != null && !lstStatusApp.FirstOrDefault().metadataestatusapp.Equals(doc.Estado))
                                    {
                                        newListResult.Add(doc);
                                    }
                                }
                            }
                        }
                    }
                });
            }
            // Re-added rows don't count as left out: 10 rows with 7 kept and 1 re-added give 10 -
            // 8 = 2.
            NoComprobantes = list.Count() - newListResult.Count();

            return newListResult;
        }
        /// <summary>
        /// True when every distinct RFC on the relevant side equals the company's RFC: receptor
        /// RFCs for Received and RecibidosManual, issuer RFCs otherwise. An empty list gives true,
        /// and a null company RFC from a failed lookup fails every non-null RFC.
        /// </summary>
        public bool ValidateRFCOwnership(List<Entities.SATReceipt> list, string guidCompany)
        {
            string RFCSelected = GetCompanyRFC(guidCompany);
            List<string> rfcs = new List<string>();
            if (DocumentsType == (int)DocumentsTypeSAT.Received || DocumentsType == (int)DocumentsTypeSAT.RecibidosManual)
            {
                rfcs = list.Select(p => p.RFCReceptor).Distinct().ToList();
            }
            else
            {
                rfcs = list.Select(p => p.RFC).Distinct().ToList();
            }

            return (rfcs.Where(p => p != RFCSelected).Count() <= 0);
        }

        /// <summary>
        /// The folder is XmlEnLinea under the system temp path, plus a subfolder named after the
        /// DocumentsTypeSAT member for any non-zero type, and it is created when missing. A number
        /// with no member name makes Enum.GetName return null, and Path.Combine then throws.
        /// </summary>
        public static string GetTempDirectory(int aDocumentsType)
        {
            var tempFolder = aDocumentsType != 0
                ? Path.Combine(Path.Combine(Path.GetTempPath(), "XmlEnLinea"), Enum.GetName(typeof(EnumDocumentsType), (EnumDocumentsType)aDocumentsType))
                : Path.Combine(Path.GetTempPath(), "XmlEnLinea");
            if (!Directory.Exists(tempFolder))
                Directory.CreateDirectory(tempFolder);
            return tempFolder;
        }

        public string GetTempDirectory()
        {
            return GetTempDirectory(DocumentsType);
        }

        /// <summary>
        /// Must run before the per-type files are read or written, since GetTempDirectory and
        /// getDocumentsDownloaded both depend on it.
        /// </summary>
        public void SetType(int type)
        {
            DocumentsType = type;
        }
        public void InitSession()
        {
            SessionDALRIREN = null;
        }
        
        /// <summary>
        /// Reads each existing file into a Document with dates, issuer, receiver, total and UUID;
        /// XML stays empty and URL keeps the path, which ImportDocumentsToADD reads later. A file
        /// that fails to parse or lacks a node, FechaTimbrado or Fecha is written to the console
        /// and skipped. step runs twice per name, before the existence check, so progress advances
        /// even for missing files.
        /// </summary>
        public List<SATScrapper.Common.Document> ConvertXMLToDocuments(List<string> fileNames, Action step)
        {
            List<SATScrapper.Common.Document> listDocuments = new List<SATScrapper.Common.Document>();
            fileNames.ForEach(delegate (string filename)
            {
                if (step != null)
                {
                    step();
                    step();
                }

                if (File.Exists(filename))
                {
                    try
                    {
                        SATScrapper.Common.Document document = new SATScrapper.Common.Document();
                        // Deserializing as a Comprobante first makes a file that doesn't fit that
                        // schema throw here, and the file is skipped.
                        Comprobante cfd = Utilities.Serializer.DeserializeObjectFromFile<Comprobante>(filename);

                        XmlDocument doc = new XmlDocument();
                        doc.Load(filename);
                        XmlAttributeCollection attrs = doc.DocumentElement.Attributes;

                        // Matching on local-name() ignores namespace prefixes and namespace URIs.
                        var comprobanteNode = doc.SelectSingleNode("/*[local-name()='Comprobante']");
                        var emisorNode = doc.SelectSingleNode("/*[local-name()='Comprobante']/*[local-name()='Emisor']");
                        var receptorNode = doc.SelectSingleNode("/*[local-name()='Comprobante']/*[local-name()='Receptor']");
                        var complementoNode = doc.SelectSingleNode("/*[local-name()='Comprobante']/*[local-name()='Complemento']/*[local-name()='TimbreFiscalDigital']");


                        XmlAttributeCollection atributoComprobante = null;
                        XmlAttributeCollection atributosEmisor = null;
                        XmlAttributeCollection atributosReceptor = null;
                        XmlAttributeCollection atributoComplemento = null;

                        // A missing Comprobante, Emisor, Receptor or timbre node makes its
                        // Attributes read throw, which skips the file.
                        if (comprobanteNode.Attributes != null)
                        {
                            atributoComprobante = comprobanteNode.Attributes;
                            if (emisorNode.Attributes != null) atributosEmisor = emisorNode.Attributes;
                            if (receptorNode.Attributes != null) atributosReceptor = receptorNode.Attributes;
                            if (complementoNode.Attributes != null) atributoComplemento = complementoNode.Attributes;
                        }

                        // Dates are rewritten in the sortable "s" pattern; a missing attribute
                        // passes null to DateTime.Parse, which throws.
                        document.CertificationDate = DateTime.Parse(tryGetStrValueDictionary(atributoComplemento, "FechaTimbrado")).ToString("s");
                        // tryGetStrValueDictionary ignores case, so "tipoDeComprobante" also finds
                        // "TipoDeComprobante".
                        document.Effect = tryGetStrValueDictionary(atributoComprobante, "tipoDeComprobante");
                        document.EmissionDate = DateTime.Parse(tryGetStrValueDictionary(atributoComprobante, "Fecha")).ToString("s");
                        document.IssuerName = tryGetStrValueDictionary(atributosEmisor, "Nombre");
                        document.IssuerRFC = tryGetStrValueDictionary(atributosEmisor, "Rfc");
                        document.ReceiverName = tryGetStrValueDictionary(atributosReceptor, "Nombre");
                        document.ReceiverRFC = tryGetStrValueDictionary(atributosReceptor, "Rfc");
                        document.Total = tryGetStrValueDictionary(atributoComprobante, "Total");
                        document.XML = string.Empty;
                        document.UUID = tryGetStrValueDictionary(atributoComplemento, "UUID");
                        document.URL = filename;
                        listDocuments.Add(document);
                    }
                    catch (Exception x)
                    {
                        Console.WriteLine(x.ToString());
                    }
                }
            });

            return listDocuments;
        }

        /// <summary>
        /// Looks the company up by Id in the list from GetCompanies; gives null when none matches
        /// or on a failure, which is logged.
        /// </summary>
        public Company GetCompanyInfo(string guidCompany)
        {
            try
            {
                var listCompanies = GetCompanies();
                if (listCompanies != null && listCompanies.Count > 0)
                {
                    return listCompanies.Where(p => p.Id == guidCompany).FirstOrDefault();
                }
            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
            }
            return null;
        }

        /// <summary>
        /// Logs in, keeps the companies that have an alias, HTML-encodes the alias as Name, drops
        /// names containing "PublicCertificate" and stores the result in Companies. On any failure
        /// it returns one entry with an empty Id and a message instead, and Companies keeps its
        /// earlier value.
        /// </summary>
        public List<Company> GetCompanies()
        {
            IndexInfo sii = new IndexInfo();
            List<Company> companies = null;
            try
            {
                Session session = getOnlySession();
                var listCompanies = CompanyRepository.Instance.getCompanies(session.guid);
                var lstcompanyTemp = listCompanies
                    .Where(p => p.aliasIndex != null)
                    .ToList();

                companies = lstcompanyTemp.Select(p => new Company()
                {
                    Id = p.guidIndex,
                    Name = HttpUtility.HtmlEncode(p.aliasIndex)
                }).ToList();


                companies = companies
                    .Where(p => p.Name.Contains("PublicCertificate") == false).ToList();

                
                Companies = companies;
            }
            catch (Exception)
            {
                companies = new List<Company>();
                companies.Add(new Company()
                {
                    Id = string.Empty,
                    Name = "No existen empresas instaladas o no son accesibles. <br>Puede descargar comprobantes a su computadora"
                });
            }
            return companies;
        }

        /// <summary>
        /// Asks the repository to refresh its company list under a new login; any failure is
        /// ignored.
        /// </summary>
        public void UpdateCompanies()
        {
            try
            {
                var session = getOnlySession();

                CompanyRepository.Instance.updateListCompanies(session.guid);                
            }
            catch (Exception)
            {                
            }
        }
        /// <summary>
        /// Resolves a company's RFC by comparing guids with hyphens removed, case-sensitively. An
        /// empty guid throws from validateADDCompany before the try and so reaches the caller;
        /// other failures, including an unknown company, are logged and give null.
        /// </summary>
        public string GetCompanyRFC(string guidCompany)
        {
            validateADDCompany(guidCompany);
            try
            {
                var session = getOnlySession();
                var listCompanies = CompanyRepository.Instance.getCompanies(session.guid);
                var company = listCompanies
                    .Where(x => x.aliasIndex != null
                        && x.guidIndex.Replace("-", string.Empty).Equals(guidCompany.Replace("-", string.Empty))).FirstOrDefault();

                if (company == null) throw new Exception("No existe la empresa " + guidCompany);
                var rfc = company.RFC;
                guidCompany = company.guidIndex;

                return rfc;
            }
            catch (Exception x)
            {
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
            }
            return null;
        }

        /// <summary>
        /// Same lookup, but case-insensitive. On success it also returns the stored guidIndex and
        /// alias through the ref arguments, so the caller's form of the guid is replaced by the
        /// stored one; on failure both are left as they were and null is returned.
        /// </summary>
        public string GetCompanyRFC(ref string guidCompany, ref string companyName)
        {
            string tempCompany = guidCompany;
            validateADDCompany(guidCompany);
            try
            {
                var session = getOnlySession();
                var listCompanies = CompanyRepository.Instance.getCompanies(session.guid);
                var company = listCompanies
                    .Where(x => x.aliasIndex != null
                        && x.guidIndex.ToLower().Replace("-", string.Empty).Equals(tempCompany.ToLower().Replace("-", string.Empty))).FirstOrDefault();

                if (company == null) throw new Exception("No existe la empresa " + guidCompany);
                var rfc = company.RFC;
                companyName = company.aliasIndex;
                guidCompany = company.guidIndex;

                return rfc;
            }
            catch (Exception x)
            {
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
            }
            return null;
        }
        /// <summary>
        /// Exact, case-sensitive guid match among the companies that have an alias; gives null when
        /// none matches or on a logged failure.
        /// </summary>
        public StorageBasicInfo GetCompanyData(string guidCompany)
        {
            validateADDCompany(guidCompany);
            try
            {
                var session = getOnlySession();
                var listCompanies = CompanyRepository.Instance.getCompanies(session.guid)
                    .Where(p => p.aliasIndex != null)
                    .ToList();

                var company = listCompanies.Where(p => p.guidIndex == guidCompany).FirstOrDefault();
                return company;
            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
            }
            return null;
        }
        /// <summary>
        /// Fixed choices with the placeholder at value "0"; precatalog upper-cases stored process
        /// values so they line up with these texts.
        /// </summary>
        public List<ListItem> GetProcesses()
        {
            List<ListItem> l = new List<ListItem>();
            l.Add(new ListItem() { Text = EMPTY_COMBOTEXT, Value = "0" });
            l.Add(new ListItem() { Text = "COMPRAS", Value = "1" });
            l.Add(new ListItem() { Text = "GASTOS", Value = "2" });
            l.Add(new ListItem() { Text = "GASTOS FIJOS", Value = "3" });
            return l;
        }
        /// <summary>
        /// Reads the serial from the API and falls back to DEMO_SERIAL when the answer is empty;
        /// GetSession puts the value into the license data it stores.
        /// </summary>
        public string GetSerialNumber()
        {
            com.appkey.api.CShellApi api = new com.appkey.api.CShellApi();
            string n = string.Empty;
            api.querySerial(out n);
            if (string.IsNullOrEmpty(n))
            {
                n = DEMO_SERIAL;
            }
            return n;
        }
        /// <summary>
        /// Makes a service call with no synchronization context on the calling thread: Mono's WCF
        /// client ends its requests through that context, which a window's thread waiting on the
        /// call can't run. The context is given back afterwards.
        /// </summary>
        internal static T CallService<T>(Func<T> call)
        {
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try { return call(); }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }
        }

        /// <summary>
        /// Wraps the action in a function so that the void form gets the same context handling.
        /// </summary>
        internal static void CallService(Action call)
        {
            CallService(() => { call(); return true; });
        }

        /// <summary>
        /// Builds a minimal session with the fixed user and the ElectronicStorage application type
        /// and logs in; each call is a new login and nothing is cached.
        /// </summary>
        private Session getOnlySession()
        {
            SecurityServicesClient securityService = new SecurityServicesClient();
            securityService.Endpoint.Address = new EndpointAddress(GetUri("sacisecurity"));
            Session session = new Session();
            session.user = new User();
            session.user.name = USERNAME;
            session.aplication = new SaciEntities.Sessions.Aplication();
            session.aplication.type = SaciEntities.Sessions.Type.ElectronicStorage;

            return CallService(() => securityService.Login(session));
        }

        /// <summary>
        /// Returns the cached session whenever there is one, whatever guidCompany is passed.
        /// Otherwise it logs in, finds the company by exact guid, stores a session object with the
        /// company's alias, guid, RFC and license data under "ObSession" on the session service,
        /// and caches the login. Failures are logged and rethrown.
        /// </summary>
        public Session GetSession(string guidCompany)
        {
            IndexInfo sii = new IndexInfo();
            Session session = SessionDALRIREN;
            if (session != null) return session;
            try
            {
                session = getOnlySession();
                var listCompanies = CompanyRepository.Instance.getCompanies(session.guid);
                var company = listCompanies
                    .Where(w => w.guidIndex == guidCompany).FirstOrDefault();
                if (company == null) throw new Exception("No existe la empresa " + guidCompany);

                var session2 = new Session()
                {
                    guid = session.guid
                };

                var companyId = GetSerialNumber();
                ObSession ObSessionSmart = new ObSession();
                ObSessionSmart.Company = company.aliasIndex;
                ObSessionSmart.CompanyPath = company.guidIndex;
                ObSessionSmart.ControlTagDalriren = new ControlTagDalriren();
                ObSessionSmart.Guid = session.guid;
                ObSessionSmart.IdCompany = company.guidIndex;
                ObSessionSmart.User = USERNAME;
                ObSessionSmart.ControlTagDalriren.GuidDSL = company.guidIndex;
                ObSessionSmart.ControlTagDalriren.Rfc = company.RFC;
                ObSessionSmart.ControlTagDalriren.licenciamiento = new LicenciamientoDalriren();
                ObSessionSmart.ControlTagDalriren.licenciamiento.CodigoActivacion = ACTIVATION_CODE;
                ObSessionSmart.ControlTagDalriren.licenciamiento.CodigoSitio = SITE_CODE;
                ObSessionSmart.ControlTagDalriren.licenciamiento.CompanyCode = COMPANY_CODE;
                ObSessionSmart.ControlTagDalriren.licenciamiento.Serial = companyId;
                ObSessionSmart.ControlTagDalriren.licenciamiento.serviceId = SERVICE_ID;
                ObSessionSmart.ControlTagDalriren.licenciamiento.VersionTag = VERSION_TAG;
                SessionServicesClient sessionService = new SessionServicesClient();
                sessionService.Endpoint.Address = new EndpointAddress(GetUri("sessions"));
                Session sessionTemp = new Session();
                sessionTemp.guid = session.guid;
                CallService(() => sessionService.SetValueObSession(sessionTemp, "ObSession", ObSessionSmart));
                // Caching comes only after the session object is stored, so a failure leaves
                // nothing cached and the next call logs in again.
                SessionDALRIREN = session;
                return session;
            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
                throw;
            }
        }

        /// <summary>
        /// Writes the rows to LatestUpload_ followed by the guid without hyphens, in the current
        /// type's temp folder, replacing any earlier file; GetLatestUpload builds the same path, so
        /// both calls need the same DocumentsType.
        /// </summary>
        public void SaveLatestUpload(List<Entities.SATReceipt> list, string guidCompany)
        {
            string pathToSave = GetTempDirectory() + string.Format(@"\LatestUpload_{0}.xml", guidCompany.Replace("-", string.Empty));
            string xmlContent = Utilities.Serializer.SerializeObject<List<Entities.SATReceipt>>(list);
            File.WriteAllText(pathToSave, xmlContent);
        }

        /// <summary>
        /// Throws a message that begins with a &lt;br&gt; tag when no company has been chosen.
        /// </summary>
        private void validateADDCompany(string guidCompany)
        {
            if (string.IsNullOrEmpty(guidCompany))
            {
                throw new Exception(@"<br>Es necesario seleccionar una empresa.");
            }
        }

        /// <summary>
        /// Asks the application service at the endpoint's dalriren address for its version; any
        /// failure gives an empty string.
        /// </summary>
        public string GetDalrirenVersion()
        {            
            string strVersion = string.Empty;
            try
            {
                SaciServicesClient saciClient = new SaciServicesClient();
                                                                          
                var uri = new Uri(cm.endpoint+"/dalriren");
                if (Directory.Exists("\\cac\\")) { File.WriteAllText("\\cac\\xml.txt", uri.ToString()); }

                saciClient.Endpoint.Address = new EndpointAddress(uri);
                ApplicationInfo appInfo = CallService(() => saciClient.GetApplicationInfo());
                if (appInfo != null)
                    strVersion = appInfo.version;
                return strVersion;
            }
            catch (Exception)
            {
                return strVersion;
            }
        }
        public bool ValidateDalrirenVersion()
        {
            bool isValidVersion = true;
            int versionComparison = 0;
            string version = GetDalrirenVersion();

            if (version != null && version != "")
                versionComparison = new Version(version).CompareTo(new Version("3.1.0.0"));

            // A version before the reference gives false, so isValidVersion is true for newer or
            // equal versions.
            if (versionComparison < 0) isValidVersion = false;

            return isValidVersion;
        }
        /// <summary>
        /// Same check against a version the caller gives, which must parse as a Version or the
        /// constructor throws.
        /// </summary>
        public bool ValidateDalrirenVersion(string versionCompare)
        {
            bool isValidVersion = true;
            int versionComparison = 0;
            string version = GetDalrirenVersion();

            if (version != null && version != "")
                versionComparison = new Version(version).CompareTo(new Version(versionCompare));

            if (versionComparison < 0) isValidVersion = false;

            return isValidVersion;
        }
        /// <summary>
        /// Reads back the rows written by SaveLatestUpload; a missing file throws with the text of
        /// error 101.
        /// </summary>
        public List<Entities.SATReceipt> GetLatestUpload(string guidCompany)
        {
            validateADDCompany(guidCompany);
            string pathToRead = GetTempDirectory() + string.Format(@"\LatestUpload_{0}.xml", guidCompany.Replace("-", string.Empty));
            if (File.Exists(pathToRead))
            {
                string xmlContent = File.ReadAllText(pathToRead);
                var list = Utilities.Serializer.DeserializeObject<List<Entities.SATReceipt>>(xmlContent);
                return list;
            }
            else
            {
                throw new Exception(ErrorList.GetError(101));
            }
        }
        /// <summary>
        /// Builds a combo list: the placeholder at value "0", then responsibles from emitted and
        /// then from received documents. Numbering restarts at 1 for each list, so emitted X and Y
        /// with received Z give values 1, 2 and 1, and a name found in both lists appears twice. On
        /// failure it is logged and the list built so far is returned.
        /// </summary>
        public List<ListItem> GetResponsables(string guidCompany, bool forceRefresh = false)
        {
            List<ListItem> l = new List<ListItem>();
            l.Add(new ListItem() { Text = EMPTY_COMBOTEXT, Value = "0" });
            try
            {
                List<string> lstResponsablesEmitted = getResponsablesLucene(guidCompany, (int)DocumentsTypeSAT.Emitted);
                // index is zero-based, so ++index gives 1 to the first name.
                l.AddRange(lstResponsablesEmitted.Select((p, index) => new ListItem() { Text = p, Value = (++index).ToString() }));

                List<string> lstResponsablesReceived = getResponsablesLucene(guidCompany, (int)DocumentsTypeSAT.Received);
                l.AddRange(lstResponsablesReceived.Select((p, index) => new ListItem() { Text = p, Value = (++index).ToString() }));

                Responsables = l;
            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
            }
          
            return l;
        }
        /// <summary>
        /// Loads the downloaded-record file for the current DocumentsType, turns each record that
        /// has a UUID into a SATReceipt, keeps the rows the store lacks through existsDocumentsADD
        /// and fills defaults with precatalog. An empty guid returns an empty result at once; other
        /// failures are rethrown.
        /// </summary>
        public SATReceiptResult GetSATReceipts(string guidCompany, ref LoadingSummary summary)
        {
            List<Entities.SATReceipt> list = new List<Entities.SATReceipt>();
            StringBuilder strMessage = new StringBuilder();

            if (string.IsNullOrEmpty(guidCompany))
            {
                return new SATReceiptResult() { Message = strMessage, SATReceipts = list };
            }

            try
            {
                List<SATScrapper.Common.Document> listDocuments = getDocumentsDownloaded(guidCompany);
                Company company = GetCompanyInfo(guidCompany);

                summary.TotalDocs = listDocuments == null ? 0 : listDocuments.Count;

                var counter = 0;
                // A null record list passes a null to ToList, which throws, and the outer catch
                // passes that on.
                listDocuments.ToList().ForEach(delegate (SATScrapper.Common.Document i)
                {
                    Entities.SATReceipt receipt = new Entities.SATReceipt();

                    #region Create Document
                    if (i.EmissionDate != null)
                    {
                        receipt.Date = i.EmissionDate;
                    }

                    receipt.Folio = string.Empty;
                    // The counter advances for every record, even one later skipped for lacking a
                    // UUID, so IDs can have gaps.
                    receipt.ID = counter++;
                    receipt.Observations = string.Empty; ;
                    receipt.Process = string.Empty;
                    receipt.Reference = string.Empty;
                    receipt.Responsable = string.Empty;
                    receipt.RFCReceptor = i.ReceiverRFC;
                    receipt.SocialReasonReceptor = i.ReceiverName;
                    receipt.RFC = i.IssuerRFC;
                    // "$" and spaces are removed before parsing under the current culture, so "$
                    // 1500.00" gives 1500.00; an empty total gives 0, and a non-numeric one throws
                    // and fails the whole load.
                    receipt.Total = string.IsNullOrEmpty(i.Total) ? 0 : Decimal.Parse(i.Total.Replace("$", string.Empty).Replace(" ", string.Empty));
                    receipt.SocialReason = i.IssuerName;
                    receipt.Estado = i.State;
                    receipt.FechaCancelacion = i.CancelationDate;
                    receipt.PathDocument = i.URL;
                    receipt.EstadoComprobante = i.EstadoCancelacion;


                    if (!string.IsNullOrEmpty(i.UUID))
                    {
                        receipt.UUID = i.UUID.ToString();
                        list.Add(receipt);
                    }

                    #endregion
                });

                // Reset so that a count from an earlier call is not reused; existsDocumentsADD
                // sets it again.
                NoComprobantes = 0;
                // false keeps the rows the store doesn't have yet.
                list = existsDocumentsADD(list, guidCompany, false, ref summary);

                try
                {
                    // Failures here are swallowed, and the rows keep whatever values they held
                    // when it failed.
                    list = precatalog(list, guidCompany);
                }
                catch (Exception)
                {
                }

                // One dropped row gives the singular sentence and two or more give the plural;
                // with none dropped, an empty list gives the "no valid" message and a non-empty
                // one gives no message.
                if (NoComprobantes > 0)
                {
                    if (NoComprobantes == 1)
                    {
                        strMessage.Append(string.Format("{0} comprobante ya existe en el ADD y no será mostrado en esta aplicación.", NoComprobantes));
                    }
                    else
                    {
                        strMessage.Append(string.Format("{0} comprobantes ya existen en el ADD y no serán mostrados en esta aplicación.", NoComprobantes));
                    }
                }
                else
                    if (!(list.Count > 0))
                {
                    strMessage.Append(string.Format("No hay comprobantes válidos a mostrar en esta aplicación.", NoComprobantes));
                }

            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                throw;
            }
            return new SATReceiptResult() { SATReceipts = list, Message = strMessage, ExistsDocuments = NoComprobantes };
        }
        /// <summary>
        /// An empty guid throws before any service call. The label "Recibido" covers Received,
        /// RecibidosManual and RecibidosDatalake; every other type, RecibidosWS included, is
        /// labelled "Emitido", and the label decides the metadata built for each document.
        /// </summary>
        public void SaveDocumentADD(ref List<Entities.SATReceipt> list, string guidCompany)
        {
            validateADDCompany(guidCompany);
            LoadingSummary summary = new LoadingSummary();

            // Filters out documents already in the store before import; a failed import is passed
            // on as an error.
            var newlist = existsDocumentsADD(list, guidCompany, false, ref summary);

            string type = "Emitido";
            if (DocumentsType == (int)DocumentsTypeSAT.Received || DocumentsType == (int)DocumentsTypeSAT.RecibidosManual || DocumentsType == (int)DocumentsTypeSAT.RecibidosDatalake)
            {
                type = "Recibido";
            }

            bool save = ImportDocumentsToADD(newlist, guidCompany, type);
            if (!save)
                throw new Exception(@"<br>No se pudieron cargar los comprobantes al ADD, por favor inténtelo de nuevo más tarde o contacte a soporte técnico.");
        }
        /// <summary>
        /// Sends app metadata for stored documents, with one SetMetadataApps call per row that has
        /// something to send. Received types send process and responsible, other types send status
        /// "Timbrado", and all send reference and notes. Every failure is logged and rethrown,
        /// including the errors for an empty guid (code 100) and an empty list.
        /// </summary>
        public void SaveMetadataADD(List<Entities.SATReceipt> list, string guidCompany)
        {
            try
            {
                if (string.IsNullOrEmpty(guidCompany))
                {
                    throw new InternalException(ErrorList.GetError(102), 100);
                }

                if (list != null && list.Count > 0)
                {
                    Session session = GetSession(guidCompany);

                    DigitalStorageClient storageClient = new DigitalStorageClient();
                    storageClient.Endpoint.Address = new EndpointAddress(GetUri("digitalstorage"));
                    foreach (var item in list)
                    {
                        string guidDoc = item.GuidDocument.ToString();
                        // Without a stored guid, the store is searched by the lower-case UUID;
                        // with no hit, the upper-case UUID itself is used as the document guid.
                        if (item.GuidDocument == Guid.Empty)
                        {
                            guidDoc = getGuidDocumentByUUID(guidCompany, item.UUID.ToLower());
                            if (!string.IsNullOrEmpty(guidDoc))
                            {
                                guidDoc = guidDoc.ToUpper();
                            }
                            else
                            {
                                guidDoc = item.UUID.ToUpper();
                            }
                        }

                        // An empty guid stops the whole loop with an exception, which the outer
                        // catch logs and passes on, so later items get no metadata.
                        if (!string.IsNullOrEmpty(guidDoc) && guidDoc != Guid.Empty.ToString())
                        {
                            List<MetadataAppObj> lstMetaAppObj = new List<MetadataAppObj>();

                            if (DocumentsType == (int)DocumentsTypeSAT.Received || DocumentsType == (int)DocumentsTypeSAT.RecibidosManual || DocumentsType == (int)DocumentsTypeSAT.RecibidosDatalake)
                            {
                                if (!string.IsNullOrEmpty(item.Process.Replace(EMPTY_COMBOTEXT, string.Empty)))
                                {
                                    lstMetaAppObj.Add(new MetadataAppObj()
                                    {
                                        GuidDocument = guidDoc,
                                        DataApp = new DigitalStorageServiceReference.MetadataApps() { AppType = MetadataAppsAppType.ProcessApp, Value = item.Process.Replace(EMPTY_COMBOTEXT, string.Empty) }
                                    });
                                }
                                if (!string.IsNullOrEmpty(item.Responsable.Replace(EMPTY_COMBOTEXT, string.Empty)))
                                {
                                    lstMetaAppObj.Add(new MetadataAppObj()
                                    {
                                        GuidDocument = guidDoc,
                                        DataApp = new DigitalStorageServiceReference.MetadataApps() { AppType = MetadataAppsAppType.UserResponsibleApp, Value = item.Responsable.Replace(EMPTY_COMBOTEXT, string.Empty) }
                                    });
                                }
                            }
                            else
                            {
                                lstMetaAppObj.Add(new MetadataAppObj()
                                {
                                    GuidDocument = guidDoc,
                                    DataApp = new DigitalStorageServiceReference.MetadataApps() { AppType = MetadataAppsAppType.MetadataEstatusApp, Value = "Timbrado" }
                                });
                            }
                            if (!string.IsNullOrEmpty(item.Reference.Replace(EMPTY_COMBOTEXT, string.Empty)))
                            {
                                lstMetaAppObj.Add(new MetadataAppObj()
                                {
                                    GuidDocument = guidDoc,
                                    DataApp = new DigitalStorageServiceReference.MetadataApps() { AppType = MetadataAppsAppType.ReferenceApp, Value = item.Reference.Replace(EMPTY_COMBOTEXT, string.Empty) }
                                });
                            }
                            if (!string.IsNullOrEmpty(item.Observations.Replace(EMPTY_COMBOTEXT, string.Empty)))
                            {
                                lstMetaAppObj.Add(new MetadataAppObj()
                                {
                                    GuidDocument = guidDoc,
                                    DataApp = new DigitalStorageServiceReference.MetadataApps() { AppType = MetadataAppsAppType.NotesApp, Value = item.Observations.Replace(EMPTY_COMBOTEXT, string.Empty) }
                                });
                            }

                            // A received row with no process, responsible, reference or notes
                            // makes no call at all.
                            if (lstMetaAppObj.Count > 0)
                            {
                                CallService(() => storageClient.SetMetadataApps(session.guid, lstMetaAppObj.ToArray()));
                            }
                        }
                        else
                        {
                            throw new Exception(string.Format(@"<br>No se pudo cargar el comprobante al ADD {0}, por favor intetelo de nuevo más tarde o contacte a soporte técnico.", guidDoc));
                        }
                    }
                }
                else
                {
                    throw new Exception(@"<br>Es necesario seleccionar los documentos que se desean cargar al ADD.");
                }
            }
            catch (Exception x)
            {
                Console.Write(x.Message);
                LogDoc.WriteLog(LoggerType.AddDocuments, x.Message, MethodInfo.GetCurrentMethod(), x);
                throw;
            }
        }

        /// <summary>
        /// Returns the value of the attribute whose name equals name, ignoring case. A null
        /// collection, no match or two matches each raise an exception that is swallowed, giving
        /// null.
        /// </summary>
        public string tryGetStrValueDictionary(XmlAttributeCollection attributes, string name)
        {
            try
            {
                return attributes.Cast<XmlAttribute>()
                    .Where(a => String.Compare(a.Name, name, true) == 0)
                    .SingleOrDefault().Value;
            }
            catch
            {
            }
            return null;
        }
    }
}
