/*
 * Talks to a remote digital-storage service through a WCF client proxy, and defines the XML-mapped
 * enums and data shapes that travel over it. DigitalStorageClient inherits ClientBase, which
 * builds a channel either from an endpoint configuration or from an explicit binding and address.
 * Every public operation forwards its arguments to that channel and returns the reply unchanged.
 * Some operations use a wrapped message: their public method packs the arguments into a Request
 * object, sends it through the explicit IDigitalStorage member of the same name, and unwraps the
 * single Result field of the Response. Many operations take a session string first; the proxy
 * keeps no session of its own, so the caller passes it on every call.
 */
namespace DownloadCfdi.ADD.DigitalStorageServiceReference {
    using System;
    
    
    /// <summary>
    /// Document status as GetDocumentStatus returns it. The XML serializer reads and writes these
    /// members by name, so renaming a member changes the value on the wire. Reordering the members
    /// changes only the integers that code casting to int would see. A reply carrying a name that
    /// is not listed here fails to deserialize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum GetDocumentStatusResponseGetDocumentStatusResult {
        
        /// <summary>
        /// Being first, NA is 0, which makes it the value of an unassigned field of this enum.
        /// </summary>
        NA,
        
        SinEmitir,
        
        Emitido,
        
        Timbrado,
        
        Cancelado,
        
        Temporal,
        
