/*
 * Declares the store's operations as one WCF contract whose parameters, return values and fault
 * details are serialized with XmlSerializer, so the names of plain parameters become element names
 * in the request. Many operations take a session guid first and address documents, references,
 * certificates or metadata by guid. The index and file operations take an index name or guid
 * instead, and several have a Session twin that adds the session guid. Every operation is
 * request-reply, void ones included, and none has a Task form. CompanyRepository calls
 * GetListStorageInfo through DigitalStorageClient.
 */
namespace DownloadCfdi.ADD.DigitalStorageServiceReference {
    
    /// <summary>
    /// The digital storage contract that DigitalStorageClient calls. Each operation keeps the default
    /// action, http://tempuri.org/IDigitalStorage/&lt;operation&gt;, the form of the other contracts.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DigitalStorageServices.IDigitalStorage")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    public interface IDigitalStorage {
        
        /// <summary>
        /// With no Action set, the operation name, and with it the action, comes from the method
        /// name, so renaming this or any method here changes the action sent and the call stops
        /// matching the service's operation.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Comprobante GetComprobanteCFDI(string guidSession, string guidDocument);

        /// <summary>
        /// Returns Comprobante1, a type distinct from the Comprobante that GetComprobanteCFDI
        /// returns, so results of the two calls cannot stand in for each other.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Comprobante1 GetComprobanteCFD(string guidSession, string guidDocument);

        /// <summary>
        /// guidSession and guidDocument, like every plain parameter here, are element names of the
        /// request, so their spelling and case must match the service's.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Acuse GetAcuse(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        GetDocumentStatusResponseGetDocumentStatusResult GetDocumentStatus(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        ActualStatus GetActualDocumentStatus(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        CertificateInfo GetCertificateInfo(string guidSession, string guidCertificate);

        [System.ServiceModel.OperationContract]
        CertificateInfo[] GetCertificateList(string guidSession);

        /// <summary>
        /// Returns a plain string where GetComprobanteCFDI returns a typed object.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string GetXMLDocument(string guidSession, string guidDocument);

        /// <summary>
        /// Returns the same type as GetComprobanteCFDI, but its second argument is named
        /// uuidDocument rather than guidDocument.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Comprobante GetComprobanteCFDIByUUID(string guidSession, string uuidDocument);

        [System.ServiceModel.OperationContract]
        Metadata GetMetadata(string guidSession, string guidDocument);

        /// <summary>
        /// This MetadataAppType resolves in this file's namespaces, so it is not
        /// DSLCommon.MetadataAppType; moving a value between the two needs an explicit conversion.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string GetMetadataApp(string guidSession, string guidDocument, MetadataAppType type);

