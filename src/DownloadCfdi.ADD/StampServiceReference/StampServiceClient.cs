namespace DownloadCfdi.ADD.StampServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class StampServiceClient : System.ServiceModel.ClientBase<DownloadCfdi.ADD.StampServiceReference.IStampService>, DownloadCfdi.ADD.StampServiceReference.IStampService {
        
        /// <remarks/>
        public StampServiceClient() {
        }
        
        /// <remarks/>
        public StampServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public StampServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public StampServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public StampServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public string Stamping(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante comprobante, bool isDemo) {
            return base.Channel.Stamping(guidSession, guidCertificate, password, guidDocument, comprobante, isDemo);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> StampingAsync(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante comprobante, bool isDemo) {
            return base.Channel.StampingAsync(guidSession, guidCertificate, password, guidDocument, comprobante, isDemo);
        }
        
        /// <remarks/>
        public string StampingBase(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante comprobante, bool isDemo, DownloadCfdi.ADD.StampServiceReference.AdditionalNominas value) {
            return base.Channel.StampingBase(guidSession, guidCertificate, password, guidDocument, comprobante, isDemo, value);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> StampingBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante comprobante, bool isDemo, DownloadCfdi.ADD.StampServiceReference.AdditionalNominas value) {
            return base.Channel.StampingBaseAsync(guidSession, guidCertificate, password, guidDocument, comprobante, isDemo, value);
        }
        
        /// <remarks/>
        public string Issue(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante1 comprobante) {
            return base.Channel.Issue(guidSession, guidCertificate, password, guidDocument, comprobante);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> IssueAsync(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante1 comprobante) {
            return base.Channel.IssueAsync(guidSession, guidCertificate, password, guidDocument, comprobante);
        }
        
        /// <remarks/>
        public string IssueBase(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante1 comprobante) {
            return base.Channel.IssueBase(guidSession, guidCertificate, password, guidDocument, comprobante);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> IssueBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, DownloadCfdi.ADD.StampServiceReference.Comprobante1 comprobante) {
            return base.Channel.IssueBaseAsync(guidSession, guidCertificate, password, guidDocument, comprobante);
        }
        
        /// <remarks/>
        public string CancelStamping(string guidSession, string guidCertificate, string password, DownloadCfdi.ADD.StampServiceReference.Cancelacion cancelacion) {
            return base.Channel.CancelStamping(guidSession, guidCertificate, password, cancelacion);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> CancelStampingAsync(string guidSession, string guidCertificate, string password, DownloadCfdi.ADD.StampServiceReference.Cancelacion cancelacion) {
            return base.Channel.CancelStampingAsync(guidSession, guidCertificate, password, cancelacion);
        }
        
        /// <remarks/>
        public string CancelStampingBase(string guidSession, string guidCertificate, string password, DownloadCfdi.ADD.StampServiceReference.Cancelacion cancelacion) {
            return base.Channel.CancelStampingBase(guidSession, guidCertificate, password, cancelacion);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> CancelStampingBaseAsync(string guidSession, string guidCertificate, string password, DownloadCfdi.ADD.StampServiceReference.Cancelacion cancelacion) {
            return base.Channel.CancelStampingBaseAsync(guidSession, guidCertificate, password, cancelacion);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.QueueProgress GetProgressSetDocuments(string guidSession, string guidQueue) {
            return base.Channel.GetProgressSetDocuments(guidSession, guidQueue);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.QueueProgress> GetProgressSetDocumentsAsync(string guidSession, string guidQueue) {
            return base.Channel.GetProgressSetDocumentsAsync(guidSession, guidQueue);
        }
        
        /// <remarks/>
        public System.DateTime GetCurrenPactDateTime(string guidSession) {
            return base.Channel.GetCurrenPactDateTime(guidSession);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.DateTime> GetCurrenPactDateTimeAsync(string guidSession) {
            return base.Channel.GetCurrenPactDateTimeAsync(guidSession);
        }
        
        /// <remarks/>
        public string GetOriginalString(string guidSession, string guidDocument, DownloadCfdi.ADD.StampServiceReference.MetadataType documentType) {
            return base.Channel.GetOriginalString(guidSession, guidDocument, documentType);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetOriginalStringAsync(string guidSession, string guidDocument, DownloadCfdi.ADD.StampServiceReference.MetadataType documentType) {
            return base.Channel.GetOriginalStringAsync(guidSession, guidDocument, documentType);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.TimbreFiscalDigital GetTimbre(string guidSession, string guidDocument) {
            return base.Channel.GetTimbre(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.TimbreFiscalDigital> GetTimbreAsync(string guidSession, string guidDocument) {
            return base.Channel.GetTimbreAsync(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationDocument GetValidationDocument(string guidSession, string guidDocument) {
            return base.Channel.GetValidationDocument(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.ValidationDocument> GetValidationDocumentAsync(string guidSession, string guidDocument) {
            return base.Channel.GetValidationDocumentAsync(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public bool HasValidationDocument(string guidSession, string guidDocument) {
            return base.Channel.HasValidationDocument(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> HasValidationDocumentAsync(string guidSession, string guidDocument) {
            return base.Channel.HasValidationDocumentAsync(guidSession, guidDocument);
        }
        
        /// <remarks/>
        public void LockCertificate(string guidSession, string guidCertificate, bool lockDocument) {
            base.Channel.LockCertificate(guidSession, guidCertificate, lockDocument);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task LockCertificateAsync(string guidSession, string guidCertificate, bool lockDocument) {
            return base.Channel.LockCertificateAsync(guidSession, guidCertificate, lockDocument);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.InformationList getStatusMetadataInfo(string NameList) {
            return base.Channel.getStatusMetadataInfo(NameList);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.InformationList> getStatusMetadataInfoAsync(string NameList) {
            return base.Channel.getStatusMetadataInfoAsync(NameList);
        }
        
        /// <remarks/>
        public void startDownloadList(string NameList) {
            base.Channel.startDownloadList(NameList);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task startDownloadListAsync(string NameList) {
            return base.Channel.startDownloadListAsync(NameList);
        }
        
        /// <remarks/>
        public string SetDocuments(string guidSession, string objectPath) {
            return base.Channel.SetDocuments(guidSession, objectPath);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> SetDocumentsAsync(string guidSession, string objectPath) {
            return base.Channel.SetDocumentsAsync(guidSession, objectPath);
        }
        
        /// <remarks/>
        public string SetDocumentsIssued(string guidSession, string objectPath) {
            return base.Channel.SetDocumentsIssued(guidSession, objectPath);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> SetDocumentsIssuedAsync(string guidSession, string objectPath) {
            return base.Channel.SetDocumentsIssuedAsync(guidSession, objectPath);
        }
        
        /// <remarks/>
        public string SetDocumentsWithStatus(string guidSession, string objectPath, string metadataStatus) {
            return base.Channel.SetDocumentsWithStatus(guidSession, objectPath, metadataStatus);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> SetDocumentsWithStatusAsync(string guidSession, string objectPath, string metadataStatus) {
            return base.Channel.SetDocumentsWithStatusAsync(guidSession, objectPath, metadataStatus);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLResponse DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocument_XML(DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest request) {
            return base.Channel.SetDocument_XML(request);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationDocument[] SetDocument_XML(string guidSession, DownloadCfdi.ADD.StampServiceReference.UploadDocument document) {
            DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest();
            inValue.guidSession = guidSession;
            inValue.document = document;
            DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocument_XML(inValue);
            return retVal.SetDocument_XMLResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocument_XMLAsync(DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest request) {
            return base.Channel.SetDocument_XMLAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLResponse> SetDocument_XMLAsync(string guidSession, DownloadCfdi.ADD.StampServiceReference.UploadDocument document) {
            DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocument_XMLRequest();
            inValue.guidSession = guidSession;
            inValue.document = document;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocument_XMLAsync(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.SetDocuments_outResponse DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocuments_out(DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest request) {
            return base.Channel.SetDocuments_out(request);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationDocument[] SetDocuments_out(string guid) {
            DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest();
            inValue.guid = guid;
            DownloadCfdi.ADD.StampServiceReference.SetDocuments_outResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocuments_out(inValue);
            return retVal.SetDocuments_outResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocuments_outResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocuments_outAsync(DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest request) {
            return base.Channel.SetDocuments_outAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocuments_outResponse> SetDocuments_outAsync(string guid) {
            DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocuments_outRequest();
            inValue.guid = guid;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocuments_outAsync(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outResponse DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocumentsMetadataStreaming_out(DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest request) {
            return base.Channel.SetDocumentsMetadataStreaming_out(request);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationDocument[] SetDocumentsMetadataStreaming_out(string guid) {
            DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest();
            inValue.guid = guid;
            DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocumentsMetadataStreaming_out(inValue);
            return retVal.SetDocumentsMetadataStreaming_outResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.SetDocumentsMetadataStreaming_outAsync(DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest request) {
            return base.Channel.SetDocumentsMetadataStreaming_outAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outResponse> SetDocumentsMetadataStreaming_outAsync(string guid) {
            DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest inValue = new DownloadCfdi.ADD.StampServiceReference.SetDocumentsMetadataStreaming_outRequest();
            inValue.guid = guid;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).SetDocumentsMetadataStreaming_outAsync(inValue);
        }
        
        /// <remarks/>
        public string SetDocumentsMetadataStreaming(System.IO.Stream stream) {
            return base.Channel.SetDocumentsMetadataStreaming(stream);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> SetDocumentsMetadataStreamingAsync(System.IO.Stream stream) {
            return base.Channel.SetDocumentsMetadataStreamingAsync(stream);
        }
        
        /// <remarks/>
        public bool ValidateCertificatePassword(string guidSession, string guidCertificate, string password, string rfc) {
            return base.Channel.ValidateCertificatePassword(guidSession, guidCertificate, password, rfc);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ValidateCertificatePasswordAsync(string guidSession, string guidCertificate, string password, string rfc) {
            return base.Channel.ValidateCertificatePasswordAsync(guidSession, guidCertificate, password, rfc);
        }
        
        /// <remarks/>
        public bool ValidateCertificatePasswordBase(string guidSession, string guidCertificate, string password, string rfc) {
            return base.Channel.ValidateCertificatePasswordBase(guidSession, guidCertificate, password, rfc);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ValidateCertificatePasswordBaseAsync(string guidSession, string guidCertificate, string password, string rfc) {
            return base.Channel.ValidateCertificatePasswordBaseAsync(guidSession, guidCertificate, password, rfc);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationResult ValidateReceptionComprobante(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobante(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.ValidationResult> ValidateReceptionComprobanteAsync(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobanteAsync(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationResult ValidateReceptionComprobanteIssued(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobanteIssued(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.ValidationResult> ValidateReceptionComprobanteIssuedAsync(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobanteIssuedAsync(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.ValidationResult ValidateReceptionComprobanteWithoutValidation(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobanteWithoutValidation(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.ValidationResult> ValidateReceptionComprobanteWithoutValidationAsync(string XmlComprobanteBase64, string RFC) {
            return base.Channel.ValidateReceptionComprobanteWithoutValidationAsync(XmlComprobanteBase64, RFC);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodResponse DownloadCfdi.ADD.StampServiceReference.IStampService.GetDocFieldsUniqueInPeriod(DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest request) {
            return base.Channel.GetDocFieldsUniqueInPeriod(request);
        }
        
        /// <remarks/>
        public DownloadCfdi.ADD.StampServiceReference.MetadataField[] GetDocFieldsUniqueInPeriod(string guidSession, string[] fieldList, string rfc, string fromDate, string toDate) {
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest inValue = new DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest();
            inValue.guidSession = guidSession;
            inValue.fieldList = fieldList;
            inValue.rfc = rfc;
            inValue.fromDate = fromDate;
            inValue.toDate = toDate;
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).GetDocFieldsUniqueInPeriod(inValue);
            return retVal.GetDocFieldsUniqueInPeriodResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.GetDocFieldsUniqueInPeriodAsync(DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest request) {
            return base.Channel.GetDocFieldsUniqueInPeriodAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodResponse> GetDocFieldsUniqueInPeriodAsync(string guidSession, string[] fieldList, string rfc, string fromDate, string toDate) {
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest inValue = new DownloadCfdi.ADD.StampServiceReference.GetDocFieldsUniqueInPeriodRequest();
            inValue.guidSession = guidSession;
            inValue.fieldList = fieldList;
            inValue.rfc = rfc;
            inValue.fromDate = fromDate;
            inValue.toDate = toDate;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).GetDocFieldsUniqueInPeriodAsync(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodResponse DownloadCfdi.ADD.StampServiceReference.IStampService.GetDocFieldsInPeriod(DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest request) {
            return base.Channel.GetDocFieldsInPeriod(request);
        }
        
        /// <remarks/>
        public string[] GetDocFieldsInPeriod(string guidSession, string fieldName, string rfc, string fromDate, string toDate, int fromDoc, int toDoc) {
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest inValue = new DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest();
            inValue.guidSession = guidSession;
            inValue.fieldName = fieldName;
            inValue.rfc = rfc;
            inValue.fromDate = fromDate;
            inValue.toDate = toDate;
            inValue.fromDoc = fromDoc;
            inValue.toDoc = toDoc;
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).GetDocFieldsInPeriod(inValue);
            return retVal.GetDocFieldsInPeriodResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.GetDocFieldsInPeriodAsync(DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest request) {
            return base.Channel.GetDocFieldsInPeriodAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodResponse> GetDocFieldsInPeriodAsync(string guidSession, string fieldName, string rfc, string fromDate, string toDate, int fromDoc, int toDoc) {
            DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest inValue = new DownloadCfdi.ADD.StampServiceReference.GetDocFieldsInPeriodRequest();
            inValue.guidSession = guidSession;
            inValue.fieldName = fieldName;
            inValue.rfc = rfc;
            inValue.fromDate = fromDate;
            inValue.toDate = toDate;
            inValue.fromDoc = fromDoc;
            inValue.toDoc = toDoc;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).GetDocFieldsInPeriodAsync(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCfdi.ADD.StampServiceReference.DocumentsExistResponse DownloadCfdi.ADD.StampServiceReference.IStampService.DocumentsExist(DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest request) {
            return base.Channel.DocumentsExist(request);
        }
        
        /// <remarks/>
        public string[] DocumentsExist(string guidSession, string[] uuidList) {
            DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest inValue = new DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest();
            inValue.guidSession = guidSession;
            inValue.uuidList = uuidList;
            DownloadCfdi.ADD.StampServiceReference.DocumentsExistResponse retVal = ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).DocumentsExist(inValue);
            return retVal.DocumentsExistResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.DocumentsExistResponse> DownloadCfdi.ADD.StampServiceReference.IStampService.DocumentsExistAsync(DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest request) {
            return base.Channel.DocumentsExistAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<DownloadCfdi.ADD.StampServiceReference.DocumentsExistResponse> DocumentsExistAsync(string guidSession, string[] uuidList) {
            DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest inValue = new DownloadCfdi.ADD.StampServiceReference.DocumentsExistRequest();
            inValue.guidSession = guidSession;
            inValue.uuidList = uuidList;
            return ((DownloadCfdi.ADD.StampServiceReference.IStampService)(this)).DocumentsExistAsync(inValue);
        }
    }
}
