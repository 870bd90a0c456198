// Stand-in for the document store's (ADD) digital storage service, a server that can't be had
// here: indexes the documents the program sends, searches them, sets their metadata and lists the
// companies (the store's indexes); the operations the program doesn't call are not supported.
using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using Newtonsoft.Json;

namespace StandInServers
{
    partial class AddServices
    {
        string Index(string indexName) => (_server.Company(indexName) ?? throw new FaultException("No existe el índice " + indexName)).guidIndex;

        public QueryViewerRows SearchDocument(string indexName, string keyword)
            => new QueryViewerRows { totalHits = _server.Documents(Index(indexName)).Count(d => d.Matches(keyword)) };

        /// <summary>
        /// Stores the metadata envelope sent in base64 (UTF-8) and answers the documents indexed.
        /// </summary>
        public double IndexFile(string indexName, string fileName, string streamFileBase64)
        {
            _server.Add(AddStoreDocument.FromEnvelope(Index(indexName), Encoding.UTF8.GetString(Convert.FromBase64String(streamFileBase64))));
            return 1;
        }

        /// <summary>
        /// The fields of the documents of the session's company that match the query, in the view
        /// of the documents it issued or received, sorted by a field, rows from to to (JSON).
        /// </summary>
        public PVResultHeader SearchDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType)
        {
            var company = _server.CompanyOf(guidSession);
            if (viewType != ViewType.Emitidos && viewType != ViewType.Recibidos)
                throw new FaultException("Vista no disponible: " + viewType);
            var rfcField = viewType == ViewType.Emitidos ? "rfcemisor" : "rfcreceptor";
            var rows = _server.Documents(company.guidIndex)
                .Where(d => string.Equals(d[rfcField], company.RFC, StringComparison.OrdinalIgnoreCase) && d.Matches(keyword))
                .OrderBy(d => d[sortkeyword], StringComparer.Ordinal).ToList();
            if (!sortAsc)
                rows.Reverse();
            return new PVResultHeader { PVResultsJSON = JsonConvert.SerializeObject(rows.Skip(from).Take(to - from).Select(d => d.Fields)) };
        }

        /// <summary>
        /// Sets each app's value on the document of the session's company that has its guid.
        /// </summary>
        public SetMetadataAppsResponse SetMetadataApps(SetMetadataAppsRequest request)
        {
            var documents = _server.Documents(_server.CompanyOf(request.guidSession).guidIndex);
            foreach (var app in request.apps ?? new MetadataAppObj[0])
            {
                var document = documents.FirstOrDefault(d => string.Equals(d["guiddocument"], app.GuidDocument, StringComparison.OrdinalIgnoreCase))
                    ?? throw new FaultException("No existe el documento " + app.GuidDocument);
                document[app.DataApp.AppType.ToString()] = app.DataApp.Value;
            }
            return new SetMetadataAppsResponse();
        }

        public StorageBasicInfo[] GetListStorageInfo(string guidSession)
        {
            _server.SessionValues(guidSession);
            return _server.Companies;
        }