        [System.ServiceModel.OperationContract]
        MetadataType1 GetDocumentType(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        bool IsAssociated(string guidSession, string guidDocument);

        /// <summary>
        /// Gives only a count for guidReference; GetAssociatedDocuments returns the rows
        /// themselves, and GetAssociatedDocumentsPaging adds a Paging value and sort settings.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int GetAssociatedDocumentsCount(string guidSession, string guidReference);

        [System.ServiceModel.OperationContract]
        DocumentRef[] GetAssociatedDocuments(string guidSession, string guidReference);

        /// <summary>
        /// SortReverse keeps its capital S as an element name; changing its case alone changes the
        /// message the service receives.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DocumentRef[] GetAssociatedDocumentsPaging(string guidSession, string guidReference, Paging paging, string sortKeyword, bool SortReverse, SortFieldType sortFieldType);

        /// <summary>
        /// Input and output travel in a request object and a response object rather than plain
        /// parameters, as in RemoveMetadataApps, SetDocuments, SetMetadataApps, SetReferences and
        /// the other Request-taking operations below.
        /// </summary>
        [System.ServiceModel.OperationContract]
        GetAssociatedDocumentsRPCResponse GetAssociatedDocumentsRPC(GetAssociatedDocumentsRPCRequest request);

        [System.ServiceModel.OperationContract]
        MetadataDocumentRef[] GetDocumentRefs(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        PVResultHeader GetDocumentRefsView(string guidSession, string guidDocument);

        /// <summary>
        /// Though it returns void, the call is request-reply: the client waits for the reply, and a
        /// fault from the service surfaces here as an exception.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void DeleteDocumentCFDI(string guidSession, string guidDocument);

        [System.ServiceModel.OperationContract]
        void RemoveMetadataApp(string guidSession, string guidDocument, MetadataAppType type);

        [System.ServiceModel.OperationContract]
        RemoveMetadataAppsResponse RemoveMetadataApps(RemoveMetadataAppsRequest request);

        [System.ServiceModel.OperationContract]
        void RemoveReference(string guidSession, string guidDocument, string guidReference);

        /// <summary>
        /// Takes an array of guids; RemoveAllReferenceByGuid below, whose name is one letter
        /// shorter, takes a single guidReference.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void RemoveAllReferencesByGuid(string guidSession, string[] references);

        [System.ServiceModel.OperationContract]
        void RemoveAllReferenceByGuid(string guidSession, string guidReference);

        [System.ServiceModel.OperationContract]
        void RemoveAllReferencesByApplication(string guidSession, MetadataDocumentRefApplicationType1 appType);

        /// <summary>
        /// SetCertificate and SetCertificateBase take the same four strings in the same order, so
        /// only the method name decides which operation runs.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string SetCertificate(string guidSession, string cer, string key, string password);

        [System.ServiceModel.OperationContract]
        string SetCertificateBase(string guidSession, string cer, string key, string password);

        /// <summary>
        /// Takes no session guid; neither do GetFullCSDStatus, SearchPublicCertificateBySerie and
        /// ValidatePublicCertificate below.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string SetPublicCertificate(string cer);

        /// <summary>
        /// SerialNumber here and Serial below are capitalized element names and must keep that
        /// case.
        /// </summary>
        [System.ServiceModel.OperationContract]
        RecordCSDStatus GetFullCSDStatus(string SerialNumber);

        [System.ServiceModel.OperationContract]
        CertificadoPublico SearchPublicCertificateBySerie(string Serial);

        [System.ServiceModel.OperationContract]
        ValidatePublicCerResponse ValidatePublicCertificate(string cer);

        /// <summary>
        /// Takes keyword, from, to, sortkeyword, sortAsc and sortFieldType in the same order as
        /// SearchDocumentDSL, which adds viewType.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ListHeadersPublicCert SearchPublicCertificateDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType);

        [System.ServiceModel.OperationContract]
        SetDocumentsResponse SetDocuments(SetDocumentsRequest request);

        [System.ServiceModel.OperationContract]
        void LockCertificate(string guidSession, string guidCertificate, bool lockDocument);

        /// <summary>
        /// Takes the value as a string, while SetMetadataAppNominas takes an AdditionalNominas
        /// object.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SetMetadataApp(string guidSession, string guidDocument, MetadataAppType type, string value);

        [System.ServiceModel.OperationContract]
        SetMetadataAppsResponse SetMetadataApps(SetMetadataAppsRequest request);

        [System.ServiceModel.OperationContract]
        void SetMetadataAppNominas(string guidSession, string guidDocument, AdditionalNominas value);

        [System.ServiceModel.OperationContract]
        AdditionalNominas GetMetadataAppNominas(string guidSession, string guidDocument);

        /// <summary>
        /// Sets one MetadataDocumentRef; SetReferencesByTerm takes an array of MetadataDocumentRefs
        /// plus a term and returns a string.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SetReference(string guidSession, string guidDocument, MetadataDocumentRef reference);

        [System.ServiceModel.OperationContract]
        SetReferencesResponse SetReferences(SetReferencesRequest request);

        [System.ServiceModel.OperationContract]
        string SetReferencesByTerm(string guidSession, MetadataDocumentRefs[] references, string term);

        /// <summary>
        /// IndexDocument, DeleteFile, UpdateFile and the SearchDocument operations that take
        /// parameters address an index by name and take no session guid.
        /// </summary>
        [System.ServiceModel.OperationContract]
        double IndexDocument(string indexName, string fileToIndex);

        [System.ServiceModel.OperationContract]
        SearchTextDocumentResponse SearchTextDocument(SearchTextDocumentRequest request);

        /// <summary>
        /// deleleFile is the request's element name as spelled here; renaming it alone changes the
        /// message the service receives.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool DeleteFile(string indexName, string keyword, bool deleleFile);

        [System.ServiceModel.OperationContract]
        bool UpdateFile(string indexName, string keyword, string newfileName, string newStreamFileBase64);

        [System.ServiceModel.OperationContract]
        QueryViewerRows SearchDocument(string indexName, string keyword);

        [System.ServiceModel.OperationContract]
        QueryViewerRows SearchDocumentMultiReturn(string indexName, string keyword, string sortKeyword, bool SortReverse);

        /// <summary>
        /// Takes and returns nothing, yet the caller still blocks until the service replies.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SearchDocument2();

        [System.ServiceModel.OperationContract]
        QueryViewerRows SearchDocumentSort(string indexName, string keyword, string sortKeyword, bool SortReverse);

        [System.ServiceModel.OperationContract]
        QueryViewerRows SearchDocumentPaging(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType);

        /// <summary>
        /// Takes the parameters of SearchDocumentPaging plus multipleValuesReturn.
        /// </summary>
        [System.ServiceModel.OperationContract]
        QueryViewerRows SearchDocumentMultipleValues(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType, bool multipleValuesReturn);

        [System.ServiceModel.OperationContract]
        string IndexDirectory(string indexName, string directoryPath);

        /// <summary>
        /// IndexDirectory returns a string and IndexDirectory_out takes one; IndexMerger and
        /// IndexMerger_out below have the same shape.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string IndexDirectory_out(string guid);

        [System.ServiceModel.OperationContract]
        IndexQueryResponse IndexQuery(IndexQueryRequest request);

        [System.ServiceModel.OperationContract]
        IndexComplexQueryResponse IndexComplexQuery(IndexComplexQueryRequest request);

        [System.ServiceModel.OperationContract]
        IndexInfo GetIndexInfos();

        [System.ServiceModel.OperationContract]
        IndexInfo GetIndexInfosNumber(bool getDocumentsNumber);

        [System.ServiceModel.OperationContract]
        Index GetIndexInfo(string index);

        [System.ServiceModel.OperationContract]
        bool NeedsIndexUpdateVersion(string index);

        [System.ServiceModel.OperationContract]
        void IndexUpdateVersion(string index);

        [System.ServiceModel.OperationContract]
        string GetProcessStatus(string index);

        [System.ServiceModel.OperationContract]
        double IndexFile(string indexName, string fileName, string streamFileBase64);

        [System.ServiceModel.OperationContract]
        bool DeleteIndex(string indexName);

        [System.ServiceModel.OperationContract]
        bool DeleteStorage(string name, string session);

        /// <summary>
        /// UnLocked and Locked take an index name; UnLockedBySession and LockedBySession below take
        /// a session guid instead.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void UnLocked(string indexName);

        [System.ServiceModel.OperationContract]
        void Locked(string indexName);

        [System.ServiceModel.OperationContract]
        void UnLockedBySession(string guidSession);

        [System.ServiceModel.OperationContract]
        void LockedBySession(string guidSession);

        [System.ServiceModel.OperationContract]
        IndexMetadata GetMetadataIndex(string guid);

        /// <summary>
        /// Adds guidSession ahead of guid, where GetMetadataIndex above takes only the guid;
        /// SetMetadataIndex and SetMetadataIndexSession pair up the same way.
        /// </summary>
        [System.ServiceModel.OperationContract]
        IndexMetadata GetMetadataIndexSession(string guidSession, string guid);

        [System.ServiceModel.OperationContract]
        void SetMetadataIndex(IndexMetadata indexMetadata);

        [System.ServiceModel.OperationContract]
        void SetMetadataIndexSession(string guidSession, IndexMetadata indexMetadata);

        [System.ServiceModel.OperationContract]
        GetSecurityIndexResponse GetSecurityIndex(GetSecurityIndexRequest request);

        [System.ServiceModel.OperationContract]
        GetSecurityIndexSessionResponse GetSecurityIndexSession(GetSecurityIndexSessionRequest request);

        [System.ServiceModel.OperationContract]
        void SetSecurityIndex(IndexSecurityMember indexSecurity);

        /// <summary>
        /// SetSecurityIndexMetadata and DelSecurityIndexMetadata add guidSession to
        /// SetSecurityIndex and DelSecurityIndex, while the Get pair uses request objects instead.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SetSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity);

        [System.ServiceModel.OperationContract]
        void DelSecurityIndex(IndexSecurityMember indexSecurity);

        [System.ServiceModel.OperationContract]
        void DelSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity);

        [System.ServiceModel.OperationContract]
        GetTagsIndexResponse GetTagsIndex(GetTagsIndexRequest request);

        [System.ServiceModel.OperationContract]
        void SetTagIndex(IndexTag indexTag);

        [System.ServiceModel.OperationContract]
        void DelTagIndex(IndexTag indexTag);

        /// <summary>
        /// Create takes only a guid; CreateIndex adds a session guid in front and
        /// optionalDestinyDirectory after it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void Create(string guid);

        [System.ServiceModel.OperationContract]
        void CreateIndex(string guidSession, string guid, string optionalDestinyDirectory);

        [System.ServiceModel.OperationContract]
        bool Reindex(string index);

        [System.ServiceModel.OperationContract]
        string getReindexStatus();

        [System.ServiceModel.OperationContract]
        bool IndexExists(string index);

        [System.ServiceModel.OperationContract]
        GetIndexTermsResponse GetIndexTerms(GetIndexTermsRequest request);

        [System.ServiceModel.OperationContract]
        GetIndexTermsValuesResponse GetIndexTermsValues(GetIndexTermsValuesRequest request);

        [System.ServiceModel.OperationContract]
        bool Optimize(string index);

        [System.ServiceModel.OperationContract]
        void SetManagerIndex(string session, Index index);

        /// <summary>
        /// Returns void, so no index data comes back to the caller from this call or from
        /// GetManagerIndexByAlias; GetManagerIndexes returns an IndexManager.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void GetManagerIndexByGuid(string session, string indexGuid);

        [System.ServiceModel.OperationContract]
        void GetManagerIndexByAlias(string session, string alias);

        [System.ServiceModel.OperationContract]
        IndexManager GetManagerIndexes(string session);

        /// <summary>
        /// SearchByPageViwer is the operation name as spelled, so it must stay that way for the
        /// action to match.
        /// </summary>
        [System.ServiceModel.OperationContract]
        SearchByPageViwerResponse SearchByPageViwer(SearchByPageViwerRequest request);

        [System.ServiceModel.OperationContract]
        SearchTermsGroupByResponse SearchTermsGroupBy(SearchTermsGroupByRequest request);

        [System.ServiceModel.OperationContract]
        SearchRankingResponse SearchRanking(SearchRankingRequest request);

        /// <summary>
        /// Takes no argument, unlike RestoreIndex below, which takes a session guid and a source
        /// index path.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void Restore();

        [System.ServiceModel.OperationContract]
        PVResultHeader SearchDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType);