        Recibido,
    }
    
    /// <summary>
    /// Same members in the same order as GetDocumentStatusResponseGetDocumentStatusResult, but a
    /// separate CLR type, since each anonymous schema type gets its own enum. Converting between
    /// the two needs a cast or a name lookup. Because the order matches, a cast lands on the same
    /// member: Timbrado is 3 in both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum ActualStatusStatus {
        
        NA,
        
        SinEmitir,
        
        Emitido,
        
        Timbrado,
        
        Cancelado,
        
        Temporal,
        
        Recibido,
    }
    
    /// <summary>
    /// Certificate kind. NA is last here, so the default value 0 of this enum is CSD, not NA. Code
    /// that treats an unset field as unknown must check for that explicitly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum CertificateSATType {
        
        CSD,
        
        FIEL,
        
        NA,
    }
    
    /// <summary>
    /// As with CertificateSATType, NA is last, so an unassigned value of this enum reads as Activo
    /// (0), not NA.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum CertificateInfoActualCSDStatus {
        
        Activo,
        
        Revocado,
        
        Caduco,
        
        NA,
    }
    
    /// <summary>
    /// Default value 0 is PUBLIC. The XML text is the member name exactly, in capitals.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum AccessibilityType {
        
        PUBLIC,
        
        PRIVATE,
        
        OTHER,
    }
    
    /// <summary>
    /// NOMINAS comes after OTHER, so its integer is 4 and OTHER is 3. A cast from an int follows
    /// that order: (ApplicationType)3 is OTHER.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ApplicationType {
        
        COMERCIAL,
        
        CONTABILIDAD,
        
        BANCOS,
        
        OTHER,
        
        NOMINAS,
    }
    
    /// <summary>
    /// Sort direction nested in a document-reference array type. It lives under a namespace
    /// different from the tempuri one used by most enums here. Asc is 0 and so the default.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.contpaqi.com")]
    public enum ArrayOfMetadataDocumentRefDocumentRefAggregationType {
        
        Asc,
        
        Desc,
    }
    
    /// <summary>
    /// Same four members and order as CertificateInfoActualCSDStatus. This XmlType sets no
    /// Namespace, so it maps to an unqualified schema type and stays a distinct CLR type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HeaderPublicCertActualCSDStatusField {
        
        Activo,
        
        Revocado,
        
        Caduco,
        
        NA,
    }
    
    /// <summary>
    /// Its names differ from ApplicationType in case and in set: Comercial here against COMERCIAL
    /// there, and ADD has no counterpart there. OTHER and NOMINAS have none here. Converting by
    /// name therefore needs a case-insensitive parse and a fallback, and a cast maps by position
    /// instead: 1 is Comercial here but CONTABILIDAD there.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.contpaqi.com")]
    public enum ArrayOfMetadataDocumentRefDocumentRefApplicationType {
        
        NA,
        
        Comercial,
        
        Contabilidad,
        
        Bancos,
        
        ADD,
    }
    
    /// <summary>
    /// One of a pair with identical members that differ only in XML namespace. The copy suffixed 1
    /// binds to the other comprobante schema version, and the serializer needs separate CLR types
    /// to tell the namespaces apart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ArrayOfComprobanteImpuestosRetencionRetencionImpuesto {
        
        ISR,
        
        IVA,
    }
    
    /// <summary>
    /// Twin of ArrayOfComprobanteImpuestosRetencionRetencionImpuesto, bound to the other schema
    /// namespace. ISR is 0 in both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ArrayOfComprobanteImpuestosRetencionRetencionImpuesto1 {
        
        ISR,
        
        IVA,
    }
    
    /// <summary>
    /// Transferred-tax kinds for one schema namespace. Its suffixed twin below carries the same
    /// members for the other namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ArrayOfComprobanteImpuestosTrasladoTrasladoImpuesto {
        
        IVA,
        
        IEPS,
    }
    
    /// <summary>
    /// Twin of ArrayOfComprobanteImpuestosTrasladoTrasladoImpuesto for the other namespace. IVA is
    /// 0 in both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ArrayOfComprobanteImpuestosTrasladoTrasladoImpuesto1 {
        
        IVA,
        
        IEPS,
    }
    
    /// <summary>
    /// The members are lowercase because the XML text must match the member name exactly.
    /// Capitalizing one would break reading and writing of that value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    public enum ComprobanteTipoDeComprobante {
        
        ingreso,
        
        egreso,
        
        traslado,
    }
    
    /// <summary>
    /// Same three values as ComprobanteTipoDeComprobante, bound to the other schema namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/2")]
    public enum ComprobanteTipoDeComprobante1 {
        
        ingreso,
        
        egreso,
        
        traslado,
    }
    
    /// <summary>
    /// Progress state returned by GetBackupRestoreStatus. SinIniciar is 0, so an unassigned
    /// variable of this type reads as not started.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum GetBackupRestoreStatusResponseGetBackupRestoreStatusResult {
        
        SinIniciar,
        
        EnProceso,
        
        Terminado,
    }
    
    /// <summary>
    /// File type requested by ExportDocumentDSL. The members serialize by name: XLSX goes out as
    /// the text XLSX.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public enum ExportDocumentDSLDocumentType {
        
        ZIP,
        
        RAR,
        
        TXT,
        
        PDF,
        
        XML,
        
        XLS,
        
        XLSX,
        
        DOC,
        
        DOCX,
        
        /// <summary>
        /// XmlEnum maps this member to an empty XML value, since an empty name cannot be a C#
        /// identifier. Item is how an empty value is sent or read back.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
    
    /// <summary>
    /// Proxy over the IDigitalStorage contract. Its methods hold no state beyond what ClientBase
    /// keeps, namely the channel and its open or faulted state. As with any ClientBase, a faulted
    /// instance cannot be reused: callers create a new client after a communication failure.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DigitalStorageClient : System.ServiceModel.ClientBase<IDigitalStorage>, IDigitalStorage {
        
        /// <summary>
        /// Uses the single client endpoint for IDigitalStorage found in the application
        /// configuration; construction fails if there is none or more than one.
        /// </summary>
        public DigitalStorageClient() {
        }
        
        /// <summary>
        /// Picks the named client endpoint from configuration, for when several are defined for
        /// this contract.
        /// </summary>
        public DigitalStorageClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes binding and behaviors from the named configuration but overrides the address with
        /// this string.
        /// </summary>
        public DigitalStorageClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, with the address already parsed into an EndpointAddress.
        /// </summary>
        public DigitalStorageClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client with no configuration file at all, from the binding and address given
        /// in code.
        /// </summary>
        public DigitalStorageClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Returns the Comprobante type, while GetComprobanteCFD returns Comprobante1. The two
        /// documents come back as different CLR types and cannot be used interchangeably.
        /// </summary>
        public Comprobante GetComprobanteCFDI(string guidSession, string guidDocument) {
            return base.Channel.GetComprobanteCFDI(guidSession, guidDocument);
        }
        
        public Comprobante1 GetComprobanteCFD(string guidSession, string guidDocument) {
            return base.Channel.GetComprobanteCFD(guidSession, guidDocument);
        }
        
        public Acuse GetAcuse(string guidSession, string guidDocument) {
            return base.Channel.GetAcuse(guidSession, guidDocument);
        }
        
        /// <summary>
        /// Returns the status enum directly. GetActualDocumentStatus below returns an ActualStatus
        /// object for the same session and document arguments.
        /// </summary>
        public GetDocumentStatusResponseGetDocumentStatusResult GetDocumentStatus(string guidSession, string guidDocument) {
            return base.Channel.GetDocumentStatus(guidSession, guidDocument);
        }
        
        public ActualStatus GetActualDocumentStatus(string guidSession, string guidDocument) {
            return base.Channel.GetActualDocumentStatus(guidSession, guidDocument);
        }
        
        public CertificateInfo GetCertificateInfo(string guidSession, string guidCertificate) {
            return base.Channel.GetCertificateInfo(guidSession, guidCertificate);
        }
        
        /// <summary>
        /// Takes only the session, with no document or certificate argument, and returns an array
        /// of CertificateInfo.
        /// </summary>
        public CertificateInfo[] GetCertificateList(string guidSession) {
            return base.Channel.GetCertificateList(guidSession);
        }
        
        public string GetXMLDocument(string guidSession, string guidDocument) {
            return base.Channel.GetXMLDocument(guidSession, guidDocument);
        }
        
        /// <summary>
        /// Same return type as GetComprobanteCFDI, but the second argument is named uuidDocument
        /// rather than guidDocument.
        /// </summary>
        public Comprobante GetComprobanteCFDIByUUID(string guidSession, string uuidDocument) {
            return base.Channel.GetComprobanteCFDIByUUID(guidSession, uuidDocument);
        }
        
        public Metadata GetMetadata(string guidSession, string guidDocument) {
            return base.Channel.GetMetadata(guidSession, guidDocument);
        }
        
        /// <summary>
        /// Takes the same session, document and MetadataAppType arguments as SetMetadataApp and
        /// RemoveMetadataApp, and returns the value as a plain string.
        /// </summary>
        public string GetMetadataApp(string guidSession, string guidDocument, MetadataAppType type) {
            return base.Channel.GetMetadataApp(guidSession, guidDocument, type);
        }
        
        public MetadataType1 GetDocumentType(string guidSession, string guidDocument) {
            return base.Channel.GetDocumentType(guidSession, guidDocument);
        }
        
        public bool IsAssociated(string guidSession, string guidDocument) {
            return base.Channel.IsAssociated(guidSession, guidDocument);
        }
        
        /// <summary>
        /// Count, full list and paged list for one guidReference are three separate round trips. A
        /// count read first is not guaranteed to match a later list.
        /// </summary>
        public int GetAssociatedDocumentsCount(string guidSession, string guidReference) {
            return base.Channel.GetAssociatedDocumentsCount(guidSession, guidReference);
        }
        
        public DocumentRef[] GetAssociatedDocuments(string guidSession, string guidReference) {
            return base.Channel.GetAssociatedDocuments(guidSession, guidReference);
        }
        
        public DocumentRef[] GetAssociatedDocumentsPaging(string guidSession, string guidReference, Paging paging, string sortKeyword, bool SortReverse, SortFieldType sortFieldType) {
            return base.Channel.GetAssociatedDocumentsPaging(guidSession, guidReference, paging, sortKeyword, SortReverse, sortFieldType);
        }
        
        /// <summary>
        /// Hidden from IntelliSense and reachable only through an IDigitalStorage cast. The public
        /// overload below calls it after building the request.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAssociatedDocumentsRPCResponse IDigitalStorage.GetAssociatedDocumentsRPC(GetAssociatedDocumentsRPCRequest request) {
            return base.Channel.GetAssociatedDocumentsRPC(request);
        }
        
        /// <summary>
        /// Packs the two strings into GetAssociatedDocumentsRPCRequest, sends it through the
        /// explicit member above and returns only the GetAssociatedDocumentsRPCResult array from
        /// the response.
        /// </summary>
        public DocumentRef[] GetAssociatedDocumentsRPC(string guidSession, string guidReference) {
            GetAssociatedDocumentsRPCRequest inValue = new GetAssociatedDocumentsRPCRequest();
            inValue.guidSession = guidSession;
            inValue.guidReference = guidReference;
            GetAssociatedDocumentsRPCResponse retVal = ((IDigitalStorage)(this)).GetAssociatedDocumentsRPC(inValue);
            return retVal.GetAssociatedDocumentsRPCResult;
        }
        
        public MetadataDocumentRef[] GetDocumentRefs(string guidSession, string guidDocument) {
            return base.Channel.GetDocumentRefs(guidSession, guidDocument);
        }
        
        public PVResultHeader GetDocumentRefsView(string guidSession, string guidDocument) {
            return base.Channel.GetDocumentRefsView(guidSession, guidDocument);
        }
        
        public void DeleteDocumentCFDI(string guidSession, string guidDocument) {
            base.Channel.DeleteDocumentCFDI(guidSession, guidDocument);
        }
        
        public void RemoveMetadataApp(string guidSession, string guidDocument, MetadataAppType type) {
            base.Channel.RemoveMetadataApp(guidSession, guidDocument, type);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveMetadataAppsResponse IDigitalStorage.RemoveMetadataApps(RemoveMetadataAppsRequest request) {
            return base.Channel.RemoveMetadataApps(request);
        }
        
        /// <summary>
        /// RemoveMetadataAppsResponse holds no fields, so this overload returns void. A failed call
        /// surfaces as an exception from the channel.
        /// </summary>
        public void RemoveMetadataApps(string guidSession, string[] guidDocuments, MetadataAppType type) {
            RemoveMetadataAppsRequest inValue = new RemoveMetadataAppsRequest();
            inValue.guidSession = guidSession;
            inValue.guidDocuments = guidDocuments;
            inValue.type = type;
            RemoveMetadataAppsResponse retVal = ((IDigitalStorage)(this)).RemoveMetadataApps(inValue);
        }
        
        public void RemoveReference(string guidSession, string guidDocument, string guidReference) {
            base.Channel.RemoveReference(guidSession, guidDocument, guidReference);
        }
        
        /// <summary>
        /// Note the near-identical names: RemoveAllReferencesByGuid takes an array of references,
        /// and RemoveAllReferenceByGuid below takes a single one.
        /// </summary>
        public void RemoveAllReferencesByGuid(string guidSession, string[] references) {
            base.Channel.RemoveAllReferencesByGuid(guidSession, references);
        }
        
        public void RemoveAllReferenceByGuid(string guidSession, string guidReference) {
            base.Channel.RemoveAllReferenceByGuid(guidSession, guidReference);
        }
        
        public void RemoveAllReferencesByApplication(string guidSession, MetadataDocumentRefApplicationType1 appType) {
            base.Channel.RemoveAllReferencesByApplication(guidSession, appType);
        }
        
        /// <summary>
        /// SetCertificate and SetCertificateBase share one signature but are distinct service
        /// operations. The four strings go to the service as given.
        /// </summary>
        public string SetCertificate(string guidSession, string cer, string key, string password) {
            return base.Channel.SetCertificate(guidSession, cer, key, password);
        }
        
        public string SetCertificateBase(string guidSession, string cer, string key, string password) {
            return base.Channel.SetCertificateBase(guidSession, cer, key, password);
        }
        
        public string SetPublicCertificate(string cer) {
            return base.Channel.SetPublicCertificate(cer);
        }
        
        public RecordCSDStatus GetFullCSDStatus(string SerialNumber) {
            return base.Channel.GetFullCSDStatus(SerialNumber);
        }
        
        public CertificadoPublico SearchPublicCertificateBySerie(string Serial) {
            return base.Channel.SearchPublicCertificateBySerie(Serial);
        }
        
        public ValidatePublicCerResponse ValidatePublicCertificate(string cer) {
            return base.Channel.ValidatePublicCertificate(cer);
        }
        
        /// <summary>
        /// from, to and the sort arguments pass through unchanged. Nothing here checks that from is
        /// not greater than to.
        /// </summary>
        public ListHeadersPublicCert SearchPublicCertificateDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType) {
            return base.Channel.SearchPublicCertificateDSL(guidSession, keyword, from, to, sortkeyword, sortAsc, sortFieldType);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SetDocumentsResponse IDigitalStorage.SetDocuments(SetDocumentsRequest request) {
            return base.Channel.SetDocuments(request);
        }
        
        /// <summary>
        /// Wraps session and objectPath into SetDocumentsRequest and returns the string array from
        /// SetDocumentsResult.
        /// </summary>
        public string[] SetDocuments(string guidSession, string objectPath) {
            SetDocumentsRequest inValue = new SetDocumentsRequest();
            inValue.guidSession = guidSession;
            inValue.objectPath = objectPath;
            SetDocumentsResponse retVal = ((IDigitalStorage)(this)).SetDocuments(inValue);
            return retVal.SetDocumentsResult;
        }
        
        public void LockCertificate(string guidSession, string guidCertificate, bool lockDocument) {
            base.Channel.LockCertificate(guidSession, guidCertificate, lockDocument);
        }
        
        public void SetMetadataApp(string guidSession, string guidDocument, MetadataAppType type, string value) {
            base.Channel.SetMetadataApp(guidSession, guidDocument, type, value);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SetMetadataAppsResponse IDigitalStorage.SetMetadataApps(SetMetadataAppsRequest request) {
            return base.Channel.SetMetadataApps(request);
        }
        
        /// <summary>
        /// Each MetadataAppObj pairs a document guid with one app value, so one call carries many
        /// documents. The response type is empty, so nothing comes back.
        /// </summary>
        public void SetMetadataApps(string guidSession, MetadataAppObj[] apps) {
            SetMetadataAppsRequest inValue = new SetMetadataAppsRequest();
            inValue.guidSession = guidSession;
            inValue.apps = apps;
            SetMetadataAppsResponse retVal = ((IDigitalStorage)(this)).SetMetadataApps(inValue);
        }
        
        public void SetMetadataAppNominas(string guidSession, string guidDocument, AdditionalNominas value) {
            base.Channel.SetMetadataAppNominas(guidSession, guidDocument, value);
        }
        
        public AdditionalNominas GetMetadataAppNominas(string guidSession, string guidDocument) {
            return base.Channel.GetMetadataAppNominas(guidSession, guidDocument);
        }
        
        public void SetReference(string guidSession, string guidDocument, MetadataDocumentRef reference) {
            base.Channel.SetReference(guidSession, guidDocument, reference);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SetReferencesResponse IDigitalStorage.SetReferences(SetReferencesRequest request) {
            return base.Channel.SetReferences(request);
        }
        
        /// <summary>
        /// Sends every MetadataDocumentRefs entry in one request. SetReferencesByTerm below takes
        /// an extra term argument and returns a string.
        /// </summary>
        public void SetReferences(string guidSession, MetadataDocumentRefs[] references) {
            SetReferencesRequest inValue = new SetReferencesRequest();
            inValue.guidSession = guidSession;
            inValue.references = references;
            SetReferencesResponse retVal = ((IDigitalStorage)(this)).SetReferences(inValue);
        }
        
        public string SetReferencesByTerm(string guidSession, MetadataDocumentRefs[] references, string term) {
            return base.Channel.SetReferencesByTerm(guidSession, references, term);
        }
        
        /// <summary>
        /// Indexes a file identified by a string. IndexFile further down sends the file content
        /// itself as a Base64 string along with its name.
        /// </summary>
        public double IndexDocument(string indexName, string fileToIndex) {
            return base.Channel.IndexDocument(indexName, fileToIndex);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchTextDocumentResponse IDigitalStorage.SearchTextDocument(SearchTextDocumentRequest request) {
            return base.Channel.SearchTextDocument(request);
        }
        
        /// <summary>
        /// Wraps indexName, keyword and searcherParamType into SearchTextDocumentRequest and
        /// returns SearchTextDocumentResult.
        /// </summary>
        public string[] SearchTextDocument(string indexName, string keyword, SearcherParamType searcherParamType) {
            SearchTextDocumentRequest inValue = new SearchTextDocumentRequest();
            inValue.indexName = indexName;
            inValue.keyword = keyword;
            inValue.searcherParamType = searcherParamType;
            SearchTextDocumentResponse retVal = ((IDigitalStorage)(this)).SearchTextDocument(inValue);
            return retVal.SearchTextDocumentResult;
        }
        
        /// <summary>
        /// The third argument is named deleleFile and is passed as is.
        /// </summary>
        public bool DeleteFile(string indexName, string keyword, bool deleleFile) {
            return base.Channel.DeleteFile(indexName, keyword, deleleFile);
        }
        
        public bool UpdateFile(string indexName, string keyword, string newfileName, string newStreamFileBase64) {
            return base.Channel.UpdateFile(indexName, keyword, newfileName, newStreamFileBase64);
        }
        
        /// <summary>
        /// Each search overload from here to SearchDocumentMultipleValues adds arguments to the
        /// previous one: sort, then paging and sort field type, then the multiple-values flag. All
        /// of them return QueryViewerRows.
        /// </summary>
        public QueryViewerRows SearchDocument(string indexName, string keyword) {
            return base.Channel.SearchDocument(indexName, keyword);
        }
        
        public QueryViewerRows SearchDocumentMultiReturn(string indexName, string keyword, string sortKeyword, bool SortReverse) {
            return base.Channel.SearchDocumentMultiReturn(indexName, keyword, sortKeyword, SortReverse);
        }
        
        /// <summary>
        /// Takes and returns nothing, so its only observable outcome is success or an exception.
        /// </summary>
        public void SearchDocument2() {
            base.Channel.SearchDocument2();
        }
        
        public QueryViewerRows SearchDocumentSort(string indexName, string keyword, string sortKeyword, bool SortReverse) {
            return base.Channel.SearchDocumentSort(indexName, keyword, sortKeyword, SortReverse);
        }
        
        public QueryViewerRows SearchDocumentPaging(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType) {
            return base.Channel.SearchDocumentPaging(indexName, keyword, sortKeyword, SortReverse, paging, sortFieldType);
        }
        
        public QueryViewerRows SearchDocumentMultipleValues(string indexName, string keyword, string sortKeyword, bool SortReverse, Paging paging, SortFieldType sortFieldType, bool multipleValuesReturn) {
            return base.Channel.SearchDocumentMultipleValues(indexName, keyword, sortKeyword, SortReverse, paging, sortFieldType, multipleValuesReturn);
        }
        
        public string IndexDirectory(string indexName, string directoryPath) {
            return base.Channel.IndexDirectory(indexName, directoryPath);
        }
        
        public string IndexDirectory_out(string guid) {
            return base.Channel.IndexDirectory_out(guid);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        IndexQueryResponse IDigitalStorage.IndexQuery(IndexQueryRequest request) {
            return base.Channel.IndexQuery(request);
        }
        
        /// <summary>
        /// Sends an IndexQueryRequest with nothing set and returns IndexQueryResult.
        /// </summary>
        public string[] IndexQuery() {
            IndexQueryRequest inValue = new IndexQueryRequest();
            IndexQueryResponse retVal = ((IDigitalStorage)(this)).IndexQuery(inValue);
            return retVal.IndexQueryResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        IndexComplexQueryResponse IDigitalStorage.IndexComplexQuery(IndexComplexQueryRequest request) {
            return base.Channel.IndexComplexQuery(request);
        }
        
        /// <summary>
        /// Like IndexQuery: an empty request, with the string array unwrapped from
        /// IndexComplexQueryResult.
        /// </summary>
        public string[] IndexComplexQuery() {
            IndexComplexQueryRequest inValue = new IndexComplexQueryRequest();
            IndexComplexQueryResponse retVal = ((IDigitalStorage)(this)).IndexComplexQuery(inValue);
            return retVal.IndexComplexQueryResult;
        }
        
        public IndexInfo GetIndexInfos() {
            return base.Channel.GetIndexInfos();
        }
        
        /// <summary>
        /// Same IndexInfo result type as GetIndexInfos; the flag is the only difference in the
        /// call.
        /// </summary>
        public IndexInfo GetIndexInfosNumber(bool getDocumentsNumber) {
            return base.Channel.GetIndexInfosNumber(getDocumentsNumber);
        }
        
        public Index GetIndexInfo(string index) {
            return base.Channel.GetIndexInfo(index);
        }
        
        /// <summary>
        /// NeedsIndexUpdateVersion and IndexUpdateVersion are separate round trips. Nothing here
        /// ties the answer of the first to the second.
        /// </summary>
        public bool NeedsIndexUpdateVersion(string index) {
            return base.Channel.NeedsIndexUpdateVersion(index);
        }
        
        public void IndexUpdateVersion(string index) {
            base.Channel.IndexUpdateVersion(index);
        }
        
        public string GetProcessStatus(string index) {
            return base.Channel.GetProcessStatus(index);
        }
        
        public double IndexFile(string indexName, string fileName, string streamFileBase64) {
            return base.Channel.IndexFile(indexName, fileName, streamFileBase64);
        }
        
        public bool DeleteIndex(string indexName) {
            return base.Channel.DeleteIndex(indexName);
        }
        
        public bool DeleteStorage(string name, string session) {
            return base.Channel.DeleteStorage(name, session);
        }
        
        /// <summary>
        /// The proxy tracks no lock state. Each call just forwards, so pairing Locked with
        /// UnLocked, and LockedBySession with UnLockedBySession, is left to the caller.
        /// </summary>
        public void UnLocked(string indexName) {
            base.Channel.UnLocked(indexName);
        }
        
        public void Locked(string indexName) {
            base.Channel.Locked(indexName);
        }
        
        public void UnLockedBySession(string guidSession) {
            base.Channel.UnLockedBySession(guidSession);
        }
        
        public void LockedBySession(string guidSession) {
            base.Channel.LockedBySession(guidSession);
        }
        
        /// <summary>
        /// Each metadata and security operation here comes in a form with a session argument and a
        /// form without one.
        /// </summary>
        public IndexMetadata GetMetadataIndex(string guid) {
            return base.Channel.GetMetadataIndex(guid);
        }
        
        public IndexMetadata GetMetadataIndexSession(string guidSession, string guid) {
            return base.Channel.GetMetadataIndexSession(guidSession, guid);
        }
        
        public void SetMetadataIndex(IndexMetadata indexMetadata) {
            base.Channel.SetMetadataIndex(indexMetadata);
        }
        
        public void SetMetadataIndexSession(string guidSession, IndexMetadata indexMetadata) {
            base.Channel.SetMetadataIndexSession(guidSession, indexMetadata);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSecurityIndexResponse IDigitalStorage.GetSecurityIndex(GetSecurityIndexRequest request) {
            return base.Channel.GetSecurityIndex(request);
        }
        
        /// <summary>
        /// Wraps the index name into GetSecurityIndexRequest and returns the IndexSecurityMember
        /// array from the response.
        /// </summary>
        public IndexSecurityMember[] GetSecurityIndex(string index) {
            GetSecurityIndexRequest inValue = new GetSecurityIndexRequest();
            inValue.index = index;
            GetSecurityIndexResponse retVal = ((IDigitalStorage)(this)).GetSecurityIndex(inValue);
            return retVal.GetSecurityIndexResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSecurityIndexSessionResponse IDigitalStorage.GetSecurityIndexSession(GetSecurityIndexSessionRequest request) {
            return base.Channel.GetSecurityIndexSession(request);
        }
        
        /// <summary>
        /// Session-taking form of GetSecurityIndex: both strings go into the request, and the array
        /// is unwrapped from GetSecurityIndexSessionResult.
        /// </summary>
        public IndexSecurityMember[] GetSecurityIndexSession(string guidSession, string index) {
            GetSecurityIndexSessionRequest inValue = new GetSecurityIndexSessionRequest();
            inValue.guidSession = guidSession;
            inValue.index = index;
            GetSecurityIndexSessionResponse retVal = ((IDigitalStorage)(this)).GetSecurityIndexSession(inValue);
            return retVal.GetSecurityIndexSessionResult;
        }
        
        public void SetSecurityIndex(IndexSecurityMember indexSecurity) {
            base.Channel.SetSecurityIndex(indexSecurity);
        }
        
        public void SetSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity) {
            base.Channel.SetSecurityIndexMetadata(guidSession, indexSecurity);
        }
        
        public void DelSecurityIndex(IndexSecurityMember indexSecurity) {
            base.Channel.DelSecurityIndex(indexSecurity);
        }
        
        public void DelSecurityIndexMetadata(string guidSession, IndexSecurityMember indexSecurity) {
            base.Channel.DelSecurityIndexMetadata(guidSession, indexSecurity);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTagsIndexResponse IDigitalStorage.GetTagsIndex(GetTagsIndexRequest request) {
            return base.Channel.GetTagsIndex(request);
        }
        
        /// <summary>
        /// Wraps the index name and returns GetTagsIndexResult. SetTagIndex and DelTagIndex take a
        /// single IndexTag each.
        /// </summary>
        public IndexTag[] GetTagsIndex(string index) {
            GetTagsIndexRequest inValue = new GetTagsIndexRequest();
            inValue.index = index;
            GetTagsIndexResponse retVal = ((IDigitalStorage)(this)).GetTagsIndex(inValue);
            return retVal.GetTagsIndexResult;
        }
        
        public void SetTagIndex(IndexTag indexTag) {
            base.Channel.SetTagIndex(indexTag);
        }
        
        public void DelTagIndex(IndexTag indexTag) {
            base.Channel.DelTagIndex(indexTag);
        }
        
        /// <summary>
        /// Create takes one string; CreateIndex also takes a session and an optional destination
        /// directory string.
        /// </summary>
        public void Create(string guid) {
            base.Channel.Create(guid);
        }
        
        public void CreateIndex(string guidSession, string guid, string optionalDestinyDirectory) {
            base.Channel.CreateIndex(guidSession, guid, optionalDestinyDirectory);
        }
        
        public bool Reindex(string index) {
            return base.Channel.Reindex(index);
        }
        
        /// <summary>
        /// Takes no index argument, unlike Reindex, and returns a string.
        /// </summary>
        public string getReindexStatus() {
            return base.Channel.getReindexStatus();
        }
        
        public bool IndexExists(string index) {
            return base.Channel.IndexExists(index);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIndexTermsResponse IDigitalStorage.GetIndexTerms(GetIndexTermsRequest request) {
            return base.Channel.GetIndexTerms(request);
        }
        
        /// <summary>
        /// Wraps one index name and returns the term strings from GetIndexTermsResult.
        /// </summary>
        public string[] GetIndexTerms(string index) {
            GetIndexTermsRequest inValue = new GetIndexTermsRequest();
            inValue.index = index;
            GetIndexTermsResponse retVal = ((IDigitalStorage)(this)).GetIndexTerms(inValue);
            return retVal.GetIndexTermsResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIndexTermsValuesResponse IDigitalStorage.GetIndexTermsValues(GetIndexTermsValuesRequest request) {
            return base.Channel.GetIndexTermsValues(request);
        }
        
        /// <summary>
        /// Like GetIndexTerms, with a field name added to the request.
        /// </summary>
        public string[] GetIndexTermsValues(string index, string field) {
            GetIndexTermsValuesRequest inValue = new GetIndexTermsValuesRequest();
            inValue.index = index;
            inValue.field = field;
            GetIndexTermsValuesResponse retVal = ((IDigitalStorage)(this)).GetIndexTermsValues(inValue);
            return retVal.GetIndexTermsValuesResult;
        }
        
        public bool Optimize(string index) {
            return base.Channel.Optimize(index);
        }
        
        public void SetManagerIndex(string session, Index index) {
            base.Channel.SetManagerIndex(session, index);
        }
        
        /// <summary>
        /// Both GetManagerIndex lookups are void, so the caller receives no index from them.
        /// GetManagerIndexes returns an IndexManager.
        /// </summary>
        public void GetManagerIndexByGuid(string session, string indexGuid) {
            base.Channel.GetManagerIndexByGuid(session, indexGuid);
        }
        
        public void GetManagerIndexByAlias(string session, string alias) {
            base.Channel.GetManagerIndexByAlias(session, alias);
        }
        
        public IndexManager GetManagerIndexes(string session) {
            return base.Channel.GetManagerIndexes(session);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchByPageViwerResponse IDigitalStorage.SearchByPageViwer(SearchByPageViwerRequest request) {
            return base.Channel.SearchByPageViwer(request);
        }
        
        /// <summary>
        /// Copies all five arguments into SearchByPageViwerRequest, null or not, and returns the
        /// PageViewer from the response.
        /// </summary>
        public PageViewer SearchByPageViwer(TermViewer[] terms, QueryTerm[] QueryTerms, Range[] range, PageInfo pageInfo, SortOrder sort) {
            SearchByPageViwerRequest inValue = new SearchByPageViwerRequest();
            inValue.terms = terms;
            inValue.QueryTerms = QueryTerms;
            inValue.range = range;
            inValue.pageInfo = pageInfo;
            inValue.sort = sort;
            SearchByPageViwerResponse retVal = ((IDigitalStorage)(this)).SearchByPageViwer(inValue);
            return retVal.SearchByPageViwerResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchTermsGroupByResponse IDigitalStorage.SearchTermsGroupBy(SearchTermsGroupByRequest request) {
            return base.Channel.SearchTermsGroupBy(request);
        }
        
        /// <summary>
        /// Wraps the TermViewer array and returns SearchTermsGroupByResult.
        /// </summary>
        public string[] SearchTermsGroupBy(TermViewer[] terms) {
            SearchTermsGroupByRequest inValue = new SearchTermsGroupByRequest();
            inValue.terms = terms;
            SearchTermsGroupByResponse retVal = ((IDigitalStorage)(this)).SearchTermsGroupBy(inValue);
            return retVal.SearchTermsGroupByResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchRankingResponse IDigitalStorage.SearchRanking(SearchRankingRequest request) {
            return base.Channel.SearchRanking(request);
        }
        
        /// <summary>
        /// Same shape as SearchTermsGroupBy, for the ranking operation.
        /// </summary>
        public string[] SearchRanking(TermViewer[] terms) {
            SearchRankingRequest inValue = new SearchRankingRequest();
            inValue.terms = terms;
            SearchRankingResponse retVal = ((IDigitalStorage)(this)).SearchRanking(inValue);
            return retVal.SearchRankingResult;
        }
        
        public void Restore() {
            base.Channel.Restore();
        }
        
        /// <summary>
        /// SearchDocumentDSL and SearchDocumentDSLDocument share one signature but are distinct
        /// operations, and both return PVResultHeader.
        /// </summary>
        public PVResultHeader SearchDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType) {
            return base.Channel.SearchDocumentDSL(guidSession, keyword, from, to, sortkeyword, sortAsc, sortFieldType, viewType);
        }
        
        public PVResultHeader SearchDocumentDSLDocument(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType) {
            return base.Channel.SearchDocumentDSLDocument(guidSession, keyword, from, to, sortkeyword, sortAsc, sortFieldType, viewType);
        }
        
        /// <summary>
        /// Same arguments as the DSL searches plus the export file type, and returns a string.
        /// </summary>
        public string ExportDocumentDSL(string guidSession, string keyword, int from, int to, string sortkeyword, bool sortAsc, SortFieldType sortFieldType, ViewType viewType, ExportDocumentDSLDocumentType documentType) {
            return base.Channel.ExportDocumentDSL(guidSession, keyword, from, to, sortkeyword, sortAsc, sortFieldType, viewType, documentType);
        }
        
        public string BackupIndex(string guidSession, string backUpPath, bool addBakFile, string configFilePath) {
            return base.Channel.BackupIndex(guidSession, backUpPath, addBakFile, configFilePath);
        }
        
        public string ExtractZip(string guidSession, string pathSource, string restorePath) {
            return base.Channel.ExtractZip(guidSession, pathSource, restorePath);
        }
        
        public string RestoreIndex(string guidSession, string sourceIndexPath) {
            return base.Channel.RestoreIndex(guidSession, sourceIndexPath);
        }
        
        /// <summary>
        /// progress is passed by value, so the service cannot report a progress figure back through
        /// it. Only the enum comes back.
        /// </summary>
        public GetBackupRestoreStatusResponseGetBackupRestoreStatusResult GetBackupRestoreStatus(string guidSession, string guidProcess, double progress) {
            return base.Channel.GetBackupRestoreStatus(guidSession, guidProcess, progress);
        }
        
        /// <summary>
        /// IndexMerger takes source, destination and a metadata flag. IndexMerger_out takes a
        /// single guid string.
        /// </summary>
        public string IndexMerger(string guidSession, string indexSource, string indexDestination, bool includeMetadata) {
            return base.Channel.IndexMerger(guidSession, indexSource, indexDestination, includeMetadata);
        }
        
        public string IndexMerger_out(string guid) {
            return base.Channel.IndexMerger_out(guid);
        }
        
        /// <summary>
        /// Returns one StorageBasicInfo per entry the service lists for the session.
        /// </summary>
        public StorageBasicInfo[] GetListStorageInfo(string guidSession) {
            return base.Channel.GetListStorageInfo(guidSession);
        }
    }

    // Data types of the contract. The jobs of this program read QueryViewerRows, PVResultHeader and
    // StorageBasicInfo and send MetadataAppObj; the other types go through no job here and hold no members.
    public class QueryViewerRows { public int totalHits { get; set; } }
    /// <summary>
    /// Holds a single string property. Any parsing of its content is left to the reader.
    /// </summary>
    public class PVResultHeader { public string PVResultsJSON { get; set; } }
    /// <summary>
    /// These properties carry no serialization attributes, so their names serve as the element
    /// names. Renaming one breaks reading of that value.
    /// </summary>
    public class StorageBasicInfo {
        public string guidIndex { get; set; }
        public string aliasIndex { get; set; }
        public string RFC { get; set; }
    }
    /// <summary>
    /// DataApp carries the type and value applied to the document named by GuidDocument.
    /// </summary>
    public class MetadataAppObj {
        public string GuidDocument { get; set; }
        public MetadataApps DataApp { get; set; }
    }
    /// <summary>
    /// AppType is a MetadataAppsAppType, a type separate from the MetadataAppType taken by the
    /// single-document metadata methods.
    /// </summary>
    public class MetadataApps {
        public MetadataAppsAppType AppType { get; set; }
        public string Value { get; set; }
    }
    public class ActualStatus { }
    public class Acuse { }
    public class AdditionalNominas { }
    public class CertificadoPublico { }
    public class CertificateInfo { }
    public class Comprobante { }
    public class Comprobante1 { }
    public class DocumentRef { }
    public class Index { }
    public class IndexInfo { }
    public class IndexManager { }
    public class IndexMetadata { }
    public class IndexSecurityMember { }
    public class IndexTag { }
    public class ListHeadersPublicCert { }
    public class Metadata { }
    public class MetadataDocumentRef { }
    public class MetadataDocumentRefs { }
    public class Paging { }
    public class RecordCSDStatus { }
    public class ValidatePublicCerResponse { }
    public class TermViewer { }
    public class QueryTerm { }
    public class Range { }
    public class PageInfo { }
    public class SortOrder { }
    public class PageViewer { }

    /// <summary>
    /// Wrapper message classes. Their public field names are the ones the wrapper methods above
    /// assign and read. Each Response exposes one field named after its operation plus Result, so
    /// renaming a field means changing the matching wrapper as well.
    /// </summary>
    public class GetAssociatedDocumentsRPCRequest { public string guidSession; public string guidReference; }
    public class GetAssociatedDocumentsRPCResponse { public DocumentRef[] GetAssociatedDocumentsRPCResult; }
    public class RemoveMetadataAppsRequest { public string guidSession; public string[] guidDocuments; public MetadataAppType type; }
    public class RemoveMetadataAppsResponse { }
    public class SetDocumentsRequest { public string guidSession; public string objectPath; }
    public class SetDocumentsResponse { public string[] SetDocumentsResult; }
    public class SetMetadataAppsRequest { public string guidSession; public MetadataAppObj[] apps; }
    public class SetMetadataAppsResponse { }
    public class SetReferencesRequest { public string guidSession; public MetadataDocumentRefs[] references; }
    public class SetReferencesResponse { }
    public class SearchTextDocumentRequest { public string indexName; public string keyword; public SearcherParamType searcherParamType; }
    public class SearchTextDocumentResponse { public string[] SearchTextDocumentResult; }
    /// <summary>
    /// Declares no members, so IndexQuery sends an empty request.
    /// </summary>
    public class IndexQueryRequest { }
    public class IndexQueryResponse { public string[] IndexQueryResult; }
    public class IndexComplexQueryRequest { }
    public class IndexComplexQueryResponse { public string[] IndexComplexQueryResult; }
    public class GetSecurityIndexRequest { public string index; }
    public class GetSecurityIndexResponse { public IndexSecurityMember[] GetSecurityIndexResult; }
    public class GetSecurityIndexSessionRequest { public string guidSession; public string index; }
    public class GetSecurityIndexSessionResponse { public IndexSecurityMember[] GetSecurityIndexSessionResult; }
    public class GetTagsIndexRequest { public string index; }
    public class GetTagsIndexResponse { public IndexTag[] GetTagsIndexResult; }
    public class GetIndexTermsRequest { public string index; }
    public class GetIndexTermsResponse { public string[] GetIndexTermsResult; }
    public class GetIndexTermsValuesRequest { public string index; public string field; }
    public class GetIndexTermsValuesResponse { public string[] GetIndexTermsValuesResult; }
    /// <summary>
    /// The field names, including the capitalized QueryTerms, mirror the parameter names of
    /// SearchByPageViwer, which copies each argument into its field.
    /// </summary>
    public class SearchByPageViwerRequest { public TermViewer[] terms; public QueryTerm[] QueryTerms; public Range[] range; public PageInfo pageInfo; public SortOrder sort; }
    public class SearchByPageViwerResponse { public PageViewer SearchByPageViwerResult; }
    public class SearchTermsGroupByRequest { public TermViewer[] terms; }
    public class SearchTermsGroupByResponse { public string[] SearchTermsGroupByResult; }
    public class SearchRankingRequest { public TermViewer[] terms; }
    /// <summary>
    /// The response's single field is what SearchRanking returns.
    /// </summary>
    public class SearchRankingResponse { public string[] SearchRankingResult; }
}
