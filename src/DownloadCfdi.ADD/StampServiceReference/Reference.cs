namespace DownloadCfdi.ADD.StampServiceReference {
    using System;
    

    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum StatusQueue {
        
        Working,
        
        Failed,
        
        Finished,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum UploadDocumentStatus {
        
        NA,
        
        SinEmitir,
        
        Emitido,
        
        Timbrado,
        
        Cancelado,
        
        Temporal,
        
        Recibido,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    public enum TypeValidationResult {
        
        Error,
        
        Warning,
        
        OK,
        
        NA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ComprobanteTipoDeComprobante {
        
        ingreso,
        
        egreso,
        
        traslado,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ComprobanteTipoDeComprobante1 {
        
        ingreso,
        
        egreso,
        
        traslado,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ArrayOfComprobanteImpuestosTrasladoTrasladoImpuesto {
        
        IVA,
        
        IEPS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ArrayOfComprobanteImpuestosTrasladoTrasladoImpuesto1 {
        
        IVA,
        
        IEPS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ArrayOfComprobanteImpuestosRetencionRetencionImpuesto {
        
        ISR,
        
        IVA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ArrayOfComprobanteImpuestosRetencionRetencionImpuesto1 {
        
        ISR,
        
        IVA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.britevex.com")]
    public enum MetadataType {
        
        NA,
        
        CFD,
        
        CFDI,
        
        Certificate,
        
        Metadata,
        
        Acuse,
        
        TimbreFiscal,
        
        ValidationResult,
        
        Other,
        
        Accounting,
        
        Balanza,
        
        CatalogoCuentas,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FiscalServices.IStampService")]
    public interface IStampService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/Stamping", ReplyAction="http://tempuri.org/IStampService/StampingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string Stamping(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/Stamping", ReplyAction="http://tempuri.org/IStampService/StampingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> StampingAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/StampingBase", ReplyAction="http://tempuri.org/IStampService/StampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string StampingBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo, AdditionalNominas value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/StampingBase", ReplyAction="http://tempuri.org/IStampService/StampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> StampingBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo, AdditionalNominas value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/Issue", ReplyAction="http://tempuri.org/IStampService/IssueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string Issue(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/Issue", ReplyAction="http://tempuri.org/IStampService/IssueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> IssueAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/IssueBase", ReplyAction="http://tempuri.org/IStampService/IssueBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string IssueBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/IssueBase", ReplyAction="http://tempuri.org/IStampService/IssueBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> IssueBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStamping", ReplyAction="http://tempuri.org/IStampService/CancelStampingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string CancelStamping(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStamping", ReplyAction="http://tempuri.org/IStampService/CancelStampingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> CancelStampingAsync(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStampingBase", ReplyAction="http://tempuri.org/IStampService/CancelStampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string CancelStampingBase(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStampingBase", ReplyAction="http://tempuri.org/IStampService/CancelStampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> CancelStampingBaseAsync(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetProgressSetDocuments", ReplyAction="http://tempuri.org/IStampService/GetProgressSetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        QueueProgress GetProgressSetDocuments(string guidSession, string guidQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetProgressSetDocuments", ReplyAction="http://tempuri.org/IStampService/GetProgressSetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<QueueProgress> GetProgressSetDocumentsAsync(string guidSession, string guidQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetCurrenPactDateTime", ReplyAction="http://tempuri.org/IStampService/GetCurrenPactDateTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.DateTime GetCurrenPactDateTime(string guidSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetCurrenPactDateTime", ReplyAction="http://tempuri.org/IStampService/GetCurrenPactDateTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<System.DateTime> GetCurrenPactDateTimeAsync(string guidSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetOriginalString", ReplyAction="http://tempuri.org/IStampService/GetOriginalStringResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string GetOriginalString(string guidSession, string guidDocument, MetadataType documentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetOriginalString", ReplyAction="http://tempuri.org/IStampService/GetOriginalStringResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> GetOriginalStringAsync(string guidSession, string guidDocument, MetadataType documentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetTimbre", ReplyAction="http://tempuri.org/IStampService/GetTimbreResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        TimbreFiscalDigital GetTimbre(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetTimbre", ReplyAction="http://tempuri.org/IStampService/GetTimbreResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<TimbreFiscalDigital> GetTimbreAsync(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetValidationDocument", ReplyAction="http://tempuri.org/IStampService/GetValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationDocument GetValidationDocument(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetValidationDocument", ReplyAction="http://tempuri.org/IStampService/GetValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<ValidationDocument> GetValidationDocumentAsync(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/HasValidationDocument", ReplyAction="http://tempuri.org/IStampService/HasValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool HasValidationDocument(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/HasValidationDocument", ReplyAction="http://tempuri.org/IStampService/HasValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<bool> HasValidationDocumentAsync(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/LockCertificate", ReplyAction="http://tempuri.org/IStampService/LockCertificateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        void LockCertificate(string guidSession, string guidCertificate, bool lockDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/LockCertificate", ReplyAction="http://tempuri.org/IStampService/LockCertificateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task LockCertificateAsync(string guidSession, string guidCertificate, bool lockDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/startDownloadList", ReplyAction="http://tempuri.org/IStampService/startDownloadListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        void startDownloadList(string NameList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/startDownloadList", ReplyAction="http://tempuri.org/IStampService/startDownloadListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task startDownloadListAsync(string NameList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/getStatusMetadataInfo", ReplyAction="http://tempuri.org/IStampService/getStatusMetadataInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        InformationList getStatusMetadataInfo(string NameList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/getStatusMetadataInfo", ReplyAction="http://tempuri.org/IStampService/getStatusMetadataInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<InformationList> getStatusMetadataInfoAsync(string NameList);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments", ReplyAction="http://tempuri.org/IStampService/SetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocuments(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments", ReplyAction="http://tempuri.org/IStampService/SetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> SetDocumentsAsync(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsIssued", ReplyAction="http://tempuri.org/IStampService/SetDocumentsIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocumentsIssued(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsIssued", ReplyAction="http://tempuri.org/IStampService/SetDocumentsIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> SetDocumentsIssuedAsync(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsWithStatus", ReplyAction="http://tempuri.org/IStampService/SetDocumentsWithStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocumentsWithStatus(string guidSession, string objectPath, string metadataStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsWithStatus", ReplyAction="http://tempuri.org/IStampService/SetDocumentsWithStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<string> SetDocumentsWithStatusAsync(string guidSession, string objectPath, string metadataStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocument_XML", ReplyAction="http://tempuri.org/IStampService/SetDocument_XMLResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDocument_XMLResponse SetDocument_XML(SetDocument_XMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocument_XML", ReplyAction="http://tempuri.org/IStampService/SetDocument_XMLResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SetDocument_XMLResponse> SetDocument_XMLAsync(SetDocument_XMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments_out", ReplyAction="http://tempuri.org/IStampService/SetDocuments_outResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDocuments_outResponse SetDocuments_out(SetDocuments_outRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments_out", ReplyAction="http://tempuri.org/IStampService/SetDocuments_outResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SetDocuments_outResponse> SetDocuments_outAsync(SetDocuments_outRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePassword", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool ValidateCertificatePassword(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePassword", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<bool> ValidateCertificatePasswordAsync(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePasswordBase", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool ValidateCertificatePasswordBase(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePasswordBase", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<bool> ValidateCertificatePasswordBaseAsync(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobante", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobante(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobante", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<ValidationResult> ValidateReceptionComprobanteAsync(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssued", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobanteIssued(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssued", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<ValidationResult> ValidateReceptionComprobanteIssuedAsync(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidation", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidationRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobanteWithoutValidation(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidation", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidationRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.Threading.Tasks.Task<ValidationResult> ValidateReceptionComprobanteWithoutValidationAsync(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetDocFieldsUniqueInPeriod", ReplyAction="http://tempuri.org/IStampService/GetDocFieldsUniqueInPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocFieldsUniqueInPeriodResponse GetDocFieldsUniqueInPeriod(GetDocFieldsUniqueInPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetDocFieldsUniqueInPeriod", ReplyAction="http://tempuri.org/IStampService/GetDocFieldsUniqueInPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDocFieldsUniqueInPeriodResponse> GetDocFieldsUniqueInPeriodAsync(GetDocFieldsUniqueInPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetDocFieldsInPeriod", ReplyAction="http://tempuri.org/IStampService/GetDocFieldsInPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocFieldsInPeriodResponse GetDocFieldsInPeriod(GetDocFieldsInPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetDocFieldsInPeriod", ReplyAction="http://tempuri.org/IStampService/GetDocFieldsInPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDocFieldsInPeriodResponse> GetDocFieldsInPeriodAsync(GetDocFieldsInPeriodRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/DocumentsExist", ReplyAction="http://tempuri.org/IStampService/DocumentsExistResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DocumentsExistResponse DocumentsExist(DocumentsExistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/DocumentsExist", ReplyAction="http://tempuri.org/IStampService/DocumentsExistResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DocumentsExistResponse> DocumentsExistAsync(DocumentsExistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming_out", ReplyAction="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming_outResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDocumentsMetadataStreaming_outResponse SetDocumentsMetadataStreaming_out(SetDocumentsMetadataStreaming_outRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming_out", ReplyAction="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming_outResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SetDocumentsMetadataStreaming_outResponse> SetDocumentsMetadataStreaming_outAsync(SetDocumentsMetadataStreaming_outRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming", ReplyAction="http://tempuri.org/IStampService/SetDocumentsMetadataStreamingResponse")]
        string SetDocumentsMetadataStreaming(System.IO.Stream stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsMetadataStreaming", ReplyAction="http://tempuri.org/IStampService/SetDocumentsMetadataStreamingResponse")]
        System.Threading.Tasks.Task<string> SetDocumentsMetadataStreamingAsync(System.IO.Stream stream);
    }

    // Data types of the contract. Only MetadataField and the request/response wrappers carry what this
    // program sends or reads; the other types go through no job here and hold no members.
    public class Comprobante { }
    public class Comprobante1 { }
    public class AdditionalNominas { }
    public class Cancelacion { }
    public class QueueProgress { }
    public class TimbreFiscalDigital { }
    public class ValidationDocument { }
    public class InformationList { }
    public class ValidationResult { }
    public class UploadDocument { }

    public class MetadataField {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }

    public class SetDocument_XMLRequest { public string guidSession; public UploadDocument document; }
    public class SetDocument_XMLResponse { public ValidationDocument[] SetDocument_XMLResult; }
    public class SetDocuments_outRequest { public string guid; }
    public class SetDocuments_outResponse { public ValidationDocument[] SetDocuments_outResult; }
    public class SetDocumentsMetadataStreaming_outRequest { public string guid; }
    public class SetDocumentsMetadataStreaming_outResponse { public ValidationDocument[] SetDocumentsMetadataStreaming_outResult; }
    public class GetDocFieldsUniqueInPeriodRequest { public string guidSession; public string[] fieldList; public string rfc; public string fromDate; public string toDate; }
    public class GetDocFieldsUniqueInPeriodResponse { public MetadataField[] GetDocFieldsUniqueInPeriodResult; }
    public class GetDocFieldsInPeriodRequest { public string guidSession; public string fieldName; public string rfc; public string fromDate; public string toDate; public int fromDoc; public int toDoc; }
    public class GetDocFieldsInPeriodResponse { public string[] GetDocFieldsInPeriodResult; }
    public class DocumentsExistRequest { public string guidSession; public string[] uuidList; }
    public class DocumentsExistResponse { public string[] DocumentsExistResult; }
}