        /// <summary>
        /// Takes exactly the parameters of SearchDocumentDSL; only the operation name tells the
        /// service which of the two to run.
        /// </summary>
        [System.ServiceModel.OperationContract]
        PVResultHeader SearchDocumentDSLDocument(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType);

        /// <summary>
        /// Adds documentType, an ExportDocumentDSLDocumentType, to the parameters of
        /// SearchDocumentDSL and returns a string.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string ExportDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType, ExportDocumentDSLDocumentType documentType);

        [System.ServiceModel.OperationContract]
        string BackupIndex(string guidSession, string backUpPath, bool addBakFile, string configFilePath);

        [System.ServiceModel.OperationContract]
        string ExtractZip(string guidSession, string pathSource, string restorePath);

        [System.ServiceModel.OperationContract]
        string RestoreIndex(string guidSession, string sourceIndexPath);

        /// <summary>
        /// progress is an input the caller sends, alongside guidSession and guidProcess.
        /// </summary>
        [System.ServiceModel.OperationContract]
        GetBackupRestoreStatusResponseGetBackupRestoreStatusResult GetBackupRestoreStatus(string guidSession, string guidProcess, double progress);

        [System.ServiceModel.OperationContract]
        string IndexMerger(string guidSession, string indexSource, string indexDestination, bool includeMetadata);

        [System.ServiceModel.OperationContract]
        string IndexMerger_out(string guid);

        /// <summary>
        /// CompanyRepository.updateListCompanies turns a null array from this call into an empty
        /// list before caching it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        StorageBasicInfo[] GetListStorageInfo(string guidSession);
    }
}
