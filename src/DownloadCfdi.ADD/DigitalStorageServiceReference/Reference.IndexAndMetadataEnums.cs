namespace DownloadCfdi.ADD.DigitalStorageServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SearcherParamType {
        
        RFC,
        
        SERIE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SortFieldType {
        
        BYTE,
        
        INT,
        
        STRING,
        
        CUSTOM,
        
        FLOAT,
        
        LONG,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum RecordCSDStatusEdo_certificado {
        
        Activo,
        
        Revocado,
        
        Caduco,
        
        NA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum IndexScope {
        
        UNDEFINED,
        
        LOCAL,
        
        WINDOWS_AZURE_CLOUD,
        
        AMAZON,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TagType {
        
        STRING,
        
        CUSTOMIZED,
        
        INFORMATION_LIST,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataAppsAppType {
        
        NA,
        
        MetadataEstatusApp,
        
        ReferenceApp,
        
        NotesApp,
        
        UserResponsibleApp,
        
        NoPaymentStatusApp,
        
        ValidationStatus,
        
        SourceFile,
        
        AdditionalNominas,
        
        AdditionalAccounting,
        
        ProcessApp,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.britevex.com")]
    public enum MetadataAppType {
        
        NA,
        
        MetadataEstatusApp,
        
        ReferenceApp,
        
        NotesApp,
        
        UserResponsibleApp,
        
        NoPaymentStatusApp,
        
        ValidationStatus,
        
        SourceFile,
        
        AdditionalNominas,
        
        AdditionalAccounting,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataDocumentRefApplicationType {
        
        NA,
        
        Comercial,
        
        Contabilidad,
        
        Bancos,
        
        ADD,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MetadataDocumentRefApplicationType", Namespace="http://www.britevex.com")]
    public enum MetadataDocumentRefApplicationType1 {
        
        NA,
        
        Comercial,
        
        Contabilidad,
        
        Bancos,
        
        ADD,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataDocumentRefAggregationType {
        
        Asc,
        
        Desc,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataFilePermissions {
        
        R,
        
        W,
        
        RW,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataStatus {
        
        active,
        
        inactive,
        
        canceled,
        
        deleted,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MetadataType", Namespace="http://www.britevex.com")]
    public enum MetadataType1 {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.britevex.com")]
    public enum MetadataVisibility {
        
        t_public,
        
        t_private,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum MemberTagType {
        
        COMPANY_NAME,
        
        RFC,

        COMPANY_PATH
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum MemberType {
        
        GROUP,
        
        USER,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ViewType {
        
        Emitidos,
        
        Recibidos,
        
        OtrosDoctos,
        
        Referenciados,
        
        Observaciones,
        
        MetadataApp,
        
        ReciboNomina,
    }
}
