/*
 * Takes electronic-accounting reports, digital documents and generic XML parameter sets, records
 * them in company storage, and moves each one through pre-issue, issue, stamping and cancellation.
 * Most entry points first load and authorize the session through SessionLoad, then take the
 * company's exclusive lock; most also hold a per-document semaphore that a finally or catch block
 * releases. Storage reads and writes branch on the company's storage name: DocumentStatusDS when
 * it is "Lucene", the DigitalStorage API otherwise. The stored MetadataEstatus decides which step
 * runs next. StampDocument hands issued documents to a named queue whose message the
 * StampDocument_worker methods read back, and GetDoctoDigitalStatus and RemoveDocQueue read and
 * change TblQueue rows through BDSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using DSLCommon;
using DSLCommon.CFDI;
using DSLCommon.semaphore;
using DSLCommon.Utilities;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SaciBus.Implement.Msmq;
using SaciEntities.Indexer;
using SaciEntities.Security;
using SaciEntities.Sessions;
using SaciEntities.Sessions.Etc;
using SaciReferences.SecurityService;
using SaciReferences.SessionsServices;
using SaciTokenUtils;
using StorageBaseEntities;
using CFDStamp.Implement.Validation;
using Type = SaciEntities.Sessions.Type;

namespace CFDStamp
{

    /// <summary>
    /// The stamping methods below share one status walk. Each reads the stored MetadataEstatus,
    /// calls a PreIssue step when it is Unknown, and calls an Issue step when it is then
    /// Unprocessed and the requested final status allows it. After each step it reads the status
    /// back, because nothing else in the method learns what the step did. A document whose stored
    /// status is already past a step skips that step, so a second call for the same guid starts
    /// from the recorded status rather than from the beginning.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Reviewed. Suppression is OK here.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchFileName", Justification = "Reviewed. Suppression is OK here.")]
    public class StampServiceDocStyle : IStampServiceDocStyle
    {

        /// <summary>
        /// Session-service client created once per instance and used only by SessionLoad to fetch
        /// the stored ObSession; every other method builds its own SessionServicesClient for its
        /// lookups, so this field is the only state the instance holds.
        /// </summary>
        private ISessionServices _sessionService;
        
        /// <summary>
        /// Passed as the second argument of every getActualStorageName call here; the name that
        /// call returns is what the "Lucene" comparisons throughout the class test.
        /// </summary>
        private const string STR_COMPANY = "company";
        /// <summary>
        /// Parameter type under which DocumentParameters carry the session id, and under which
        /// StampDocument adds the "apptype" and "indexname" keys that StampDocument_worker and
        /// CallQueueStampDocument later read back.
        /// </summary>
        private const string STR_SESSION = "session";

        /// <summary>
        /// The only collaborator built at construction; every other service or storage object is
        /// created inside the method that uses it.
        /// </summary>
        public StampServiceDocStyle()
        {
            _sessionService = new SessionServicesClient();
        }


        /// <summary>
        /// Returns the value stored under key, or null when the dictionary lacks it, so a queue
        /// message without "StampDocumentParameters" passes null on to the deserializer in
        /// StampDocument_worker instead of throwing KeyNotFoundException here. A null dictionary is
        /// not checked and throws from ContainsKey.
        /// </summary>
        private Object getValueIfExistDictionary(Dictionary<string, Object> parameters, string key)
        {
            if (parameters.ContainsKey(key))
                return parameters[key];

            return null;
        }


        /// <summary>
        /// Stamps a RepAuxFolSACI_1_3 report and returns the guid of the document it ended up
        /// working on, which is the stored duplicate's guid when one is found. Any failure reaches
        /// the caller as ExceptionDSL, keeping the code of an ExceptionDSL and using "12499" for
        /// anything else. Example: no guid given, finalStatus Processed, stored status Unknown:
        /// PreIssue runs; if the re-read gives Unprocessed, Issue runs; the re-read after it gives
        /// the final status, and unless that is Uncertainty the new guid is returned.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingAuxiliarFolios_1_3(string guidSession, string guidCertificate,
                                                  string password, string guidDocument,
                                                  RepAuxFolSACI_1_3 comprobanteSACI, bool isDemo,
                                                  AdditionalAccounting additionalAccounting,
                                                  MetadataEstatus finalStatus)
        {

            // Declared outside the try so the finally block can pass guidDocumentSpecified to the
            // semaphore release; until a guid is chosen it holds the empty Guid.
            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            // Stays empty until the target guid is fixed; every successful exit returns it.
            string sResult = string.Empty;
            // True only when the caller sent no guid and one was generated here; it gates saving
            // an early Unknown status and disables the metadata fallback for existing documents.
            bool created = false;

            string xmlns10 = "www.sat.gob.mx/esquemas/ContabilidadE/1_1/AuxiliarFolios";
            string xmlns11 = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/AuxiliarFolios";
            // Both start empty so the finally block has values even when the failure comes before
            // the storage name or company guid is read; the company value is set only after the
            // semaphore check succeeds.
            string sNameIndice = string.Empty;
            string cuentaPrametroLD = string.Empty;

            try
            {
                // SessionLoad authorizes against the Feature attribute of the method it receives;
                // GetCurrentMethod yields this method, whose attribute carries the feature guid.
                // Session or authorization failures surface as code 12401.
                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                // Company-wide exclusive check for the generic-issue process, made before storage
                // is touched; if it throws, nothing below runs and the catch rewraps the error.
                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);

                // Every later branch compares this name to "Lucene" with ordinal, case-sensitive
                // Equals, so any other value, including another casing, takes the DigitalStorage
                // path.
                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                // From here on the method works with the object TransformXmlDoc returns for the
                // two namespace strings above, not the caller's object, so hashing, storage and
                // both service calls see the converted form.
                comprobanteSACI = comprobanteSACI.TransformXmlDoc<RepAuxFolSACI_1_3>(xmlns10, xmlns11);

                // Resolved up front although only the Issue call below uses it.
                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                // A null or empty guid means a new document; a non-empty string goes to the Guid
                // constructor, which throws FormatException on malformed text, ending in the catch
                // as code 12499.
                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                }

                MetadataEstatus val;
                Type sessType;

                // Lucene path: the document object is built from the converted report,
                // SetDocumentBody runs before IsDuplicated, and IsDuplicated yields a stored
                // document's guid or Guid.Empty when it finds none.
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Documents.DocumentAuxiliarFolios_1_3 document = new DigitalStorage.Documents.DocumentAuxiliarFolios_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        // A duplicate's guid replaces the requested one even when the caller
                        // supplied it, so the status walk and the returned value refer to the
                        // stored document.
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    // Other storage: duplicates are found by searching the company index for the
                    // quoted term hash:<hash>, where the hash comes from
                    // Util.GetHashCodeFromString over the serialized converted report.
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();

                    string hashCode = Util.GetHashCodeFromString(Serializer.SerializeObject(comprobanteSACI));
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    // Each row is a JSON array of IndexTerm. The inner break stops at the first
                    // GuidDocument term of a row, but the outer loop goes on, so when several rows
                    // match, the last row holding that term sets the duplicate guid. Rows that
                    // deserialize to null are skipped.
                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    // Same replacement rule as the Lucene path; unlike that path, nothing is saved
                    // here for a new, non-duplicate document.
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                }

                // The returned guid is fixed from here on; the remaining steps only change the
                // document's status.
                sResult = guidDocumentSpecified.ToString();

                // Per-document semaphore keyed by company, process, document guid and storage
                // name; the finally block calls setValueProcess with the same four values.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(),sNameIndice);
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;


                // The Lucene status is taken only when Enum.IsDefined accepts its integer, so an
                // unmapped value leaves Unknown. The non-Lucene read is keyed by the session guid
                // rather than the company guid.
                val = MetadataEstatus.Unknown;
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                }

                // For an existing document on Lucene with no usable status, the stored metadata is
                // tried: MetadataApp is serialized and deserialized as MetadataEstatus. If
                // GetMetadata returns null, val stays Unknown.
                if (!created && val == MetadataEstatus.Unknown && sNameIndice.Equals("Lucene"))
                {
                    DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentAuxiliarFolios_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                    if (md != null)
                        val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                }

                // Conciliator is the fallback application type. Errors while reading the session
                // or its token are swallowed and keep that fallback, except that any exception
                // whose message contains "Token" is rethrown and aborts the stamp through the
                // outer catch.
                sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;
                    
                    SessionServicesClient sessionService = new SessionServicesClient();
                    sess = sessionService.GetSession(sess);

                    sessType = sess.aplication.type;

                    // lanza excepción si el token no es válido.
                    SaciTokenManagment.Instance.ValidarToken(sessType, sessionService.GetValue(sess, "SEC_LIC_TOKEN"));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Token"))
                        throw ex;
                }

                // Unknown means no step has run yet: PreIssue gets the converted report and the
                // additional accounting data, then the status is read again to learn where it left
                // the document.
                if (val == MetadataEstatus.Unknown)
                {
                    new CallAsyncServices(sessType).PreIssueAuxiliarFolios_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, additionalAccounting);

                    if (sNameIndice.Equals("Lucene"))
                    {
                        DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                        if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                            val = (MetadataEstatus)documentStatus.Status;
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }
                }

                // Issue runs only from Unprocessed and only when the caller asked to reach Issued
                // or Processed; any other finalStatus stops after pre-issue. Password, demo flag
                // and certificate guid are used only in this call.
                if (val == MetadataEstatus.Unprocessed)
                {
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Processed)
                    {
                        new CallAsyncServices(sessType).IssueAuxiliarFolios_1_3(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, password, isDemo, additionalAccounting);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                                val = (MetadataEstatus)documentStatus.Status;
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }
                }

                // The block is skipped only for val Issued with finalStatus Processed. Inside it,
                // Processed returns the guid and Uncertainty throws code 12035 with its mapped
                // message. Every other status falls through, like the skipped case, and returns
                // the guid at the end.
                if (val != MetadataEstatus.Issued || finalStatus != MetadataEstatus.Processed)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }

            }

            catch (Exception e)
            {
                // HandleError gets the original exception; the rethrown ExceptionDSL keeps only
                // its message and code, not the exception itself.
                DSLErrorHandler.HandleError(e, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(e.Message,
                                        e is ExceptionDSL ? ((ExceptionDSL)e).CodeError : "12499");
            }
            finally
            {
                // Runs on success and failure alike; after an early failure cuentaPrametroLD is
                // still empty and guidDocumentSpecified may still be the empty Guid.
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }

            return sResult;
        }

        /// <summary>
        /// Stamps an AuxiliarCtasSACI_1_3 report in the same order as StampingAuxiliarFolios_1_3:
        /// session and lock, storage name, namespace conversion, duplicate search, semaphore, then
        /// the status walk through PreIssueAuxiliarCtas_1_3 and IssueAuxiliarCtas_1_3. The returned
        /// guid and the ExceptionDSL wrapping follow the same rules.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingAuxiliarCtas_1_3(string guidSession, string guidCertificate,
                                                      string password, string guidDocument,
                                                      AuxiliarCtasSACI_1_3 comprobanteSACI, bool isDemo,
                                                      AdditionalAccounting additionalAccounting,
                                                      MetadataEstatus finalStatus)
        {

            // Kept outside the try because the finally block releases the semaphore with it.
            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            string sResult = string.Empty;
            bool created = false;

            string xmlns10 = "www.sat.gob.mx/esquemas/ContabilidadE/1_1/AuxiliarCtas";
            string xmlns11 = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/AuxiliarCtas";
            string sNameIndice = string.Empty;
            string cuentaPrametroLD = string.Empty;

            try
            {
                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);

                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                // The converted object replaces the argument, so the duplicate hash and both
                // service calls use it.
                comprobanteSACI = comprobanteSACI.TransformXmlDoc<AuxiliarCtasSACI_1_3>(xmlns10, xmlns11);

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                // Only a generated guid marks the document as created, and only then does a
                // non-duplicate Lucene document get its Unknown status saved at once.
                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                }

                MetadataEstatus val;
                Type sessType;

                // Lucene duplicate detection through the document object; a found guid replaces
                // the requested one.
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Documents.DocumentAuxiliarCtas_1_3 document = new DigitalStorage.Documents.DocumentAuxiliarCtas_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    // Hash search over the serialized converted report; the break leaves only the
                    // inner loop, so a later matching row overwrites an earlier one.
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();

                    string hashCode = Util.GetHashCodeFromString(Serializer.SerializeObject(comprobanteSACI));
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                }

                sResult = guidDocumentSpecified.ToString();

                // Taken only after the target guid is final, so the semaphore guards the stored
                // document, duplicates included.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;


                val = MetadataEstatus.Unknown;
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                }

                // The metadata fallback needs all three conditions: the document was not created
                // here, nothing usable was read, and storage is Lucene.
                if (!created && val == MetadataEstatus.Unknown && sNameIndice.Equals("Lucene"))
                {
                    DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentAuxiliarCtas_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                    if (md != null)
                        val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                }

                // Token failures propagate; any other session lookup error leaves Conciliator as
                // the type handed to CallAsyncServices.
                sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;

                    SessionServicesClient sessionService = new SessionServicesClient();
                    sess = sessionService.GetSession(sess);

                    sessType = sess.aplication.type;

                    // lanza excepción si el token no es válido.
                    SaciTokenManagment.Instance.ValidarToken(sessType, sessionService.GetValue(sess, "SEC_LIC_TOKEN"));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Token"))
                        throw ex;
                }

                // Pre-issue, then a status re-read through the same storage branch used before.
                if (val == MetadataEstatus.Unknown)
                {
                    new CallAsyncServices(sessType).PreIssueAuxiliarCtas_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, additionalAccounting);

                    if (sNameIndice.Equals("Lucene"))
                    {
                        DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                        if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                            val = (MetadataEstatus)documentStatus.Status;
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }
                }

                // finalStatus gates the Issue call; with Unprocessed stored and finalStatus
                // Unprocessed, the method returns the guid without issuing.
                if (val == MetadataEstatus.Unprocessed)
                {
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Processed)
                    {
                        new CallAsyncServices(sessType).IssueAuxiliarCtas_1_3(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, password, isDemo, additionalAccounting);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                                val = (MetadataEstatus)documentStatus.Status;
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }
                }

                // Uncertainty is the only status that becomes an error here; Processed returns
                // early and every other status returns at the end.
                if (val != MetadataEstatus.Issued || finalStatus != MetadataEstatus.Processed)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }

            }

            catch (Exception e)
            {
                // The rethrown ExceptionDSL keeps the code of an incoming ExceptionDSL and uses
                // 12499 for any other exception.
                DSLErrorHandler.HandleError(e, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(e.Message,
                                         e is ExceptionDSL ? ((ExceptionDSL)e).CodeError : "12499");
            }
            finally
            {
                // Released with the same key used at the semaphore check, whichever way the try
                // block ended.
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }


            return sResult;
        }

        /// <summary>
        /// Forwards to a new StampService through its IStampService interface on every call;
        /// GetCurrenPactDateTime, GetTimbre, GetOriginalString and ValidateCertificatePassword
        /// below use the same pattern.
        /// </summary>
        public ValidationDocument[] SetDocument_XML_SetMetadataChargingProcess(string guidSession, UploadDocument document, MetadataChargingProcess metaData)
        {
            return ((IStampService)new StampService()).SetDocument_XML_SetMetadataChargingProcess(guidSession, document, metaData);
        }

        public System.DateTime GetCurrenPactDateTime(string guidSession)
        {
            return ((IStampService)new StampService()).GetCurrenPactDateTime(guidSession);
        }

        /// <summary>
        /// The returned time comes only from a TimeDifference built with "URLRetenciones"; any
        /// error while fetching the session is swallowed and does not change the result.
        /// </summary>
        public System.DateTime GetCurrenPactDateTimeRetenciones(string guidSession)
        {
            Session oSession = new Session();
            oSession.guid = guidSession;
            try
            {
                SessionServicesClient sessionService = new SessionServicesClient();
                oSession = sessionService.GetSession(oSession);
            }
            catch { }
            return new TimeDifference("URLRetenciones").GetCurrenPactDateTime();
        }

        public TimbreFiscalDigital GetTimbre(string guidSession, string guidDocument)
        {
            return ((IStampService)new StampService()).GetTimbre(guidSession, guidDocument);
        }

        /// <summary>
        /// Static forwarder; no session or feature check runs before it.
        /// </summary>
        public void RelateSessionWorker()
        {
            Implement.ProcessDocumentsWorkerMonitor.RelateSessionWorker();
        }

        public string GetOriginalString(string guidSession, string guidDocument, MetadataType documentType)
        {
            return ((IStampService)new StampService()).GetOriginalString(guidSession, guidDocument, documentType);
        }

        /// <summary>
        /// Maps to the interface's ValidateCertificatePasswordBase rather than a member of the same
        /// name.
        /// </summary>
        public bool ValidateCertificatePassword(string guidSession, string guidCertificate, string password, string rfc)
        {
            return ((IStampService)new StampService()).ValidateCertificatePasswordBase(guidSession, guidCertificate, password, rfc);
        }

        /// <summary>
        /// Loads the caller's ObSession from the stored session value named "ObSession", then
        /// authorizes the session for the feature guid read from the FeatureAttribute of
        /// currentMethod. Any failure, including one from Authorize or from parsing the feature
        /// guid, is rethrown as ExceptionDSL code 12401 with the mapped message and the original
        /// text appended. Each caller here passes its own method, and each of those carries a
        /// Feature attribute.
        /// </summary>
        private ObSession SessionLoad(string guidSession, MethodBase currentMethod)
        {
            //Obteniendo la session 
            ObSession oSession = new ObSession();
            try
            {
                // Uses the instance field rather than a new client; the stored value is turned
                // into an ObSession by SessionHandler before authorization is tried.
                oSession = new SessionHandler().GetSession(_sessionService.GetValueObSession(new Session() { guid = guidSession }, "ObSession"));
                string guidAtributte = SaciEntities.Security.GuidFeatureAttribute.Get(currentMethod.GetCustomAttributes(typeof(FeatureAttribute), true));

                SecurityServicesClient sec = new SecurityServicesClient();
                // Authorization runs after the ObSession is read; if it throws, the loaded session
                // is not returned and the 12401 error is raised instead.
                sec.Authorize(guidSession, new Guid(guidAtributte));
            }
            catch (Exception e)
            {
                throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12401").SaciMessage + " : " + e.Message, "12401", new Exception(("12401 : " + e.Message)));
            }

            return oSession;
        }


        /// <summary>
        /// Stamps a PolizasSACI_1_3 report. Unlike the auxiliary methods, it converts the report
        /// and resolves the certificate before loading the session, reads the storage name after
        /// choosing the guid, and takes no per-document semaphore, so it has no finally block. When
        /// an existing Lucene document still has no status after the metadata fallback, Unprocessed
        /// is saved to storage while the local val stays Unknown, so PreIssueAccounting_1_3 still
        /// runs.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingAccounting_1_3(string guidSession, string guidCertificate,
                                                      string password, string guidDocument,
                                                      PolizasSACI_1_3 comprobanteSACI, bool isDemo,
                                                      AdditionalAccounting additionalAccounting,
                                                      MetadataEstatus finalStatus)
        {

            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            string sResult = string.Empty;
            bool created = false;

            string xmlns10 = "www.sat.gob.mx/esquemas/ContabilidadE/1_1/PolizasPeriodo";
            string xmlns11 = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo";

            try
            {
                // A conversion failure happens before any session check, so it reaches the catch
                // below as 12499, or with its own code if it is already an ExceptionDSL, rather
                // than as the 12401 session error.
                comprobanteSACI = comprobanteSACI.TransformXmlDoc<PolizasSACI_1_3>(xmlns10, xmlns11);

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);//4

                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                }

                // Declared inside the try, unlike in the other stamping methods, because no
                // finally block needs it.
                string sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Documents.DocumentAccounting_1_3 document = new DigitalStorage.Documents.DocumentAccounting_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            //no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();

                    // Hash over the serialized converted report; the GuidDocument term of the last
                    // matching row wins.
                    string hashCode = Util.GetHashCodeFromString(Serializer.SerializeObject(comprobanteSACI));
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                }

                sResult = guidDocumentSpecified.ToString();

                // Unknown stays the value when the Lucene status is not a defined enum member.
                MetadataEstatus val = MetadataEstatus.Unknown;
                
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                }

                // Only existing documents reach this block. The save below changes storage, not
                // val, so the PreIssue block further down still sees Unknown and runs.
                if (!created && val == MetadataEstatus.Unknown)
                {
                    if (sNameIndice.Equals("Lucene"))
                    {
                        DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentAccounting_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                        if (md != null)
                            val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                    }

                    if (val == MetadataEstatus.Unknown && sNameIndice.Equals("Lucene"))
                        new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                }

                // Token errors propagate; other session lookup errors keep Conciliator.
                Type sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;

                    SessionServicesClient sessionService = new SessionServicesClient();
                    sess = sessionService.GetSession(sess);

                    sessType = sess.aplication.type;

                    // lanza excepción si el token no es válido.
                    SaciTokenManagment.Instance.ValidarToken(sessType, sessionService.GetValue(sess, "SEC_LIC_TOKEN"));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Token"))
                        throw ex;
                }
                

                // PreIssueAccounting_1_3, then the status is read again through the storage
                // branch.
                if (val == MetadataEstatus.Unknown)
                {
                    new CallAsyncServices(sessType).PreIssueAccounting_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, additionalAccounting);

                    if (sNameIndice.Equals("Lucene"))
                    {
                        DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                        if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                            val = (MetadataEstatus)documentStatus.Status;
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }
                }

                // Issue only from Unprocessed and only for finalStatus Issued or Processed.
                if (val == MetadataEstatus.Unprocessed)
                {
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Processed)
                    {
                        new CallAsyncServices(sessType).IssueAccounting_1_3(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, password, isDemo, additionalAccounting);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                                val = (MetadataEstatus)documentStatus.Status;
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }
                }

                // Processed returns the guid, Uncertainty throws 12035, and every other status
                // returns the guid at the end.
                if (val != MetadataEstatus.Issued || finalStatus != MetadataEstatus.Processed)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }
            }

            catch (Exception e)
            {
                // With no finally block, no semaphore is released here; only the lock check above
                // was taken.
                DSLErrorHandler.HandleError(e, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(e.Message,
                                         e is ExceptionDSL ? ((ExceptionDSL)e).CodeError : "12499");
            }

            return sResult;
        }

        /// <summary>
        /// Stamps a BalanzaSACI_1_3 report. It keeps the semaphore and finally block of the
        /// auxiliary methods, but converts the report before loading the session, asks for the
        /// storage name again when it is blank, and, for an existing document still at Unknown,
        /// re-reads the status and then saves Unprocessed on either storage kind.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingBriefAccounting_1_3(string guidSession, string guidCertificate,
                                                         string password, string guidDocument,
                                                         BalanzaSACI_1_3 comprobanteSACI, bool isDemo,
                                                         AdditionalAccounting additionalAccounting,
                                                         MetadataEstatus finalStatus)
        {


            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            string sResult = string.Empty;
            bool created = false;

            string xmlns10 = "www.sat.gob.mx/esquemas/ContabilidadE/1_1/BalanzaComprobacion";
            string xmlns11 = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion";
            string sNameIndice = string.Empty;
            string cuentaPrametroLD = string.Empty;

			try
			{
                comprobanteSACI = comprobanteSACI.TransformXmlDoc<BalanzaSACI_1_3>(xmlns10, xmlns11);

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);//4

                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                // A blank name triggers a second request; if that is also empty, Equals against
                // "Lucene" is false and every branch takes the non-Lucene path.
                if (String.IsNullOrWhiteSpace(sNameIndice))
                {
                    DigitalStorage.DigitalStorage DS = new DigitalStorage.DigitalStorage();
                    sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);
                }

                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                }

                // Lucene duplicate check through DocumentBriefAccounting_1_3; a new non-duplicate
                // document gets Unknown saved at once.
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Documents.DocumentBriefAccounting_1_3 document = new DigitalStorage.Documents.DocumentBriefAccounting_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();

                    // Hash over the serialized converted report; the last matching row's
                    // GuidDocument sets the duplicate.
                    string hashCode = Util.GetHashCodeFromString(Serializer.SerializeObject(comprobanteSACI));
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                }

                sResult = guidDocumentSpecified.ToString();

                // The company guid is stored only after the semaphore check succeeds, so the
                // finally block sees an empty value if the check fails.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;

                MetadataEstatus val = MetadataEstatus.Unknown;
                
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {    
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                }

                // For existing documents without a status, Lucene tries the metadata of a
                // DocumentBriefAccounting object and other storage reads the status a second time.
                if (!created && val == MetadataEstatus.Unknown)
                {
                    if (sNameIndice.Equals("Lucene"))
                    {
                        DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentBriefAccounting(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                        if (md != null)
                            val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }

                    // If still Unknown, Unprocessed is saved, through SetMetadataApp with the enum
                    // name as text on non-Lucene storage. val itself stays Unknown, so
                    // PreIssueBriefAccounting_1_3 below still runs.
                    if (val == MetadataEstatus.Unknown)
                    {
                        if (sNameIndice.Equals("Lucene"))
                        {
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            DS.SetMetadataApp(guidSession, guidDocumentSpecified.ToString(), MetadataAppType.Status, MetadataEstatus.Unprocessed.ToString());
                        }
                    }
                }

                // Token failures propagate; other session errors leave Conciliator.
                Type sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;

                    SessionServicesClient sessionService = new SessionServicesClient();
                    sess = sessionService.GetSession(sess);

                    sessType = sess.aplication.type;

                    // lanza excepción si el token no es válido.
                    SaciTokenManagment.Instance.ValidarToken(sessType, sessionService.GetValue(sess, "SEC_LIC_TOKEN"));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Token"))
                        throw ex;
                }

                // Pre-issue and re-read of the status.
                if (val == MetadataEstatus.Unknown)
                {
                    new CallAsyncServices(sessType).PreIssueBriefAccounting_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, additionalAccounting);

                    if (sNameIndice.Equals("Lucene"))
                    {
                        DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                        if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                            val = (MetadataEstatus)documentStatus.Status;
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }
                }

                // Issue from Unprocessed for finalStatus Issued or Processed, followed by another
                // status read.
                if (val == MetadataEstatus.Unprocessed)
                {
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Processed)
                    {
                        new CallAsyncServices(sessType).IssueBriefAccounting_1_3(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, password, isDemo, additionalAccounting);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                                val = (MetadataEstatus)documentStatus.Status;
                        }
                        else
                        { 
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }
                }

                // Uncertainty becomes error 12035; Processed and every other status return the
                // guid.
                if (val != MetadataEstatus.Issued || finalStatus != MetadataEstatus.Processed)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }
            }

            catch (Exception e)
            {
                DSLErrorHandler.HandleError(e, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(e.Message,
										e is ExceptionDSL ? ((ExceptionDSL)e).CodeError : "12499");
            }
            finally
            {
                // Released with the same values used at the semaphore check.
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }

            return sResult;
        }

        /// <summary>
        /// Stamps a CatalogoSACI_1_3 report with the semaphore-guarded walk. It differs in two
        /// places: on non-Lucene storage a new non-duplicate document is marked Unprocessed through
        /// SetMetadataApp right away, and when Lucene metadata is missing it falls back to the
        /// DigitalStorage status.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingAccountingCatalog_1_3(string guidSession, string guidCertificate,
                                                           string password, string guidDocument,
                                                           CatalogoSACI_1_3 comprobanteSACI, bool isDemo,
                                                           AdditionalAccounting additionalAccounting,
                                                           MetadataEstatus finalStatus)
        {

            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            string sResult = string.Empty;
            bool created = false;

            string xmlns10 = "www.sat.gob.mx/esquemas/ContabilidadE/1_1/CatalogoCuentas";
            string xmlns11 = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas";
            string sNameIndice = string.Empty;
            string cuentaPrametroLD = string.Empty;

            try
            {
                comprobanteSACI = comprobanteSACI.TransformXmlDoc<CatalogoSACI_1_3>(xmlns10, xmlns11);

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                // Lock first, then storage name, both before the document guid is chosen.
                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);
                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                }


                if (sNameIndice.Equals("Lucene"))
                {
                    // Lucene duplicate check through DocumentAccountingCatalog_1_3; new
                    // non-duplicates get Unknown saved immediately.
                    DigitalStorage.Documents.DocumentAccountingCatalog_1_3 document = new DigitalStorage.Documents.DocumentAccountingCatalog_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();


                    string hashCode = Util.GetHashCodeFromString(Serializer.SerializeObject(comprobanteSACI));
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        // Only on non-Lucene storage is a new, non-duplicate catalog marked
                        // Unprocessed at once; the Lucene branch records Unknown instead.
                        if (created)
                        {
                            DS.SetMetadataApp(guidSession, guidDocumentSpecified.ToString(), MetadataAppType.Status, MetadataEstatus.Unprocessed.ToString());
                        }
                    }
                }


                sResult = guidDocumentSpecified.ToString();

                // Semaphore for the final guid; the company guid used by the finally block is set
                // only after this check passes.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;

                MetadataEstatus val = MetadataEstatus.Unknown;
                
                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {    
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                }

                // For existing documents: Lucene metadata first, then the DigitalStorage status if
                // there is no metadata, then Unprocessed is saved when neither gave a status. That
                // save does not update val, so PreIssue below still runs.
                if (!created && val == MetadataEstatus.Unknown)
                {
                    if (sNameIndice.Equals("Lucene"))
                    {
                        DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentAccountingCatalog_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                        if (md != null)
                            val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }

                    if (val == MetadataEstatus.Unknown)
                    {
                        if (sNameIndice.Equals("Lucene"))
                        {
                            new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            DS.SetMetadataApp(guidSession, guidDocumentSpecified.ToString(), MetadataAppType.Status, MetadataEstatus.Unprocessed.ToString());
                        }
                    }
                }

                // Token failures propagate; other session lookup errors keep Conciliator.
                Type sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;

                    SessionServicesClient sessionService = new SessionServicesClient();
                    sess = sessionService.GetSession(sess);

                    sessType = sess.aplication.type;

                    // lanza excepción si el token no es válido.
                    SaciTokenManagment.Instance.ValidarToken(sessType, sessionService.GetValue(sess, "SEC_LIC_TOKEN"));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Token"))
                        throw ex;
                }

                // PreIssueAccountingCatalog_1_3, then the status is re-read through the storage
                // branch.
                if (val == MetadataEstatus.Unknown)
                {
                    new CallAsyncServices(sessType).PreIssueAccountingCatalog_1_3(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, additionalAccounting);

                    if (sNameIndice.Equals("Lucene"))
                    {
                        DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                        if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                            val = (MetadataEstatus)documentStatus.Status;
                    }
                    else
                    {
                        DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                        val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                    }
                }

                // Issue only from Unprocessed and only for finalStatus Issued or Processed.
                if (val == MetadataEstatus.Unprocessed)
                {
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Processed)
                    {
                        new CallAsyncServices(sessType).IssueAccountingCatalog_1_3(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, comprobanteSACI, session.ControlTagSaci, password, isDemo, additionalAccounting);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                                val = (MetadataEstatus)documentStatus.Status;
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(guidSession, guidDocumentSpecified.ToString());
                        }
                    }
                }

                // Uncertainty throws 12035; every other status returns the guid.
                if (val != MetadataEstatus.Issued || finalStatus != MetadataEstatus.Processed)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }
            }

            catch (Exception e)
            {
                DSLErrorHandler.HandleError(e, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(e.Message,
                                         e is ExceptionDSL ? ((ExceptionDSL)e).CodeError : "12499");
            }
            finally
            {
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }

            return sResult;
        }

        /// <summary>
        /// Copies the incoming stream into StrTmp/&lt;new guid&gt;.txt under the process's current
        /// directory and returns that guid. StampingDoctoDigital_1_0 and StampingDoctoDigital take
        /// the guid as their file argument and read and delete the file, so each file is consumed
        /// by the first stamping call that names it.
        /// </summary>
        public string SendDoctoDigitalStream(System.IO.Stream stream)
        {
            FileStream writeStream = null;
            Guid idFile = Guid.NewGuid();
            try
            {
                // Creates StrTmp on first use; CreateDirectory does not fail if the folder
                // appeared in the meantime.
                if (!Directory.Exists(Path.Combine(Environment.CurrentDirectory, "StrTmp")))
                    Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "StrTmp"));

                string nameFile = idFile.ToString() + ".txt";
                // FileMode.Create would truncate an existing file, but the name is a fresh guid,
                // so each call writes its own file.
                writeStream = File.Open(Path.Combine(Environment.CurrentDirectory, "StrTmp", nameFile), FileMode.Create, FileAccess.Write);
                byte[] buffer = new byte[4096];
                int readed;
                // Reads in 4096-byte chunks until Read returns 0, writing only the bytes actually
                // read and printing one dot per chunk to the console.
                while ((readed = stream.Read(buffer, 0, 4096)) > 0)
                {
                    System.Console.Write(".");
                    writeStream.Write(buffer, 0, readed);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Both streams are closed whether or not the copy succeeded, including the
                // caller's input stream.
                if (writeStream != null)
                    writeStream.Close();

                if (stream != null)
                    stream.Close();
            }

            return idFile.ToString();
        }

        /// <summary>
        /// Stamps a DoctoDigital_1_0 read from a temp file written by SendDoctoDigitalStream. It
        /// uses DocumentStatusDS and the Lucene-style document object whatever the storage name,
        /// skips the token check, and calls Issue whenever the status is Unprocessed, regardless of
        /// finalStatus. The final check ignores finalStatus as well: only Uncertainty raises an
        /// error and every other status returns the guid.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingDoctoDigital_1_0(string guidSession, string guidCertificate,
                                                 string password, string guidDocument,
                                                 String guidFileStream,
                                                 bool isDemo,
                                                 AdditionalAccounting additionalAccounting, MetadataType documentType,
                                                 MetadataEstatus finalStatus)
        {

            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = new Guid();
            string sResult = string.Empty;
            bool created = false;
            string sNameIndice = string.Empty;
            string cuentaPrametroLD = string.Empty;
            try
            {

                // Path.GetFileName keeps only the last segment of guidFileStream plus ".txt", so
                // the lookup stays inside StrTmp.
                string nameFile = Path.GetFileName(guidFileStream + ".txt");
                string rutaFile = Path.Combine(Environment.CurrentDirectory, "StrTmp", nameFile);

                // The file is read into memory, closed and deleted before deserialization, so a
                // parse failure still leaves it deleted. A missing file throws
                // FileNotFoundException into the catch as 12499.
                FileStream fs = File.Open(rutaFile, FileMode.Open);
                System.IO.MemoryStream memoria = new System.IO.MemoryStream();
                fs.CopyTo(memoria);
                fs.Close();
                File.Delete(rutaFile);

                new System.Xml.Serialization.XmlSerializer(typeof(DoctoDigital_1_0));
                // The bytes are decoded as UTF-8 text and deserialized into the DoctoDigital_1_0
                // request used for duplicate detection and Issue.
                DoctoDigital_1_0 solicitud = Serializer.DeserializeObject<DoctoDigital_1_0>(
                    Serializer.UTF8ByteArrayToString(memoria.ToArray()));

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(guidCertificate);

                ObSession session = this.SessionLoad(guidSession, MethodBase.GetCurrentMethod());

                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);

                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                // Both branches set created, so a document with no duplicate always gets
                // Unprocessed saved at once.
                if (String.IsNullOrEmpty(guidDocument))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    guidDocumentSpecified = new Guid(guidDocument);
                    created = true;
                }

                DigitalStorage.Documents.DocumentDoctoDigital_1_0 document = new DigitalStorage.Documents.DocumentDoctoDigital_1_0(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, solicitud, session.ControlTagSaci.timeZone);
                document.SetDocumentBody();

                guidDuplicityDocument = document.IsDuplicated();
                if (guidDuplicityDocument != Guid.Empty)
                {
                    if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                    {
                        guidDocumentSpecified = guidDuplicityDocument;
                    }
                }
                else
                {
                    if (created)
                    {
                        // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                        new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                    }
                }

                sResult = guidDocumentSpecified.ToString();
                

                // The company guid for the finally block is stored only after this check succeeds.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;

                MetadataEstatus val = MetadataEstatus.Unknown;

                DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                    val = (MetadataEstatus)documentStatus.Status;

                // When the stored status is Unknown, metadata is tried, and Unprocessed is saved
                // if that also fails. val stays Unknown after that save, so the Issue block below
                // is skipped and the guid is returned.
                if (val == MetadataEstatus.Unknown)
                {

                    DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentDoctoDigital_1_0(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                    if (md != null)
                        val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));

                    if (val == MetadataEstatus.Unknown)
                        new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                }


                // Errors of any kind during the session lookup are swallowed here and leave
                // Conciliator.
                Type sessType = Type.Conciliator;
                try
                {
                    Session sess = new Session();
                    sess.guid = guidSession;
                    sess = new SessionServicesClient().GetSession(sess);

                    sessType = sess.aplication.type;
                }
                catch { }

                // Issue, then a status read from DocumentStatusDS.
                if (val == MetadataEstatus.Unprocessed)
                {
                    new CallAsyncServices(sessType).IssueDoctoDigital_1_0(session.ControlTagSaci.GuidDSL, gGuidCertificate, guidDocumentSpecified, solicitud, session.ControlTagSaci, password, isDemo, additionalAccounting);


                    documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }

                // Issued skips the block and returns at the end; Processed returns early;
                // Uncertainty throws 12035.
                if (val != MetadataEstatus.Issued)
                {
                    if (val == MetadataEstatus.Processed)
                        return sResult;
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }
            }
            catch (Exception ex)
            {
                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }
            finally
            {
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }
            return sResult;
        }

        /// <summary>
        /// Queries each parameter set in order and returns the results in the same order.
        /// GetDoctoDigitalStatus turns most failures into a result with ProcessStatus 4, so an
        /// exception here comes from its session lookup, which sits outside its try, or from a null
        /// list.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public List<DoctoDigitalStatusResult> GetDoctoDigitalStatusList(string sessionGuid, string rfc, List<DoctoDigitalStatusParameters> parametersList)
        {
            try
            {
                List<DoctoDigitalStatusResult> result = new List<DoctoDigitalStatusResult>();

                foreach (DoctoDigitalStatusParameters d in parametersList)
                {
                    result.Add(GetDoctoDigitalStatus(sessionGuid, rfc, d));
                }

                return result;
            }
            catch (Exception ex)
            {
                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }
        }

        /// <summary>
        /// Deletes TblQueue rows by application document guid and reports, for each guid, whether
        /// the follow-up query came back with columns.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public List<DoctoDigitalStatusRemove> RemoveDocQueue(string sessionGuid, string[] guidsDoctos)
        {

            List<DoctoDigitalStatusRemove> doctosDocStatus = new List<DoctoDigitalStatusRemove>();
            TblQueue tblQueue = new TblQueue();

            try
            {
                Session Sess;
                string SessType = "";
                // Reads the application type that picks the BDSession target; a failure leaves an
                // empty string, and Management is mapped to Conciliator.
                try
                {
                    Sess = new Session();
                    Sess.guid = sessionGuid;
                    Sess = new SessionServicesClient().GetSession(Sess);
                    SessType = Sess.aplication.type.ToString();
                }
                catch { }

                // Called for its authorization; a failure throws 12401 into the catch below.
                this.SessionLoad(sessionGuid, MethodBase.GetCurrentMethod());
                BDSession BD = new BDSession(tblQueue, SessType == Type.Management.ToString() ? Type.Conciliator.ToString() : SessType.ToString());



                // The same tblQueue instance is the filter for every guid, with IdDocAPP
                // overwritten each pass. Status is 0 when ConsultaDT returns a table with any
                // columns and 1 when it has none; for guids A and B the list holds one entry each,
                // in input order.
                foreach (string guidDoc in guidsDoctos)
                {
                    tblQueue.IdDocAPP.Valor = guidDoc;
                    BD.EliminaRegistro(tblQueue);
                    System.Data.DataTable dt = BD.ConsultaDT(tblQueue, tblQueue);
                    DoctoDigitalStatusRemove d = new DoctoDigitalStatusRemove();
                    d.DocumentGuid = guidDoc;
                    d.Status = dt.Columns.Count > 0 ? 0 : 1;
                    doctosDocStatus.Add(d);
                }

            }
            catch (Exception ex)
            {
                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }

            return doctosDocStatus;
        }
        
        /// <summary>
        /// Builds a status report for one document from its TblQueue row, if any, and from fields
        /// read from digital storage, and may change the queue along the way. It resets a row at
        /// ProcessStatus 5 to 0, refreshes licence fields when the serial differs, and inserts a
        /// row when storage reports status 2 and no row exists. Exceptions inside the try do not
        /// propagate: they become ProcessStatus 4 with the message split into code and description.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public DoctoDigitalStatusResult GetDoctoDigitalStatus(string sessionGuid, string rfc, DoctoDigitalStatusParameters parameters)
        {
            string guidOperacion = parameters.DocumentGuid;

            DoctoDigitalStatusResult result = null;
            string documentMD5Hash = "";
            // Becomes 1 once a queue row is found; it decides whether a queue row is inserted and
            // whether the not-found error is reported. existeDocStatusCol never changes, so an
            // inserted row always gets BandProceso 0.
            int existeDoctoDocStatus=0;
            int existeDocStatusCol = 0;
            int estadoDocPSRDD = 0;

            string RFC = "";
            TblQueue tblQueue = new TblQueue();
            List<TblBase> ladatosConsulta = null;
            int ltipoDocumento = 15;
            string lSerialATN = "";
            int TipoAplication = 0;
            string lCodError = "00000";
            // Default error text reported when neither the queue nor storage knows the document.
            string lDescError = "No se encontró el documento solicitado";
            string lCat = "";
            string lTipoError = "";
            string[] errorCodeLd = null;

            SaciReferences.SessionsServices.SessionServicesClient _sessionService = new SaciReferences.SessionsServices.SessionServicesClient();
            Session session = new Session();
            session.guid = sessionGuid;
            SaciReferences.SessionsServices.SessionServicesClient sessionService = new SaciReferences.SessionsServices.SessionServicesClient();
            // This lookup is outside the try, so a session-service failure reaches the caller
            // instead of becoming ProcessStatus 4.
            session = sessionService.GetSession(session);

            try
            {
                // Defaults are ProcessStatus 0, DocumentStatus 0, AcknowledgmentStatus 3 and empty
                // strings; each later step overwrites only the fields it learns.
                result = new DoctoDigitalStatusResult();

                result.DocumentGuid = guidOperacion;
                result.ProcessStatus = Convert.ToInt32("0");
                result.DocumentStatus = Convert.ToInt32("0");
                result.AcknowledgmentStatus = 3;  // Seguir consultando hasta que no tenga estado 3
                result.OperationNum = "";
                result.PdfAcknowledgmentGuid = "";
                result.XmlAcknowledgmentGuid = "";
                result.ErrorCode = "";
                result.ErrorDescription = "";
                result.ErrorType = "";

                ObSession oSession = SessionLoad(sessionGuid, MethodBase.GetCurrentMethod());

                string SessType = "";
                try
                {
                    Session Sess = new Session();
                    Sess.guid = sessionGuid;
                    Sess = sessionService.GetSession(Sess);
                    SessType = Sess.aplication.type.ToString();
                }
                catch { }
                // Management sessions use the Conciliator target; a failed lookup leaves SessType
                // empty, and that empty string is passed on.
                BDSession BD = new BDSession(
                                    tblQueue,
                                    (SessType == Type.Management.ToString() ? Type.Conciliator.ToString() : SessType.ToString()));

                TblQueue tVQ = new TblQueue();
                tVQ.IdDocAPP.Valor = guidOperacion;
                // Filters on IdDocAPP; only the first returned row is read.
                ladatosConsulta = BD.ConsultaList(new TblQueue(), tVQ);
                if (ladatosConsulta.Count > 0)
                {
                    // Convert.ToInt32 on the stored Estado and StatusAck text throws
                    // FormatException for non-numeric values, which lands in the catch as
                    // ProcessStatus 4.
                    result.ProcessStatus = Convert.ToInt32(((TblQueue)ladatosConsulta[0]).Estado.Valor);
                    result.AcknowledgmentStatus = Convert.ToInt32(((TblQueue)ladatosConsulta[0]).StatusAck.Valor);
                    result.OperationNum = ((TblQueue)ladatosConsulta[0]).NoOperacion.Valor;
                    result.ErrorCode = ((TblQueue)ladatosConsulta[0]).CodError.Valor;
                    result.ErrorDescription = ((TblQueue)ladatosConsulta[0]).DescError.Valor;

                    existeDoctoDocStatus = 1;

                    // regresa el doc a que no se está procesando
                    if (result.ProcessStatus == Convert.ToInt32("5"))
                    {
                        // Both the returned status and the stored row go back to 0, with
                        // BandProceso cleared as well; the update matches rows by IdDocAPP.
                        result.ProcessStatus = Convert.ToInt32("0");

                        TblQueue tblQueueCampos = new TblQueue();
                        tblQueueCampos.BandProceso.Valor = "0";
                        tblQueueCampos.Estado.Valor = "0";
                        TblQueue tblQueueExpresion = new TblQueue();
                        tblQueueExpresion.IdDocAPP.Valor = guidOperacion;
                        BD.ActualizaRegistro(tblQueueCampos, tblQueueExpresion);
                    }

                    // When the session's licence serial differs from the row's NumSerie, the row
                    // takes the session's serial, activation code, site code and "Verificador"
                    // value.
                    if (oSession.ControlTagSaci.licenciamiento.Serial != ((TblQueue)ladatosConsulta[0]).NumSerie.Valor)
                    {
                        TblQueue tblQueueCampos = new TblQueue();
                        TblQueue tblQueueExpresion = new TblQueue();
                        tblQueueExpresion.IdDocAPP.Valor = guidOperacion;
                        tblQueueCampos.NumSerie.Valor = oSession.ControlTagSaci.licenciamiento.Serial;
                        tblQueueCampos.ActCodigo.Valor = oSession.ControlTagSaci.licenciamiento.CodigoActivacion;
                        tblQueueCampos.SitCodigo.Valor = oSession.ControlTagSaci.licenciamiento.CodigoSitio;
                        tblQueueCampos.VerCodigo.Valor = _sessionService.GetValue(session, "Verificador");
                        BD.ActualizaRegistro(tblQueueCampos, tblQueueExpresion);
                    }
                }

                SaciReferences.DigitalStorageServices.DigitalStorageClient DS = new SaciReferences.DigitalStorageServices.DigitalStorageClient();
                string[] guids = new string[] { guidOperacion };
                string[] fields = new string[] { "GuidAcusePDF", "GuidAcuseXML", "hash", "appStatus", "type", "rfc", "noOperacion" };
                // Asks storage for seven named fields of the one guid. The code then reads the
                // first row: column 0 must equal "1", columns 1 and 2 fill the acknowledgment
                // guids, and column 4 is parsed as a status name.
                string[][] docOperation = DS.GetDocumentFieldValues(sessionGuid, "guid", guids, fields);

                if (docOperation.Length == 1 && docOperation[0][0] == "1")
                {
                    result.PdfAcknowledgmentGuid = docOperation[0][1];
                    result.XmlAcknowledgmentGuid = docOperation[0][2];
                    result.OperationNum = docOperation[0][7];

                    // The hash of the stored XML is used only if a new queue row is inserted
                    // below.
                    documentMD5Hash = Implement.PSRDDInterface.GetHash(DS.GetXMLDocument(sessionGuid, parameters.DocumentGuid));
                    string tipoDocumento = docOperation[0][4];
                    RFC = rfc;
                    // Enum.Parse ignores case but throws ArgumentException when the text names no
                    // member of the storage service's status enum, ending in the catch as
                    // ProcessStatus 4; the parsed integer becomes DocumentStatus.
                    estadoDocPSRDD = (int)Enum.Parse(typeof(SaciReferences.DigitalStorageServices.GetDocumentStatusResponseGetDocumentStatusResult), tipoDocumento, true);
                    result.DocumentStatus = estadoDocPSRDD;

                    // Both checks compare the integer parsed from storage with the integer value
                    // of a MetadataEstatus member, and both set ProcessStatus 101.
                    if (result.DocumentStatus == Convert.ToInt32(MetadataEstatus.Completed))
                    {
                        result.AcknowledgmentStatus = 5;  // El valor 5 indica que no hay acuse de recibo y no espera a que llegue alguno
                        result.ProcessStatus = Convert.ToInt32("101");
                    }

                    if (result.DocumentStatus == Convert.ToInt32(MetadataEstatus.Stamped))
                    {
                        result.AcknowledgmentStatus = 4;  // El valor 4 indica que solo espera el pdf
                        result.ProcessStatus = Convert.ToInt32("101");
                    }

                    // A document that storage reports at status 2 and that has no queue row is
                    // queued here: a new TblQueue row with Estado 0, the licence fields, the XML
                    // hash, the caller's RFC and file name, and the current AcknowledgmentStatus.
                    // The result then reports ProcessStatus 0 and no operation number.
                    if (estadoDocPSRDD == 2 && existeDoctoDocStatus == 0)
                    {
                        lSerialATN    = oSession.ControlTagSaci.licenciamiento.Serial;
                        TipoAplication = (int)session.aplication.type;
                        lCat          = _sessionService.GetValue(session, "Verificador");
                        ltipoDocumento = (int)Enum.Parse(typeof(MetadataType), "DPIVA", true);
                        tipoDocumento = "1";

                        TblQueue tblQueueCampos = new TblQueue();
                        tblQueueCampos.IdEmpresa.Valor = oSession.ControlTagSaci.GuidDSL;
                        tblQueueCampos.IdDocAPP.Valor = guidOperacion;
                        tblQueueCampos.IdDocPSRDD.Valor = guidOperacion;
                        tblQueueCampos.Estado.Valor = "0";
                        tblQueueCampos.APPComentario.Valor = ""; // No recibimos estos valores desde aquí
                        tblQueueCampos.LlaveAPP.Valor = ""; // No recibimos estos valores desde aquí
                        // Local time in a sortable pattern; the plain T is not a format specifier
                        // and is copied literally.
                        tblQueueCampos.FechaPeticion.Valor = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                        tblQueueCampos.BandProceso.Valor = existeDocStatusCol.ToString();
                        tblQueueCampos.HashDocto.Valor = documentMD5Hash;
                        tblQueueCampos.TipoDoctoPSRDD.Valor = tipoDocumento; // atributo tipoDocumento 
                        tblQueueCampos.RFC.Valor = RFC;
                        tblQueueCampos.CodError.Valor = "";
                        tblQueueCampos.DescError.Valor = "";
                        tblQueueCampos.TipoError.Valor = "";
                        tblQueueCampos.TipoDoctoADD.Valor = ltipoDocumento.ToString();
                        tblQueueCampos.TipoAplication.Valor = TipoAplication.ToString();
                        tblQueueCampos.VerCodigo.Valor = lCat;
                        tblQueueCampos.ActCodigo.Valor = oSession.ControlTagSaci.licenciamiento.CodigoActivacion;
                        tblQueueCampos.NumSerie.Valor = lSerialATN;
                        tblQueueCampos.SitCodigo.Valor = oSession.ControlTagSaci.licenciamiento.CodigoSitio;
                        tblQueueCampos.StatusAck.Valor = result.AcknowledgmentStatus.ToString();
                        // Only a pair of exactly two strings whose first item matches
                        // ExtraParams.Priority case-insensitively sets the priority; a later
                        // matching pair overwrites an earlier one, and other entries are ignored.
                        if (parameters.ExtraData != null)
                        {
                            foreach (string[] d in parameters.ExtraData)
                            {
                                if (d != null && d.Length == 2 && d[0].ToLower().Equals(ExtraParams.Priority.ToString().ToLower()))
                                {
                                    tblQueueCampos.Prioridad.Valor = d[1];
                                }
                            }
                        }
                        tblQueueCampos.FileName.Valor = parameters.FileName;
                        BD.InsertaRegistro(tblQueueCampos);

                        result.ProcessStatus = Convert.ToInt32("0");
                        result.OperationNum = "";
                    }
                }
                else
                {
                    // Neither source knew the document, so the result reports ProcessStatus 5 with
                    // the default code and not-found description.
                    if (existeDoctoDocStatus == 0)
                    {
                        result.ProcessStatus = Convert.ToInt32("5");
                        result.ErrorCode = lCodError;
                        result.ErrorDescription = lDescError;
                        result.ErrorType = lTipoError;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is split on '-': one piece becomes the description, two become code
                // and description, and three or more set neither. Example: "12035 - text" gives
                // code "12035" and description "text".
                result.ProcessStatus = Convert.ToInt32("4");
                errorCodeLd = ex.Message.Split('-');

                if (errorCodeLd.Length == 1)
                {
                    result.ErrorDescription = errorCodeLd[0].Trim();
                }
                else if (errorCodeLd.Length == 2)
                {
                    result.ErrorCode = errorCodeLd[0].Trim();
                    result.ErrorDescription = errorCodeLd[1].Trim();
                }

                result.ErrorType = lTipoError;
            }
            return result;
        }
        /// <summary>
        /// Adds application metadata parameters for Nomina33 and Retencion33 documents, read from
        /// the index entry whose guid term matches _guidDoc, and returns the parameter object it
        /// was given. Nothing is added when the parameters already hold any "metadata" item, when
        /// the search finds no rows, or when the type is any other.
        /// </summary>
        private DocumentParameters AddMetadataAPP(DocumentParameters baseParams, string _indexName, string _guidDoc) 
        {
            DocumentParameters myparams = baseParams;
            DigitalStorage.DigitalStorage docs = new DigitalStorage.DigitalStorage();

            if (!myparams.GetParameterItems("metadata").Any())
            {
                QueryViewerRows qv = docs.SearchDocument(_indexName, "\"guid:" + _guidDoc + "\"");

                // Only the first matching row is read.
                if (qv.rows.Count() > 0)
                {
                    List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(qv.rows[0]);
                    string datatype = myparams.GetParameterValue("document", "type");

                    if (datatype.Equals("Nomina33", StringComparison.InvariantCultureIgnoreCase))
                    {
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "metadatatype",
                            Value = "AdditionalNominas"
                        });
                        // Dates are parsed from the index terms and written with the "s" sortable
                        // pattern, yyyy-MM-ddTHH:mm:ss. Each lookup uses First, which throws
                        // InvalidOperationException when a term is missing, so every listed term
                        // must be in the row.
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "StartPeriodDate",
                            Value = String.Format("{0:s}", DateTime.Parse(m.First(l => l.Name == "StartPeriodDate").Value))
                        });
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "EndPeriodDate",
                            Value = String.Format("{0:s}", DateTime.Parse(m.First(l => l.Name == "EndPeriodDate").Value))
                        });
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "Year",
                            Value = m.First(l => l.Name == "Year").Value
                        });
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "SalaryType",
                            Value = m.First(l => l.Name == "SalaryType").Value
                        });
                        // The parameter key is TotalPayroll, while the index term read is named
                        // TotalPayRoll.
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "TotalPayroll",
                            Value = m.First(l => l.Name == "TotalPayRoll").Value
                        });
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "Period",
                            Value = m.First(l => l.Name == "Period").Value
                        });
                    }
                    else if (datatype.Equals("Retencion33", StringComparison.InvariantCultureIgnoreCase))
                    {
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "metadatatype",
                            Value = "AdditionalRetenciones"
                        });
                        // Retention documents get a single extra value besides the metadatatype
                        // marker.
                        myparams.Parameters.Add(new Parameter()
                        {
                            Type = "metadata",
                            Key = "ClaveDescripcion",
                            Value = m.First(l => l.Name == "ClaveDescripcion").Value
                        });
                    }
                }
            }
            return myparams;
        }

        /// <summary>
        /// Generic stamping entry driven by an XML parameter set. It fixes the document guid,
        /// authorizes, takes lock and semaphore, reads the status, and issues through
        /// CallAsyncServices.IssueDocument unless the document is already issued and no
        /// reprocessing is asked. It then releases the semaphore, queues the stamp step when the
        /// document ends Issued with final status Processed, and returns the serialized
        /// DocumentResult. Unlike the report methods, it does not wrap errors in the 12499 pattern.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampDocument(string xmlParams)
        {

            DocumentParameters myparams = new DocumentParameters(xmlParams);
            DocumentResult myresult = new DocumentResult(myparams.Version);

            // Soltavel is the fallback when the session cannot be read; on success the real type
            // is also stored as session/apptype for the queue worker.
            Type sessType = Type.Soltavel;
            string sessionguid = myparams.GetParameterValue(STR_SESSION, "id");

            Session Sess = null;

            string storageName = string.Empty;

            try
            {

                Sess = new Session();
                Sess.guid = sessionguid;
                Sess = new SessionServicesClient().GetSession(Sess);
                sessType = Sess.aplication.type;
                myparams.Parameters.Add(new Parameter() { Type = STR_SESSION, Key = "apptype", Value = Sess.aplication.type.ToString() });
            }
            catch { }

            Guid docId;
            // An empty document id is replaced by a new guid that is written back, so the queued
            // parameters carry it; when the id item is absent, a new guid is used but not written
            // back.
            if (myparams.GetParameterItem("document", "id") != null)
            {
                string docId2=myparams.GetParameterValue("document", "id");

                docId = (docId2==""? Guid.NewGuid(): new Guid(docId2 ));
                myparams.GetParameterItem("document", "id").Value = docId.ToString();
            }
            else
            {
                docId = Guid.NewGuid();
            }


            // Outside any try: a session or authorization failure reaches the caller as the 12401
            // ExceptionDSL from SessionLoad.
            ObSession session = this.SessionLoad(sessionguid, MethodBase.GetCurrentMethod());

            try
            {
                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);
            }
            catch (ExceptionDSL ex)
            {
                // A lock refusal is rethrown with its RalvoTorCode and "|" before the message,
                // keeping the code and the original as inner exception.
                throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert(ex.CodeError).RalvoTorCode+"|"+ex.Message, ex.CodeError, ex);
            }

            storageName = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);
            // A blank storage name is asked for once more before the index name is added.
            if (String.IsNullOrWhiteSpace(storageName))
            {
                DigitalStorage.DigitalStorage DS = new DigitalStorage.DigitalStorage();
                storageName = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);
            }

            // The company guid is stored as session/indexname; StampDocument_worker and
            // CallQueueStampDocument read the storage location from it.
            myparams.Parameters.Add(new Parameter() { Type = STR_SESSION, Key = "indexname", Value = session.ControlTagSaci.GuidDSL });

            // Defaults to Processed, but Enum.TryParse sets stfinal to the enum's default value
            // when the text does not parse.
            MetadataEstatus stfinal = MetadataEstatus.Processed;
            if (myparams.GetParameterItem("document", "finalstatus") != null)
                Enum.TryParse<MetadataEstatus>(myparams.GetParameterValue("document", "finalstatus"), out stfinal);

            try
            {
                // A semaphore refusal is logged as critical and rethrown unchanged.
                ProviderSemaphore.canProcessProviderException(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, docId.ToString(), storageName);
            }
            catch (ExceptionDSL lex)
            {
                DSLCommon.ErrorHandling.LoggerMessage<StampServiceDocStyle>.loggerCritical(
                    MethodBase.GetCurrentMethod().Name, lex.Message, this
                );
                throw lex;
            }

            // Unprocessed is the fallback when the Lucene status is not a defined enum value.
            MetadataEstatus val = MetadataEstatus.Unprocessed;
            
            try
            {
                if (storageName.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(docId, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {
                    DigitalStorage.IDigitalStorage ds = new DigitalStorage.DigitalStorage();
                    val = ds.GetDocumentStatus(sessionguid, docId.ToString());
                }

                myresult.AddResult("document", "id", docId.ToString());

                // An Issued document without reprocesa gets its status written back: on Lucene as
                // a status error with empty message and code, elsewhere as the same Issued value
                // under the document's SQL type. Convert.ToBoolean treats a null string as false
                // but throws FormatException on text other than true or false.
                if (val == MetadataEstatus.Issued && !Convert.ToBoolean(myparams.GetParameterValue("document", "reprocesa")))
                {   
                    if (storageName.Equals("Lucene"))
                    {
                        ((DigitalStorage.DocumentStatusBase)new DigitalStorage.DocumentStatusDS(docId, session.ControlTagSaci.GuidDSL)).SaveUpdateDocumentStatusError(new ExceptionDSL("", ""));
                    }
                    else
                    {
                        DocumentStatus m = new DocumentStatus();
                        m.DocumentGuid = docId;
                        m.Status = (int)val;
                        new DigitalStorage.DigitalStorage().SaveUpdateDocumentStatus(session.ControlTagSaci.GuidDSL, m, DSLCommon.Add.Type.getSQLDoctoType(myparams.GetParameterValue("document", "type")));
                    }
                }

                var type = myparams.GetParameterValue("document", "type");
                if (!storageName.Equals("Lucene"))
                {
                    // Non-Lucene storage only: payroll and retention documents get their metadata
                    // parameters from the index before issuing.
                    if (type.Equals("Nomina33", StringComparison.InvariantCultureIgnoreCase) || type.Equals("Retencion33", StringComparison.InvariantCultureIgnoreCase))
                    {
                        myparams = AddMetadataAPP(myparams, session.ControlTagSaci.GuidDSL, docId.ToString());
                    }
                }

                // IssueDocument receives myresult by reference, so it can add to or replace the
                // result returned below.
                if (val == MetadataEstatus.Unprocessed || val == MetadataEstatus.Unknown || Convert.ToBoolean(myparams.GetParameterValue("document", "reprocesa")))
                {
                    new CallAsyncServices(sessType).IssueDocument(myparams, ref myresult);
                }
            }
            finally
            {
                // Released before the final status read and the queueing below, so those run
                // outside the semaphore.
                ProviderSemaphore.setValueProcess(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, docId.ToString(), storageName);
            }

            if (storageName.Equals("Lucene"))
            {
                DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(docId, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                    val = (MetadataEstatus)documentStatus.Status;
            }
            else
            {
                DigitalStorage.IDigitalStorage ds = new DigitalStorage.DigitalStorage();
                val = ds.GetDocumentStatus(sessionguid, docId.ToString());
            }

            // Only an Issued document whose final status is Processed goes to the stamping queue;
            // the xml parameter is blanked first, so the queued message does not carry the
            // document body.
            if (val == MetadataEstatus.Issued && stfinal == MetadataEstatus.Processed)
            {
                myparams.GetParameterItem("document", "xml").Value = "";
                CallQueueStampDocument(myparams, session, Sess, ref myresult);
            }

            return myresult.Serialize();
        }

        /// <summary>
        /// Stamps a digital document of the given MetadataType, built by DoctoDigitalFactory from
        /// raw XML. After the duplicate and status steps it issues when finalStatus is Issued or
        /// Stamped. When the result is Issued and Stamped was requested, a demo call stamps at
        /// once, while a real call inserts a TblQueue row for later processing. Returns the
        /// document guid.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string StampingDoctoDigital(string sessionGuid, string rfc, string certificateGuid,
                                            string password, string documentGuid,
                                            String fileStreamGuid,
                                            bool isDemo,
                                            MetadataType documentType,
                                                MetadataEstatus finalStatus,
                                                string appComment,
                                                string appKey,
                                                string fileName,
                                                string[][] extraData)
        {

            Guid guidDocumentSpecified = new Guid();
            Guid guidDuplicityDocument = Guid.Empty;
            string sResult = string.Empty;
            bool created = false;
            string sNameIndice = string.Empty;
            Session Sess = null;

            string cuentaPrametroLD = string.Empty;

            try
            {

                string xmldoc = fileStreamGuid;
                Guid contentuid;
                // fileStreamGuid is either the guid of a temp file from SendDoctoDigitalStream,
                // which is read and deleted, or the XML itself when it does not parse as a guid.
                if (Guid.TryParse(fileStreamGuid, out contentuid))
                {
                    string nameFile = fileStreamGuid + ".txt";
                    string rutaFile = Path.Combine(Environment.CurrentDirectory, "StrTmp", nameFile);
                    xmldoc = File.ReadAllText(rutaFile);
                    File.Delete(rutaFile);
                }

                Guid gGuidCertificate = GuidHandler.GetGuidOrNewGuid(certificateGuid);

                ObSession session = this.SessionLoad(sessionGuid, MethodBase.GetCurrentMethod());

                ProviderLock.canProcessExclusive(session.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument);


                if (String.IsNullOrEmpty(documentGuid))
                {
                    guidDocumentSpecified = Guid.NewGuid();
                    created = true;
                }
                else
                {
                    // Both branches set created, so the metadata fallback below never runs and a
                    // non-duplicate Lucene document always gets Unknown saved.
                    guidDocumentSpecified = new Guid(documentGuid);
                    created = true;
                }

                sNameIndice = DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                if (sNameIndice.Equals("Lucene"))
                {
                    // The Lucene document object receives a null DoctoDigital_1_0 body before
                    // SetDocumentBody and IsDuplicated run.
                    DigitalStorage.Documents.DocumentDoctoDigital_1_0 document = new DigitalStorage.Documents.DocumentDoctoDigital_1_0(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, (DoctoDigital_1_0)null, session.ControlTagSaci.timeZone);
                    document.SetDocumentBody();

                    guidDuplicityDocument = document.IsDuplicated();
                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }
                    else
                    {
                        if (created)
                        {
                            // no esperamos a q llegue la peticion de oficina, de una vez grabamos el estado cuando apenas entra.
                            CFDStamp.DoctoDigital.DigitalStorageInterface.SaveUpdateDocumentStatus(guidDocumentSpecified, session.ControlTagSaci.GuidDSL, MetadataEstatus.Unknown);
                        }
                    }
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS;
                    DS = new DigitalStorage.DigitalStorage();

                    // Non-Lucene duplicates are found by hashing the raw XML text rather than a
                    // serialized object.
                    string hashCode = Util.GetHashCodeFromString(xmldoc);
                    QueryViewerRows qv = DS.SearchDocument(session.ControlTagSaci.GuidDSL, "\"hash:" + hashCode + "\"");

                    foreach (string row in qv.rows)
                    {
                        List<StorageBaseEntities.IndexTerm> m = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StorageBaseEntities.IndexTerm>>(row);
                        if (m != null)
                            foreach (StorageBaseEntities.IndexTerm it in m)
                                if (it.Name == "GuidDocument")
                                {
                                    guidDuplicityDocument = new Guid(it.Value);
                                    break;
                                }
                    }

                    if (guidDuplicityDocument != Guid.Empty)
                    {
                        if (!guidDuplicityDocument.Equals(guidDocumentSpecified))
                        {
                            guidDocumentSpecified = guidDuplicityDocument;
                        }
                    }

                }

                sResult = guidDocumentSpecified.ToString();

                // Here the company guid is stored before the semaphore check, so the finally block
                // releases with it even when the check fails.
                cuentaPrametroLD = session.ControlTagSaci.GuidDSL;
                ProviderSemaphore.canProcessProviderException(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);

                MetadataEstatus val = MetadataEstatus.Unknown;

                if (sNameIndice.Equals("Lucene"))
                {
                    DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(guidDocumentSpecified, session.ControlTagSaci.GuidDSL).GetDocumentStatus();
                    if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                        val = (MetadataEstatus)documentStatus.Status;
                }
                else
                {
                    DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                    val = DS.GetDocumentStatus(sessionGuid, guidDocumentSpecified.ToString());
                }

                if (!created && val == MetadataEstatus.Unknown)
                {
                    if (sNameIndice.Equals("Lucene"))
                    {
                        DSLCommon.Metadata md = new DigitalStorage.Documents.DocumentAccountingCatalog(session.ControlTagSaci.GuidDSL, guidDocumentSpecified, session.ControlTagSaci.timeZone).GetMetadata();
                        if (md != null)
                            val = Serializer.DeserializeObject<MetadataEstatus>(Serializer.SerializeObject(md.MetadataApp));
                    }

                    if (val == MetadataEstatus.Unknown)
                        CFDStamp.DoctoDigital.DigitalStorageInterface.SaveUpdateDocumentStatus(guidDocumentSpecified, session.ControlTagSaci.GuidDSL, MetadataEstatus.Unprocessed);
                }

                Type sessType = Type.Conciliator;
                try
                {
                    Sess = new Session();
                    Sess.guid = sessionGuid;
                    Sess = new SessionServicesClient().GetSession(Sess);

                    sessType = Sess.aplication.type;
                }
                catch { }

                // The factory receives the company guid, the document type, the target guid, the
                // XML, the application type and the RFC; all later steps go through the object it
                // returns.
                CFDStamp.DoctoDigital.DoctoDigitalBase ddb = CFDStamp.DoctoDigital.DoctoDigitalFactory.CreateDoctoDigital(
                    new Guid(session.ControlTagSaci.GuidDSL),
                    documentType,
                    guidDocumentSpecified,
                    xmldoc,
                    sessType,
                    rfc
                   );

                
                // PreIssue runs only on non-Lucene storage and only when no status is recorded;
                // afterwards Unknown is treated as Unprocessed locally, without reading storage
                // again.
                if (sNameIndice != "Lucene" && val == MetadataEstatus.Unknown)
                    ddb.PreIssue();


                if (val == MetadataEstatus.Unknown)
                    val = MetadataEstatus.Unprocessed;
                if (val == MetadataEstatus.Unprocessed)
                {
                    // Issue runs for finalStatus Issued or Stamped; Processed, which the report
                    // methods accept, does not issue here.
                    if (finalStatus == MetadataEstatus.Issued || finalStatus == MetadataEstatus.Stamped)
                    {
                        ddb.Issue(gGuidCertificate, password);

                        if (sNameIndice.Equals("Lucene"))
                        {
                            DigitalStorage.Context.DocumentStatus documentStatus2 = CFDStamp.DoctoDigital.DigitalStorageInterface.GetDocumentStatus(guidDocumentSpecified, session.ControlTagSaci.GuidDSL);
                            if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus2.Status))
                                val = (MetadataEstatus)documentStatus2.Status;
                        }
                        else
                        {
                            DigitalStorage.IDigitalStorage DS = new DigitalStorage.DigitalStorage();
                            val = DS.GetDocumentStatus(sessionGuid, guidDocumentSpecified.ToString());
                        }
                    }
                }
                // With isDemo, StampDemoDocument and then Stamp run on the same object. Otherwise
                // the document is queued in TblQueue with Estado and BandProceso 0, StatusAck 3,
                // the XML hash, licence fields and caller data, and GetDoctoDigitalStatus later
                // reports on that row.
                if (val == MetadataEstatus.Issued && finalStatus == MetadataEstatus.Stamped)
                {
                    //Estampado demo local

                    if (isDemo)
                    {
                        Implement.DoctoDigitalUtils.StampDemoDocument(new Guid(session.ControlTagSaci.GuidDSL), guidDocumentSpecified, ddb);
                        ddb.Stamp();
                    }
                    else
                    {

                        SessionServicesClient sessionService = new SessionServicesClient();

                        TblQueue tblQueueCampos = new TblQueue();
                        tblQueueCampos.ActCodigo.Valor = session.ControlTagSaci.licenciamiento.CodigoActivacion;
                        tblQueueCampos.NumSerie.Valor = session.ControlTagSaci.licenciamiento.Serial;
                        tblQueueCampos.VerCodigo.Valor = sessionService.GetValue(Sess, "Verificador");
                        tblQueueCampos.IdEmpresa.Valor = session.ControlTagSaci.GuidDSL;
                        tblQueueCampos.RFC.Valor = rfc;
                        tblQueueCampos.APPComentario.Valor = appComment;
                        tblQueueCampos.BandProceso.Valor = "0";
                        tblQueueCampos.CodError.Valor = "";
                        tblQueueCampos.DescError.Valor = "";
                        tblQueueCampos.Estado.Valor = "0";
                        // The quoted 'T' makes the separator literal; local time, with no offset.
                        tblQueueCampos.FechaPeticion.Valor = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss");
                        tblQueueCampos.HashDocto.Valor = Implement.PSRDDInterface.GetHash(ddb.SerializeXmlObject());
                        tblQueueCampos.IdDocAPP.Valor = guidDocumentSpecified.ToString();
                        tblQueueCampos.LlaveAPP.Valor = appKey;
                        tblQueueCampos.NoOperacion.Valor = "";
                        tblQueueCampos.SitCodigo.Valor = session.ControlTagSaci.licenciamiento.CodigoSitio;
                        tblQueueCampos.TipoAplication.Valor = ((int)Sess.aplication.type).ToString();
                        tblQueueCampos.TipoDoctoADD.Valor = ((int)documentType).ToString();
                        tblQueueCampos.TipoDoctoPSRDD.Valor = "1"; //"Sólo como referencia: CE: cartaporte;DD:DoctoDigital;AC:Acuses;DP:declaraciones"; docs Digitales=DD
                        tblQueueCampos.TipoError.Valor = "";
                        tblQueueCampos.FileName.Valor = fileName;
                        tblQueueCampos.StatusAck.Valor = "3"; //repricima DoctoDigitalStatusResult.AcknowledgmentStatus y el 3 es el del estado inicial
                        //Comprobación de parámetros
                        if (extraData != null)
                        {
                            foreach (string[] d in extraData)
                            {
                                // Same priority rule as GetDoctoDigitalStatus: an exact two-item
                                // pair whose first item matches Priority, last match wins.
                                if (d != null && d.Length == 2 && d[0].ToLower().Equals(ExtraParams.Priority.ToString().ToLower()))
                                {
                                    tblQueueCampos.Prioridad.Valor = d[1];
                                }
                            }
                        }

                        try
                        {
                            // Management sessions write to the Conciliator target, the same
                            // mapping GetDoctoDigitalStatus and RemoveDocQueue use to find the
                            // row.
                            BDSession BD = new BDSession(tblQueueCampos, (sessType == Type.Management ? Type.Conciliator.ToString() : sessType.ToString()));
                            BD.InsertaRegistro(tblQueueCampos);
                        }
                        catch { throw; }

                    }
                }
                else
                {
                    // Completed and Stamped return the guid, Uncertainty throws 12035, and any
                    // other status returns the guid at the end.
                    if (val == MetadataEstatus.Completed || val == MetadataEstatus.Stamped)
                    {
                        return sResult;
                    }
                    else if (val == MetadataEstatus.Uncertainty)
                    {
                        throw new ExceptionDSL(DSLErrorHandler.DSLErrorConvert("12035").SaciMessage, "12035");
                    }
                }
            }
            catch (Exception ex)
            {
                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }
            finally
            {
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, guidDocumentSpecified.ToString(), sNameIndice);
            }



            return sResult;
        }

        /// <summary>
        /// Handles cancellation and the cancellation services named by service/type. With no
        /// service type, the document type chooses between an asynchronous cancel and a synchronous
        /// one whose XML goes into the result. With a service type, the matching Cancelacion method
        /// runs and its XML is returned.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string CancelStampingDocument(string CancelDocumentParams)
        {
            DocumentParameters myparams = new DocumentParameters(CancelDocumentParams);
            DocumentResult myresult = new DocumentResult();

            string sessionId = myparams.GetParameterValue(STR_SESSION, "id");
            // A fresh guid per call, used for the status entry, the semaphore and the returned id.
            Guid docid = Guid.NewGuid();
            // Session load and lock are outside the try. The lock is taken for
            // CancelGenericDocument, while the semaphore below uses IssueGenericDocument.
            ObSession oSession = SessionLoad(sessionId, System.Reflection.MethodBase.GetCurrentMethod());
            ProviderLock.canProcessExclusive(oSession.ControlTagSaci.GuidDSL, ProviderProcess.CancelGenericDocument);
            string storageName = string.Empty;
            try
            {
                // Enum.Parse is case-sensitive here and throws for an unknown type name, which the
                // catch rewraps as ExceptionDSL.
                var doctype = (PACDocumentType)Enum.Parse(typeof(PACDocumentType), myparams.GetParameterValue("document", "type"));

                var servicetype = myparams.GetParameterValue("service", "type");

                new DigitalStorage.DigitalStorage();
                storageName = DigitalStorage.StorageTypeList.getActualStorageName(oSession.ControlTagSaci.GuidDSL, STR_COMPANY, false);

                
                Guid cert = new Guid();
                // A certificate id is parsed only for plain cancellation and for the related-CFDI
                // and process-response services; the other services keep the empty Guid.
                if (string.IsNullOrWhiteSpace(servicetype) || servicetype.Equals("CFDI_3_3_CANCELACION_CFDI_RELACIONADO") || servicetype.Equals("CFDI_3_3_CANCELACION_PROCESAR_RESPUESTA"))
                {
                    cert = GuidHandler.GetGuid(myparams.GetParameterValue("certificate", "id"));
                }

                Type sessType = Type.Soltavel;
                try
                {
                    Session Sess = new Session();
                    Sess.guid = oSession.Guid;
                    Sess = new SessionServicesClient().GetSession(Sess);
                    sessType = Sess.aplication.type;
                }
                catch { }

                ProviderSemaphore.canProcessProviderException(oSession.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, docid.ToString(), storageName);
                // An initial status is recorded only for plain cancellation and related-CFDI
                // requests: Unprocessed on Lucene, Unknown with type "Acuse" elsewhere.
                if (string.IsNullOrWhiteSpace(servicetype) || servicetype.Equals("CFDI_3_3_CANCELACION_CFDI_RELACIONADO"))
                {
                    if (storageName.Equals("Lucene"))
                    {
                        ((DigitalStorage.DocumentStatusBase)new DigitalStorage.DocumentStatusDS(docid, oSession.ControlTagSaci.GuidDSL)).SaveUpdateDocumentStatus(MetadataEstatus.Unprocessed);
                    }
                    else
                    {
                        DigitalStorage.DigitalStorage DS = new DigitalStorage.DigitalStorage();
                        DocumentStatus o = new DocumentStatus();
                        o.DocumentGuid = docid;
                        o.Status = (int)MetadataEstatus.Unknown;
                        DS.SaveUpdateDocumentStatus(oSession.ControlTagSaci.GuidDSL, o, "Acuse");
                    }
                }

                Documents.Cancelacion cancelacion = new Documents.Cancelacion(oSession.ControlTagSaci.GuidDSL, cert, docid, oSession.ControlTagSaci, myparams);
                string result = string.Empty;

                if (string.IsNullOrWhiteSpace(servicetype))
                {
                    switch (doctype)
                    {
                        case PACDocumentType.DIOT:
                        case PACDocumentType.DPIVA:
                        case PACDocumentType.DECO:
                        case PACDocumentType.DDV:
                        case PACDocumentType.ADOC:
                        case PACDocumentType.DIMP:
                    
                        case PACDocumentType.Retention:
                            // These types fall through to one asynchronous path: the delegate is
                            // started with BeginInvoke without a callback, so the method returns
                            // before the cancel finishes and its errors never reach this catch.
                            CallAsyncServices.AsyncCancelCFDIDocument cancel = new CallAsyncServices(sessType).CancelCFDIDocument;
                            cancel.BeginInvoke(oSession.ControlTagSaci.GuidDSL, cert, docid, oSession.ControlTagSaci, myparams, null, null);
                             
                            break;

                        case PACDocumentType.CFDI:
                        case PACDocumentType.CFDI_3_3:

                            // CFDI types cancel synchronously, and only a non-empty returned XML
                            // is added to the result.
                            result = cancelacion.CancelDocument(myparams);

                            if (result != null && result != "")
                                myresult.AddResult("document", "xml", result);

                            break;
                    }
                }
                // Runs after the block above; with no service type no case matches, so nothing
                // more happens. Each service adds its returned XML under document/xml.
                switch (servicetype)
                {
                        case "CFDI_3_3_CANCELACION_CONSULTA_CFDI":
                            result = cancelacion.EstadoComprobante(myparams);
                            myresult.AddResult("document", "xml", result);
                            break;
                        case "CFDI_3_3_CANCELACION_OBTENER_PETICIONES_PENDIENTES":
                            result = cancelacion.PeticionesCancelacion(myparams);
                            myresult.AddResult("document", "xml", result);
                            break;
                        case"CFDI_3_3_CANCELACION_PROCESAR_RESPUESTA":
                            result = cancelacion.AceptacionRechazo(myparams);
                            myresult.AddResult("document", "xml", result);
                            break;
                        case"CFDI_3_3_CANCELACION_CFDI_RELACIONADO":
                            result = cancelacion.Relacionados(myparams);
                            myresult.AddResult("document", "xml", result);
                            break;
                    
                }
                // The id is returned for the listed types only on plain cancellation, and for the
                // related-CFDI service regardless of type.
                if (doctype == PACDocumentType.Retention || doctype == PACDocumentType.DECO 
                            || doctype == PACDocumentType.CFDI || doctype == PACDocumentType.ADOC 
                                || doctype == PACDocumentType.DIOT || doctype == PACDocumentType.DIMP 
                                    || doctype == PACDocumentType.DPIVA || doctype == PACDocumentType.CFDI_3_3)
                {

                    if (string.IsNullOrWhiteSpace(servicetype))
                        myresult.AddResult("document", "id", docid.ToString());


                }
                if (!string.IsNullOrWhiteSpace(servicetype) && servicetype.Equals("CFDI_3_3_CANCELACION_CFDI_RELACIONADO"))
                {
                    myresult.AddResult("document", "id", docid.ToString());
                }
            }
            catch (Exception ex)
            {
                // The semaphore is released here on failure and right after the try on success.
                if (oSession != null)
                {
                    ProviderSemaphore.setValueProcess(oSession.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, docid.ToString(), storageName);
                }

                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }
            ProviderSemaphore.setValueProcess(oSession.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, docid.ToString(), storageName);
            return myresult.Serialize();

        }

        /// <summary>
        /// Looks up the follow-up state of a retention cancellation by RFC and folio and returns
        /// it. It holds the semaphore under idDocument, a Guid that stays at its default value, and
        /// clears the licence CompanyCode and serviceId on the loaded session before building the
        /// Cancelacion.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public ResultadoConsultaFolio SeguimientoCancelacionRetencion(string rfc, string Folio, string guidSession)
        {
            Guid idDocument = new Guid();
            string storageName = string.Empty;
            string cuentaPrametroLD = string.Empty;
            try
            {
                ObSession oSession = SessionLoad(guidSession, System.Reflection.MethodBase.GetCurrentMethod());
                storageName = DigitalStorage.StorageTypeList.getActualStorageName(oSession.ControlTagSaci.GuidDSL, STR_COMPANY, false);
                // The company guid for the finally block is set only after the semaphore check
                // passes.
                ProviderSemaphore.canProcessProviderException(oSession.ControlTagSaci.GuidDSL, ProviderProcess.IssueGenericDocument, idDocument.ToString(), storageName);
                cuentaPrametroLD = oSession.ControlTagSaci.GuidDSL;

                if (oSession.ControlTagSaci != null)
                {
                    // These licence fields are cleared on the same ControlTagSaci object passed to
                    // Cancelacion below.
                    oSession.ControlTagSaci.licenciamiento.CompanyCode = null;
                    oSession.ControlTagSaci.licenciamiento.serviceId = 0;
                }
                
                Type sessType = Type.Soltavel;
                try
                {
                    Session Sess = new Session();
                    Sess.guid = oSession.Guid;
                    Sess = new SessionServicesClient().GetSession(Sess);
                    sessType = Sess.aplication.type;
                }
                catch { }
                Guid id = Guid.NewGuid();
                // Built with the empty certificate Guid and a fresh document guid; only its
                // follow-up lookup is used.
                CFDStamp.Documents.Cancelacion cancelacion = new CFDStamp.Documents.Cancelacion(oSession.ControlTagSaci.GuidDSL, new Guid(), id, oSession.ControlTagSaci, sessType);
                return cancelacion.SeguimientoCancelacionRetencion(rfc, Folio);
            }
            catch (Exception ex)
            {
                DSLErrorHandler.HandleError(ex, MethodBase.GetCurrentMethod().Name);
                throw new ExceptionDSL(ex.Message,
                                        ex is ExceptionDSL ? ((ExceptionDSL)ex).CodeError : "12499");
            }
            finally
            {
                ProviderSemaphore.setValueProcess(cuentaPrametroLD, ProviderProcess.IssueGenericDocument, idDocument.ToString(), storageName);
            }
            
        }

        /// <summary>
        /// Queue-side handler. It rebuilds the DocumentParameters that CallQueueStampDocument
        /// serialized, reads the document id, index name and application type that StampDocument
        /// stored in them, and calls CallAsyncServices.StampDocument only while the document is
        /// Issued. A message for a document at any other status does nothing. Always returns an
        /// empty string.
        /// </summary>
        public string StampDocument_worker(Dictionary<string, object> parameters)
        {
            DocumentParameters myparams = Serializer.DeserializeObject<DocumentParameters>((String)this.getValueIfExistDictionary(parameters, "StampDocumentParameters"));
            string indexname=myparams.GetParameterValue(STR_SESSION, "indexname");
            Guid documentid = new Guid(myparams.GetParameterValue("document", "id"));
            string stype = myparams.GetParameterValue(STR_SESSION, "apptype");
            // Enum.Parse throws when apptype is not the name of a Type member.
            Type sessType = (Type)Enum.Parse(typeof(Type), stype);

            MetadataEstatus val = MetadataEstatus.Unprocessed;

            // The storage kind comes from indexname, the company guid StampDocument wrote, because
            // the worker has no ObSession.
            if (DigitalStorage.StorageTypeList.getActualStorageName(indexname, STR_COMPANY,false).Equals("Lucene"))
            {
                DigitalStorage.Context.DocumentStatus documentStatus = new DigitalStorage.DocumentStatusDS(documentid, indexname).GetDocumentStatus();
                if (Enum.IsDefined(typeof(MetadataEstatus), documentStatus.Status))
                    val = (MetadataEstatus)documentStatus.Status;
            }
            else
            {                
                DigitalStorage.IDigitalStorage ds = new DigitalStorage.DigitalStorage();
                val = ds.GetDocumentStatus(myparams.GetParameterValue(STR_SESSION, "id"), documentid.ToString());
            }

            if (val == MetadataEstatus.Issued)
            {
                new CallAsyncServices(sessType).StampDocument(myparams);
            }

            return "";
        }

        /// <summary>
        /// Queue-specific entry points; each serves the queue CallQueueStampDocument picks for its
        /// document type, and all share the same handler.
        /// </summary>
        public string StampDocument_worker_Nominas(Dictionary<string, object> parameters)
        {
            return this.StampDocument_worker(parameters);
        }

        public string StampDocument_worker_Comercial(Dictionary<string, object> parameters)
        {
            return this.StampDocument_worker(parameters);
        }

        public string StampDocument_worker_Retenciones(Dictionary<string, object> parameters)
        {
            return this.StampDocument_worker(parameters);
        }

        /// <summary>
        /// Sends the parameters to a queue chosen by document type, registers the returned message
        /// id with ProgressProvider, and returns that id. On failure it logs, records the error as
        /// the document's status and adds it to the result as validation/error without rethrowing,
        /// so the caller gets an empty string.
        /// </summary>
        private static string CallQueueStampDocument(DocumentParameters stampDocumentParameters, ObSession obSession, Session session, ref DocumentResult result)
        {
            var sdoctype = stampDocumentParameters.GetParameterValue("document", "type");
            var sessType = session.aplication.type;

            string queuename = "";

            Guid docid = new Guid(stampDocumentParameters.GetParameterValue("document", "id"));
            string indexname = stampDocumentParameters.GetParameterValue(STR_SESSION, "indexname");

            string storageName = string.Empty;

            storageName = DigitalStorage.StorageTypeList.getActualStorageName(obSession.ControlTagSaci.GuidDSL, STR_COMPANY, false);

            // Case-insensitive match: retencion33 and nomina33 get their own queues, and every
            // other type goes to the Comercial queue. The names match the three
            // StampDocument_worker entry points.
            if (sdoctype.ToLower()=="retencion33")
            {
                queuename = "StampDocument_Retenciones";
            }
            else
                if (sdoctype.ToLower()=="nomina33")
                {
                    queuename = "StampDocument_Nominas";
                }
                else
                {
                     queuename = "StampDocument_Comercial";
                }

            string cadenaRetorno = String.Empty;
            try
            {
                
                Queue q = new Queue(queuename);
                // The parameters travel as one serialized string under "StampDocumentParameters",
                // the key StampDocument_worker reads.
                string str = Serializer.SerializeObject<DocumentParameters>(stampDocumentParameters);
                Dictionary<string, object> newParam = new Dictionary<string, object>();
                newParam.Add("StampDocumentParameters",str);
                cadenaRetorno=q.Send(newParam).ToString();

                // Progress is set up only after Send returns an id; a failure in these calls also
                // goes to the catch below.
                Utilities.ProgressProvider.GetInitializedQueProgress(cadenaRetorno);
                Utilities.ProgressProvider.UpdateStatus(cadenaRetorno, Utilities.StatusQueue.Working, "Inicia Timbrado de documento");
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry(DSLErrorHandler.GetDetailErrorMessageExeption(ex) + " || " + ex.StackTrace, "ExceptionHandling", 1, 1, System.Diagnostics.TraceEventType.Error, "QueueDocument", null));

                // The error status is written with the ExceptionDSL's code, or 12499 for any other
                // exception, to Lucene or SQL storage by docid and indexname.
                if (storageName.Equals("Lucene"))
                {
                    if (ex is ExceptionDSL)
                    {
                        string ralvotorMessage = DSLErrorHandler.DSLErrorConvert(((ExceptionDSL)ex).CodeError).RalvoTorCode;
                        ((DigitalStorage.DocumentStatusBase)new DigitalStorage.DocumentStatusDS(docid, indexname)).SaveUpdateDocumentStatusError(new ExceptionDSL((ex as ExceptionDSL).Message, (ex as ExceptionDSL).CodeError));
                        result.AddResult("validation", "error", ex.Message);
                    }
                    else
                    {
                        string ralvotorMessage = DSLErrorHandler.DSLErrorConvert("12499").RalvoTorCode;
                        ((DigitalStorage.DocumentStatusBase)new DigitalStorage.DocumentStatusDS(docid, indexname)).SaveUpdateDocumentStatusError(new ExceptionDSL(ex.Message, "12499"));
                        result.AddResult("validation", "error", ex.Message);
                    }
                }
                else
                {
                    if (ex is ExceptionDSL)
                    {
                        string ralvotorMessage = DSLErrorHandler.DSLErrorConvert(((ExceptionDSL)ex).CodeError).RalvoTorCode;
                        new DigitalStorage.DigitalStorage().SaveUpdateDocumentStatusError(new ExceptionDSL((ex as ExceptionDSL).Message, (ex as ExceptionDSL).CodeError),
                            indexname, docid.ToString(), DSLCommon.Add.Type.getSQLDoctoType(sdoctype));
                        result.AddResult("validation", "error", ex.Message);
                    }
                    else
                    {
                        string ralvotorMessage = DSLErrorHandler.DSLErrorConvert("12499").RalvoTorCode;
                        new DigitalStorage.DigitalStorage().SaveUpdateDocumentStatusError(new ExceptionDSL(ex.Message, "12499"),
                            indexname, docid.ToString(), DSLCommon.Add.Type.getSQLDoctoType(sdoctype));
                        result.AddResult("validation", "error", ex.Message);
                    }
                }
            }
            return cadenaRetorno;
        }

        /// <summary>
        /// Sets an attribute at xpath on the stored XML of docguid. It checks the session, takes
        /// the UpdateDocument lock for that document, marks the process as asynchronous through
        /// setAsyncProcess before addAttribute runs, and returns the updater's result. A malformed
        /// docguid makes the Guid constructor throw.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public bool updateXML(string xpath, string attributeValue, string attributeName, string docguid, string guidSession)
        {
            ObSession oSession = SessionLoad(guidSession, MethodBase.GetCurrentMethod());
            ProviderLock.canProcessExclusive(oSession.ControlTagSaci.GuidDSL, ProviderProcess.UpdateDocument, docguid);

            Utilities.updateXML updating = new Utilities.updateXML(xpath, attributeValue, attributeName, new Guid(docguid), oSession);
            ProviderLock.setAsyncProcess(oSession.ControlTagSaci.GuidDSL, ProviderProcess.UpdateDocument, docguid);
            return updating.addAttribute();
        }

        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string AdditionalServices(string documentParams, string requestServiceParams)
        {
            // Forwards to AdditionalServicesPAC with no session check.
            Implement.AdditionalServicesPAC AS = new Implement.AdditionalServicesPAC();
            DocumentParameters newDocParams = new DocumentParameters(documentParams);
            return AS.AdditionalServicePAC(newDocParams, requestServiceParams);
        }

        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string GetUrlCaptcha(string urlRequest)
        {
            // Fetches captcha content for urlRequest; no session or feature check runs here.
            Implement.GetUrlCaptcha uc = new Implement.GetUrlCaptcha(urlRequest);
            return uc.GetURLCaptchaContent();
        }

        /// <summary>
        /// Returns the stamp attributes of a stored document as timbre/&lt;name&gt; results. A
        /// config file names, per document type and comprobante version, the attributes to read and
        /// the node that holds them.
        /// </summary>
        [Feature("638C5613-EA72-4C86-9EBB-1B55B9500DA6")]
        public string GetTimbreItems(string xmlParams)
        {
            DocumentParameters myparams = new DocumentParameters(xmlParams);

            Utilities.DocumentConfigItems ci = new Utilities.DocumentConfigItems();
            DocumentResult myresult = new DocumentResult();
            
            ObSession session = this.SessionLoad(myparams.GetParameterValue(STR_SESSION, "id"), MethodBase.GetCurrentMethod());
            dynamic doc;
           
            // dynamic lets one code path call getType, getComprobantVersion and getNodeAttributes
            // on either storage's document class; a missing member fails only at run time.
            if(DigitalStorage.StorageTypeList.getActualStorageName(session.ControlTagSaci.GuidDSL, STR_COMPANY,false).Equals("Lucene"))
            {
                doc = new DigitalStorage.Documents.DocumentComprobante(session.ControlTagSaci.GuidDSL, 
                    new Guid(myparams.GetParameterValue("document", "id")), "");
            }
            else 
            {
                doc = new StorageBaseEntities.DocumentComprobante(session.ControlTagSaci.GuidDSL, 
                    new Guid(myparams.GetParameterValue("document", "id")),
                    myparams.GetParameterValue(STR_SESSION, "id"), "");
            }



            // The section is the document type name plus "timbre". Inside it, items under "timbre"
            // plus version list the attribute names, and the "path" item under "nodetimbre" plus
            // version gives the node. For a version string v, the keys are timbrev and
            // nodetimbrev.
            ci.LoadConfigItems("StampDocument.config", doc.getType().ToString() + "timbre");
            string version= doc.getComprobantVersion();
            List<string> valoresNecesarios=new List<string>();
            foreach (DocumentConfigItem dci in ci.GetConfigItems("timbre" + version))
            {
                valoresNecesarios.Add(dci.Value);
            }


            var nc = doc.getNodeAttributes(ci.GetConfigItemValue("path", "nodetimbre" + version), valoresNecesarios);

            // Each attribute returned for the node becomes one result entry, keyed by its name.
            foreach (var item in nc )
            {
                myresult.AddResult("timbre", item.Key, item.Value);
            }
            return myresult.Serialize();

        }
    }
}
