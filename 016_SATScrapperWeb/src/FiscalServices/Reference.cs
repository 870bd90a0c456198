namespace SATScrapper.Web.FiscalServices {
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/StampingBase", ReplyAction="http://tempuri.org/IStampService/StampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string StampingBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo, AdditionalNominas value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/Issue", ReplyAction="http://tempuri.org/IStampService/IssueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string Issue(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/IssueBase", ReplyAction="http://tempuri.org/IStampService/IssueBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string IssueBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStamping", ReplyAction="http://tempuri.org/IStampService/CancelStampingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string CancelStamping(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/CancelStampingBase", ReplyAction="http://tempuri.org/IStampService/CancelStampingBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string CancelStampingBase(string guidSession, string guidCertificate, string password, Cancelacion cancelacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetProgressSetDocuments", ReplyAction="http://tempuri.org/IStampService/GetProgressSetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        QueueProgress GetProgressSetDocuments(string guidSession, string guidQueue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetCurrenPactDateTime", ReplyAction="http://tempuri.org/IStampService/GetCurrenPactDateTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        System.DateTime GetCurrenPactDateTime(string guidSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetOriginalString", ReplyAction="http://tempuri.org/IStampService/GetOriginalStringResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string GetOriginalString(string guidSession, string guidDocument, MetadataType documentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetTimbre", ReplyAction="http://tempuri.org/IStampService/GetTimbreResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        TimbreFiscalDigital GetTimbre(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/GetValidationDocument", ReplyAction="http://tempuri.org/IStampService/GetValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationDocument GetValidationDocument(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/HasValidationDocument", ReplyAction="http://tempuri.org/IStampService/HasValidationDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool HasValidationDocument(string guidSession, string guidDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/LockCertificate", ReplyAction="http://tempuri.org/IStampService/LockCertificateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        void LockCertificate(string guidSession, string guidCertificate, bool lockDocument);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/startDownloadList", ReplyAction="http://tempuri.org/IStampService/startDownloadListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        void startDownloadList(string NameList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/getStatusMetadataInfo", ReplyAction="http://tempuri.org/IStampService/getStatusMetadataInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        InformationList getStatusMetadataInfo(string NameList);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments", ReplyAction="http://tempuri.org/IStampService/SetDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocuments(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsIssued", ReplyAction="http://tempuri.org/IStampService/SetDocumentsIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocumentsIssued(string guidSession, string objectPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocumentsWithStatus", ReplyAction="http://tempuri.org/IStampService/SetDocumentsWithStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        string SetDocumentsWithStatus(string guidSession, string objectPath, string metadataStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocument_XML", ReplyAction="http://tempuri.org/IStampService/SetDocument_XMLResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDocument_XMLResponse SetDocument_XML(SetDocument_XMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/SetDocuments_out", ReplyAction="http://tempuri.org/IStampService/SetDocuments_outResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDocuments_outResponse SetDocuments_out(SetDocuments_outRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePassword", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool ValidateCertificatePassword(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateCertificatePasswordBase", ReplyAction="http://tempuri.org/IStampService/ValidateCertificatePasswordBaseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        bool ValidateCertificatePasswordBase(string guidSession, string guidCertificate, string password, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobante", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobante(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssued", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteIssuedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobanteIssued(string XmlComprobanteBase64, string RFC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidation", ReplyAction="http://tempuri.org/IStampService/ValidateReceptionComprobanteWithoutValidationRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        ValidationResult ValidateReceptionComprobanteWithoutValidation(string XmlComprobanteBase64, string RFC);
    }
}
