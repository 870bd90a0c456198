/*
 * Migrates one exported XML document file into a company's storage. The constructor makes sure the
 * company has a set of metadata connection strings registered, reading database names through the
 * DB_Directory catalog when none is registered yet. parseDocument reads the Metadata and
 * SourceFile attributes and the nested Document payload through DocumentHelper. It stores the
 * whole file as metadata through insertDocument and writes the payload to the shared content store
 * only when that insert reports 2. Failures along the way are written through setErrorStructure
 * and turned into a false result.
 */
using ContentManager;
using DSLCommon;
using DSLCommon.SQLStorage;
using DSLCommon.SQLStorage.Entities;
using Migrador.Common;
using Migrador.Database;
using Migrador.Entities;
using Migrador.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Migrador.Extractor
{
    public class DocumentExtractor
    {
        /// <summary>
        /// Company GUID that keys the connection-string lookups, the database-name query, the
        /// content write and the log messages.
        /// </summary>
        private string _guidCompany = string.Empty;
        private string _server = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private string _DBDocumentMetadata = string.Empty;
        private string _DBOtherMetadata = string.Empty;

        private string msg = string.Empty;

        /// <summary>
        /// Static, so one content store and one set of attribute lists, filled once in the static
        /// constructor, serve every instance; the lists name the attributes requested from the
        /// Metadata, SourceFile and nested Document elements.
        /// </summary>
        private static IContentManager contentStorage = null;
        private static object syncIns = new object();
        private static List<string> fields = new List<string>();
        private static List<string> fieldsSrc = new List<string>();
        private static List<string> fieldsDoc = new List<string>();

        static DocumentExtractor() 
        {
            contentStorage = new ContentManager.ContentManager();
            fields.Add("Type");
            fields.Add("GuidDocument");
            fields.Add("TimeStamp");
            fieldsSrc.Add("Value");
            fieldsDoc.Add("Type");
        }

        /// <summary>
        /// Calls initConnectionString during construction, so the company's connection strings are
        /// registered before parseDocument is first called.
        /// </summary>
        public DocumentExtractor(string guidCompany, string server, string user, string password)
        {
            _guidCompany = guidCompany;
            _server = server;
            _user = user;
            _password = password;
            
            initConnectionString();
        }
        #region
        /// <summary>
        /// Returns true only when the metadata insert reports 2, even if the content write after it
        /// fails; that failure is only logged. Returns false for a file without Metadata
        /// attributes, for any other insert result and for any exception.
        /// </summary>
        public bool parseDocument(string pathFile)
        {
            
            LoggerMessage<DocumentExtractor>.loggerInfo(MethodBase.GetCurrentMethod().Name, "Parseando documento ...", this);
            string guidDocument = string.Empty;
            string docType = string.Empty;
            MemoryStream msDoc = null;
            try
            {
                string document;
                DocumentHelper documentHelper = DocumentHelper.Instance;
                Dictionary<string, string> results = new Dictionary<string, string>();
                
                LoggerMessage<DocumentExtractor>.loggerInfo(MethodBase.GetCurrentMethod().Name, "Recuperando datos del documento ...", this);
                // Each lookup reopens the file and stops at the first matching element. An
                // attribute the element lacks is absent from the dictionary, so the FirstOrDefault
                // reads below yield null for it.
                Dictionary<string, string> metaFile = documentHelper.getNodeAttributes(pathFile, "Metadata", fields);                
                Dictionary<string, string> docFile = documentHelper.getNodeAttributes(pathFile, "SourceFile", fieldsSrc);

                // Without any Metadata attributes the file is recorded as an error of type Other
                // under the fixed GUID below, and it is skipped.
                if (metaFile.Count == 0)
                {
                    setErrorStructure("00000000-0000-0000-0000-000000000000", "Other", pathFile);
                    return false;
                }

                docType = metaFile.Where(x => x.Key.Equals("Type")).Select(j => j.Value).FirstOrDefault();
                guidDocument = metaFile.Where(x => x.Key.Equals("GuidDocument")).Select(j => j.Value).FirstOrDefault();
                string timeStamp = metaFile.Where(x => x.Key.Equals("TimeStamp")).Select(j => j.Value).FirstOrDefault();
                string originalPath = docFile.Where(x => x.Key.Equals("Value")).Select(j => j.Value).FirstOrDefault();
                // Returns the inner XML of the Document nested in the first Document element and
                // puts that element's Type attribute in results; for Other the payload comes from
                // its first child.
                document = documentHelper.getDocument(pathFile, "Document", docType, fieldsDoc, out results);

                string fileType = results.Where(x => x.Key.Equals("Type")).Select(j => j.Value).FirstOrDefault();
                // The full file text, not just the payload, is what insertDocument stores as
                // metadata.
                string contentFile = getContentFile(pathFile);

                string fileName = string.Empty;
                // Only the leading letters of docType name the enum member: "Cfdi33" matches
                // "Cfdi" and is looked up as CFDI. A docType starting with a digit gives an empty
                // match, so Enum.Parse throws and the catch below records the file.
                Regex reg = new Regex("([a-zA-Z]*)");
                Match m = reg.Match(docType);
                DocumentType documentType = (ContentManager.DocumentType)Enum.Parse(typeof(ContentManager.DocumentType), m.Value.Trim().ToUpper());
                // Other payloads are base64 text that is decoded to raw bytes. The file keeps its
                // SourceFile name when that name ends in a letter extension; otherwise it becomes
                // guid.type in lower case.
                if(docType.ToLower().Equals("other"))
                {
                    string base64Doc = Serializer.DeserializeObject<String>(Serializer.SerializeObject<String>(document));
                    fileName = (documentHelper.isNameValid(originalPath)) ? originalPath : string.Format("{0}.{1}", guidDocument, fileType.ToLower());
                    byte[] bytesDoc = Convert.FromBase64String(base64Doc);
                    msDoc = new MemoryStream(bytesDoc);                    
                } 
                else
                {
                    // The declaration is prepended only when this exact text is absent, and it
                    // matches the UTF-8 bytes produced below.
                    if(document.IndexOf("<?xml version=\"1.0\" encoding=\"utf-8\"?>") == -1) {
                        document = string.Format("{0}{1}", "<?xml version=\"1.0\" encoding=\"utf-8\"?>", document);
                    }

                    fileName = string.Format("{0}.{1}", guidDocument, fileType.ToLower());
                    byte[] bytesUtf8 = Encoding.UTF8.GetBytes(document);
                    msDoc = new MemoryStream(bytesUtf8);
                }

                // Only result 2 leads to the content write, and 3 is logged as an insert error.
                // insertDocument returns 0 when it finds no connection string or catches an
                // exception; 0 and any other value return false without a further log.
                int result = insertDocument(guidDocument, docType, contentFile, pathFile);
                if (result == 2)
                {
                    // The stream starts at position 0 and is disposed in the finally block after
                    // this call returns.
                    bool writeResult = contentStorage.writeContentDoc(_guidCompany, guidDocument, fileName, msDoc, documentType.ToString(), timeStamp);
                    if (!writeResult)
                    {
                        LoggerMessage<DocumentExtractor>.loggerError(MethodBase.GetCurrentMethod().Name, string.Format("Error en la empresa: {0} con el contenido del documento: {1}", _guidCompany, fileName), this);
                    }
                    return true;
                }
                else if(result == 3) 
                {
                    LoggerMessage<DocumentExtractor>.loggerError(MethodBase.GetCurrentMethod().Name, string.Format("Ocurrio un error al insertar el documento {0} del GUIDSL {1}", guidDocument, _guidCompany) , this);
                }
                return false;
            }
            catch (Exception ex)
            {
                // guidDocument and docType hold whatever was read before the failure and may still
                // be empty.
                setErrorStructure(guidDocument, docType, pathFile);
                LoggerMessage<DocumentExtractor>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
                return false;
            }
            finally
            {
                if (msDoc != null) msDoc.Dispose();
            }
        }
        #endregion

        #region Error
        /// <summary>
        /// Writes an error row for the file into the storage resolved for docType. When no
        /// connection string exists it only logs, and its own exceptions are logged instead of
        /// rethrown.
        /// </summary>
        private void setErrorStructure(string guidDoc, string docType, string pathFile)
        {
            SQLProvider sqlProvider = SQLProvider.Instance;
            StorageTypeUtilities storageType = new StorageTypeUtilities();
            try
            {
                LoggerMessage<DocumentExtractor>.loggerError(MethodBase.GetCurrentMethod().Name, "El documento esta vacio ...", this);
                string connstr = storageType.getStorageByType(docType, _guidCompany);
                if (connstr == null || connstr.Equals(""))
                {
                    LoggerMessage<DocumentExtractor>.loggerError(MethodBase.GetCurrentMethod().Name, "Error no existe una cadena de conexion para la empresa : " + _guidCompany, this);
                    return;
                }
                sqlProvider.insertMigragorLog(guidDoc, pathFile,connstr);                
            }
            catch (Exception ex)
            {
                LoggerMessage<DocumentExtractor>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
                return;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Stores the whole file text as a metadata row and returns the provider's result code. It
        /// returns 0 when no connection string exists for docType or when anything throws; in the
        /// second case the file is also written through setErrorStructure.
        /// </summary>
        private int insertDocument(string guidDoc, string docType, string content, string pathFile)
        {
            int res = 0;
            string contentMetadata = string.Empty;
            SQLProvider sqlProvider = SQLProvider.Instance;
            ConceptUtilities conceptUtilities = new ConceptUtilities();
            StorageTypeUtilities storageType = new StorageTypeUtilities();
            try
            {  
                string connstr = storageType.getStorageByType(docType, _guidCompany);
                if (connstr == null || connstr.Equals(""))
                {
                    LoggerMessage<DocumentExtractor>.loggerError(MethodBase.GetCurrentMethod().Name, "Error no existe una cadena de conexion para la empresa : " + _guidCompany, this);
                    return res;
                }

                // For CFDI in any casing, the Conceptos list is cut out of a parsed copy before
                // the metadata insert. Only after a result of 2 are the concepts inserted, taken
                // from the untouched original text. The element is matched by local name, so
                // namespaces do not matter, but it must exist at that path: if it is missing,
                // Remove throws and the catch yields 0.
                if (docType.ToLower() == "cfdi")
                {
                    XDocument doc = XDocument.Parse(content);
                    XElement elem = doc.XPathSelectElement(
                        "/*[local-name()='Metadata']" +
                        "/*[local-name()='Document']" +
                        "/*[local-name()='Document']" +
                        "/*[local-name()='Comprobante']" +
                        "/*[local-name()='Conceptos']");

                    elem.Remove();

                    contentMetadata = doc.ToString();
                    // Single quotes are turned into "&apos;", which keeps the XML meaning while
                    // leaving no quote characters in the SQL text.
                    res = sqlProvider.insertMetadata(contentMetadata.Replace("'", "&apos;"), pathFile, connstr);
              
                    if (res == 2)
                    {
                        conceptUtilities.insertConceptsUsingSP(guidDoc, _guidCompany, docType, content, pathFile);
                    }
                    
                }else {
                    res = sqlProvider.insertMetadata(content.Replace("'", "&apos;"), pathFile, connstr);
                }

            }catch(Exception ex)
            {
                LoggerMessage<DocumentExtractor>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
                setErrorStructure(guidDoc, docType, pathFile);
            }
            return res;
        }
        #endregion

        #region
        /// <summary>
        /// Queries DB_Directory only when the SQLite metadata lookup for the company returns null
        /// or empty. Each of the four names is then converted by SqlConnector, with an empty name
        /// staying empty, and the set is registered for the company.
        /// </summary>
        private void initConnectionString()
        {
            string conStr = DSLCommon.SQLStorage.ProviderConnectionString.getConnectionString(_guidCompany, DSLCommon.SQLStorage.StorageType.SQLite, DSLCommon.SQLStorage.DataType.METADATA);
            if (conStr == null || conStr.Equals(""))
            {
                DbConnectionString conn = new DbConnectionString();
                DbNames name = getDBNames();

                conn.documentMetadata = (!name.documentMetadata.Equals(string.Empty)) ? SqlConnector.getConnectionString(name.documentMetadata) : string.Empty;
                conn.documentContent = (!name.documentContent.Equals(string.Empty)) ? SqlConnector.getConnectionString(name.documentContent) : string.Empty;
                conn.otherMetadata = (!name.otherMetadata.Equals(string.Empty)) ? SqlConnector.getConnectionString(name.otherMetadata) : string.Empty;
                conn.otherContent = (!name.otherContent.Equals(string.Empty)) ? SqlConnector.getConnectionString(name.otherContent) : string.Empty;
                DSLCommon.SQLStorage.ProviderConnectionString.setConnectionString(_guidCompany, conn);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Exceptions are logged, and a freshly constructed DbNames is returned in place of the
        /// provider's result.
        /// </summary>
        private DbNames getDBNames()
        {
            SQLProvider sqlProvider = SQLProvider.Instance;
            DbNames dbName = new DbNames();
            try
            {
                string conDir = createConnectionString("DB_Directory");
                dbName = sqlProvider.getDBNames(_guidCompany, conDir);
            }catch(Exception ex) {
                LoggerMessage<DocumentExtractor>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
            }
            return dbName;
        }
        #endregion

        #region
        private string createConnectionString(string initialCatalogo)
        {
            return SqlConnector.getConnectionString(initialCatalogo);
        }
        #endregion

        #region
        /// <summary>
        /// Reads the entire file into one string; StreamReader honours a byte-order mark and
        /// otherwise decodes as UTF-8.
        /// </summary>
        private string getContentFile(string pathFile)
        {
            string result = string.Empty;
            using (StreamReader reader = new StreamReader(pathFile))
            {            
                result = reader.ReadToEnd();                
            }
            return result;
        }
        #endregion
    }
}