        /// <summary>
        /// In this stub, this and every other IDigitalStorage operation from here to the end of the
        /// file throws NotSupportedException, so any call to them fails at once with a fault. The
        /// store's own digital storage service answers these operations. A caller that starts using
        /// one of them needs a body for it here first.
        /// </summary>
        Comprobante IDigitalStorage.GetComprobanteCFDI(string guidSession, string guidDocument) => throw new NotSupportedException();
        Comprobante1 IDigitalStorage.GetComprobanteCFD(string guidSession, string guidDocument) => throw new NotSupportedException();
        Acuse IDigitalStorage.GetAcuse(string guidSession, string guidDocument) => throw new NotSupportedException();
        GetDocumentStatusResponseGetDocumentStatusResult IDigitalStorage.GetDocumentStatus(string guidSession, string guidDocument) => throw new NotSupportedException();
        ActualStatus IDigitalStorage.GetActualDocumentStatus(string guidSession, string guidDocument) => throw new NotSupportedException();
        CertificateInfo IDigitalStorage.GetCertificateInfo(string guidSession, string guidCertificate) => throw new NotSupportedException();
        CertificateInfo[] IDigitalStorage.GetCertificateList(string guidSession) => throw new NotSupportedException();
        string IDigitalStorage.GetXMLDocument(string guidSession, string guidDocument) => throw new NotSupportedException();
        Comprobante IDigitalStorage.GetComprobanteCFDIByUUID(string guidSession, string uuidDocument) => throw new NotSupportedException();
        Metadata IDigitalStorage.GetMetadata(string guidSession, string guidDocument) => throw new NotSupportedException();
        string IDigitalStorage.GetMetadataApp(string guidSession, string guidDocument, MetadataAppType type) => throw new NotSupportedException();
        MetadataType1 IDigitalStorage.GetDocumentType(string guidSession, string guidDocument) => throw new NotSupportedException();
        bool IDigitalStorage.IsAssociated(string guidSession, string guidDocument) => throw new NotSupportedException();
        int IDigitalStorage.GetAssociatedDocumentsCount(string guidSession, string guidReference) => throw new NotSupportedException();
        DocumentRef[] IDigitalStorage.GetAssociatedDocuments(string guidSession, string guidReference) => throw new NotSupportedException();
        DocumentRef[] IDigitalStorage.GetAssociatedDocumentsPaging(string guidSession, string guidReference, Paging paging, string sortKeyword, bool SortReverse, SortFieldType sortFieldType) => throw new NotSupportedException();
        GetAssociatedDocumentsRPCResponse IDigitalStorage.GetAssociatedDocumentsRPC(GetAssociatedDocumentsRPCRequest request) => throw new NotSupportedException();
        MetadataDocumentRef[] IDigitalStorage.GetDocumentRefs(string guidSession, string guidDocument) => throw new NotSupportedException();
        PVResultHeader IDigitalStorage.GetDocumentRefsView(string guidSession, string guidDocument) => throw new NotSupportedException();
        void IDigitalStorage.DeleteDocumentCFDI(string guidSession, string guidDocument) => throw new NotSupportedException();
        void IDigitalStorage.RemoveMetadataApp(string guidSession, string guidDocument, MetadataAppType type) => throw new NotSupportedException();
        RemoveMetadataAppsResponse IDigitalStorage.RemoveMetadataApps(RemoveMetadataAppsRequest request) => throw new NotSupportedException();
        void IDigitalStorage.RemoveReference(string guidSession, string guidDocument, string guidReference) => throw new NotSupportedException();
        void IDigitalStorage.RemoveAllReferencesByGuid(string guidSession, string[] references) => throw new NotSupportedException();
        void IDigitalStorage.RemoveAllReferenceByGuid(string guidSession, string guidReference) => throw new NotSupportedException();
        void IDigitalStorage.RemoveAllReferencesByApplication(string guidSession, MetadataDocumentRefApplicationType1 appType) => throw new NotSupportedException();
        string IDigitalStorage.SetCertificate(string guidSession, string cer, string key, string password) => throw new NotSupportedException();
        string IDigitalStorage.SetCertificateBase(string guidSession, string cer, string key, string password) => throw new NotSupportedException();
        string IDigitalStorage.SetPublicCertificate(string cer) => throw new NotSupportedException();
        RecordCSDStatus IDigitalStorage.GetFullCSDStatus(string SerialNumber) => throw new NotSupportedException();
        CertificadoPublico IDigitalStorage.SearchPublicCertificateBySerie(string Serial) => throw new NotSupportedException();
        ValidatePublicCerResponse IDigitalStorage.ValidatePublicCertificate(string cer) => throw new NotSupportedException();
        ListHeadersPublicCert IDigitalStorage.SearchPublicCertificateDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType) => throw new NotSupportedException();
        SetDocumentsResponse IDigitalStorage.SetDocuments(SetDocumentsRequest request) => throw new NotSupportedException();
        void IDigitalStorage.LockCertificate(string guidSession, string guidCertificate, bool lockDocument) => throw new NotSupportedException();
        void IDigitalStorage.SetMetadataApp(string guidSession, string guidDocument, MetadataAppType type, string value) => throw new NotSupportedException();
        void IDigitalStorage.SetMetadataAppNominas(string guidSession, string guidDocument, AdditionalNominas value) => throw new NotSupportedException();
        AdditionalNominas IDigitalStorage.GetMetadataAppNominas(string guidSession, string guidDocument) => throw new NotSupportedException();
        void IDigitalStorage.SetReference(string guidSession, string guidDocument, MetadataDocumentRef reference) => throw new NotSupportedException();
        SetReferencesResponse IDigitalStorage.SetReferences(SetReferencesRequest request) => throw new NotSupportedException();
        string IDigitalStorage.SetReferencesByTerm(string guidSession, MetadataDocumentRefs[] references, string term) => throw new NotSupportedException();
        double IDigitalStorage.IndexDocument(string indexName, string fileToIndex) => throw new NotSupportedException();
        SearchTextDocumentResponse IDigitalStorage.SearchTextDocument(SearchTextDocumentRequest request) => throw new NotSupportedException();
        bool IDigitalStorage.DeleteFile(string indexName, string keyword, bool deleleFile) => throw new NotSupportedException();
        bool IDigitalStorage.UpdateFile(string indexName, string keyword, string newfileName, string newStreamFileBase64) => throw new NotSupportedException();
        QueryViewerRows IDigitalStorage.SearchDocumentMultiReturn(string indexName, string keyword, string sortKeyword, bool SortReverse) => throw new NotSupportedException();
        void IDigitalStorage.SearchDocument2() => throw new NotSupportedException();
        QueryViewerRows IDigitalStorage.SearchDocumentSort(string indexName, string keyword, string sortKeyword, bool SortReverse) => throw new NotSupportedException();
        QueryViewerRows IDigitalStorage.SearchDocumentPaging(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType) => throw new NotSupportedException();
        QueryViewerRows IDigitalStorage.SearchDocumentMultipleValues(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType, bool multipleValuesReturn) => throw new NotSupportedException();
        string IDigitalStorage.IndexDirectory(string indexName, string directoryPath) => throw new NotSupportedException();
        string IDigitalStorage.IndexDirectory_out(string guid) => throw new NotSupportedException();
        IndexQueryResponse IDigitalStorage.IndexQuery(IndexQueryRequest request) => throw new NotSupportedException();
        IndexComplexQueryResponse IDigitalStorage.IndexComplexQuery(IndexComplexQueryRequest request) => throw new NotSupportedException();
        IndexInfo IDigitalStorage.GetIndexInfos() => throw new NotSupportedException();
        IndexInfo IDigitalStorage.GetIndexInfosNumber(bool getDocumentsNumber) => throw new NotSupportedException();
        Index IDigitalStorage.GetIndexInfo(string index) => throw new NotSupportedException();
        bool IDigitalStorage.NeedsIndexUpdateVersion(string index) => throw new NotSupportedException();
        void IDigitalStorage.IndexUpdateVersion(string index) => throw new NotSupportedException();
        string IDigitalStorage.GetProcessStatus(string index) => throw new NotSupportedException();
        bool IDigitalStorage.DeleteIndex(string indexName) => throw new NotSupportedException();
        bool IDigitalStorage.DeleteStorage(string name, string session) => throw new NotSupportedException();
        void IDigitalStorage.UnLocked(string indexName) => throw new NotSupportedException();
        void IDigitalStorage.Locked(string indexName) => throw new NotSupportedException();
        void IDigitalStorage.UnLockedBySession(string guidSession) => throw new NotSupportedException();
        void IDigitalStorage.LockedBySession(string guidSession) => throw new NotSupportedException();
        IndexMetadata IDigitalStorage.GetMetadataIndex(string guid) => throw new NotSupportedException();
        IndexMetadata IDigitalStorage.GetMetadataIndexSession(string guidSession, string guid) => throw new NotSupportedException();
        void IDigitalStorage.SetMetadataIndex(IndexMetadata indexMetadata) => throw new NotSupportedException();
        void IDigitalStorage.SetMetadataIndexSession(string guidSession, IndexMetadata indexMetadata) => throw new NotSupportedException();
        GetSecurityIndexResponse IDigitalStorage.GetSecurityIndex(GetSecurityIndexRequest request) => throw new NotSupportedException();
        GetSecurityIndexSessionResponse IDigitalStorage.GetSecurityIndexSession(GetSecurityIndexSessionRequest request) => throw new NotSupportedException();
        void IDigitalStorage.SetSecurityIndex(IndexSecurityMember indexSecurity) => throw new NotSupportedException();
        void IDigitalStorage.SetSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity) => throw new NotSupportedException();
        void IDigitalStorage.DelSecurityIndex(IndexSecurityMember indexSecurity) => throw new NotSupportedException();
        void IDigitalStorage.DelSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity) => throw new NotSupportedException();
        GetTagsIndexResponse IDigitalStorage.GetTagsIndex(GetTagsIndexRequest request) => throw new NotSupportedException();
        void IDigitalStorage.SetTagIndex(IndexTag indexTag) => throw new NotSupportedException();
        void IDigitalStorage.DelTagIndex(IndexTag indexTag) => throw new NotSupportedException();
        void IDigitalStorage.Create(string guid) => throw new NotSupportedException();
        void IDigitalStorage.CreateIndex(string guidSession, string guid, string optionalDestinyDirectory) => throw new NotSupportedException();
        bool IDigitalStorage.Reindex(string index) => throw new NotSupportedException();
        string IDigitalStorage.getReindexStatus() => throw new NotSupportedException();
        bool IDigitalStorage.IndexExists(string index) => throw new NotSupportedException();
        GetIndexTermsResponse IDigitalStorage.GetIndexTerms(GetIndexTermsRequest request) => throw new NotSupportedException();
        GetIndexTermsValuesResponse IDigitalStorage.GetIndexTermsValues(GetIndexTermsValuesRequest request) => throw new NotSupportedException();
        bool IDigitalStorage.Optimize(string index) => throw new NotSupportedException();
        void IDigitalStorage.SetManagerIndex(string session, Index index) => throw new NotSupportedException();
        void IDigitalStorage.GetManagerIndexByGuid(string session, string indexGuid) => throw new NotSupportedException();
        void IDigitalStorage.GetManagerIndexByAlias(string session, string alias) => throw new NotSupportedException();
        IndexManager IDigitalStorage.GetManagerIndexes(string session) => throw new NotSupportedException();
        SearchByPageViwerResponse IDigitalStorage.SearchByPageViwer(SearchByPageViwerRequest request) => throw new NotSupportedException();
        SearchTermsGroupByResponse IDigitalStorage.SearchTermsGroupBy(SearchTermsGroupByRequest request) => throw new NotSupportedException();
        SearchRankingResponse IDigitalStorage.SearchRanking(SearchRankingRequest request) => throw new NotSupportedException();
        void IDigitalStorage.Restore() => throw new NotSupportedException();
        PVResultHeader IDigitalStorage.SearchDocumentDSLDocument(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType) => throw new NotSupportedException();
        string IDigitalStorage.ExportDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType, ExportDocumentDSLDocumentType documentType) => throw new NotSupportedException();
        string IDigitalStorage.BackupIndex(string guidSession, string backUpPath, bool addBakFile, string configFilePath) => throw new NotSupportedException();
        string IDigitalStorage.ExtractZip(string guidSession, string pathSource, string restorePath) => throw new NotSupportedException();
        string IDigitalStorage.RestoreIndex(string guidSession, string sourceIndexPath) => throw new NotSupportedException();
        GetBackupRestoreStatusResponseGetBackupRestoreStatusResult IDigitalStorage.GetBackupRestoreStatus(string guidSession, string guidProcess, double progress) => throw new NotSupportedException();
        string IDigitalStorage.IndexMerger(string guidSession, string indexSource, string indexDestination, bool includeMetadata) => throw new NotSupportedException();
        string IDigitalStorage.IndexMerger_out(string guid) => throw new NotSupportedException();
    }
}
