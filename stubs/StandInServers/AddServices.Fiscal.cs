// Stand-in for the document store's (ADD) fiscal service, a server that can't be had here: tells
// which CFDI the session's company holds and reads the fields of its documents; the operations the
// program doesn't call are not supported.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using DownloadCfdi.ADD.StampServiceReference;

namespace StandInServers
{
    partial class AddServices
    {
        /// <summary>
        /// "1" for each UUID that the company of the session holds, "0" for the others, in order.
        /// </summary>
        public DocumentsExistResponse DocumentsExist(DocumentsExistRequest request)
        {
            var documents = _server.Documents(_server.CompanyOf(request.guidSession).guidIndex);
            return new DocumentsExistResponse
            {
                DocumentsExistResult = (request.uuidList ?? new string[0])
                    .Select(uuid => documents.Any(d => string.Equals(d["uuid"], uuid, StringComparison.OrdinalIgnoreCase)) ? "1" : "0").ToArray()
            };
        }

        public Task<DocumentsExistResponse> DocumentsExistAsync(DocumentsExistRequest request) => Task.FromResult(DocumentsExist(request));

        /// <summary>
        /// The distinct values of the fields in the documents of the session's company that the RFC
        /// issued and that were stored between the two dates.
        /// </summary>
        public GetDocFieldsUniqueInPeriodResponse GetDocFieldsUniqueInPeriod(GetDocFieldsUniqueInPeriodRequest request)
        {
            var from = DateTime.Parse(request.fromDate).Ticks;
            var to = DateTime.Parse(request.toDate).Ticks;
            var fields = _server.Documents(_server.CompanyOf(request.guidSession).guidIndex)
                .Where(d => string.Equals(d["rfcemisor"], request.rfc, StringComparison.OrdinalIgnoreCase)
                    && long.Parse(d["timestamp"]) >= from && long.Parse(d["timestamp"]) <= to)
                .SelectMany(d => (request.fieldList ?? new string[0]).Select(name => new { name, value = d[name] }))
                .Where(f => !string.IsNullOrEmpty(f.value))
                .Distinct()
                .Select(f => new MetadataField { FieldName = f.name, FieldValue = f.value });
            return new GetDocFieldsUniqueInPeriodResponse { GetDocFieldsUniqueInPeriodResult = fields.ToArray() };
        }

        public Task<GetDocFieldsUniqueInPeriodResponse> GetDocFieldsUniqueInPeriodAsync(GetDocFieldsUniqueInPeriodRequest request) => Task.FromResult(GetDocFieldsUniqueInPeriod(request));

        string IStampService.Stamping(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo) => throw new NotSupportedException();
        Task<string> IStampService.StampingAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo) => throw new NotSupportedException();
        string IStampService.StampingBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo, AdditionalNominas value) => throw new NotSupportedException();
        Task<string> IStampService.StampingBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante comprobante, bool isDemo, AdditionalNominas value) => throw new NotSupportedException();
        string IStampService.Issue(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante) => throw new NotSupportedException();
        Task<string> IStampService.IssueAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante) => throw new NotSupportedException();
        string IStampService.IssueBase(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante) => throw new NotSupportedException();
        Task<string> IStampService.IssueBaseAsync(string guidSession, string guidCertificate, string password, string guidDocument, Comprobante1 comprobante) => throw new NotSupportedException();
        string IStampService.CancelStamping(string guidSession, string guidCertificate, string password, Cancelacion cancelacion) => throw new NotSupportedException();
        Task<string> IStampService.CancelStampingAsync(string guidSession, string guidCertificate, string password, Cancelacion cancelacion) => throw new NotSupportedException();
        string IStampService.CancelStampingBase(string guidSession, string guidCertificate, string password, Cancelacion cancelacion) => throw new NotSupportedException();
        Task<string> IStampService.CancelStampingBaseAsync(string guidSession, string guidCertificate, string password, Cancelacion cancelacion) => throw new NotSupportedException();
        QueueProgress IStampService.GetProgressSetDocuments(string guidSession, string guidQueue) => throw new NotSupportedException();
        Task<QueueProgress> IStampService.GetProgressSetDocumentsAsync(string guidSession, string guidQueue) => throw new NotSupportedException();
        DateTime IStampService.GetCurrenPactDateTime(string guidSession) => throw new NotSupportedException();
        Task<DateTime> IStampService.GetCurrenPactDateTimeAsync(string guidSession) => throw new NotSupportedException();
        string IStampService.GetOriginalString(string guidSession, string guidDocument, MetadataType documentType) => throw new NotSupportedException();
        Task<string> IStampService.GetOriginalStringAsync(string guidSession, string guidDocument, MetadataType documentType) => throw new NotSupportedException();
        TimbreFiscalDigital IStampService.GetTimbre(string guidSession, string guidDocument) => throw new NotSupportedException();
        Task<TimbreFiscalDigital> IStampService.GetTimbreAsync(string guidSession, string guidDocument) => throw new NotSupportedException();
        ValidationDocument IStampService.GetValidationDocument(string guidSession, string guidDocument) => throw new NotSupportedException();
        Task<ValidationDocument> IStampService.GetValidationDocumentAsync(string guidSession, string guidDocument) => throw new NotSupportedException();
        bool IStampService.HasValidationDocument(string guidSession, string guidDocument) => throw new NotSupportedException();
        Task<bool> IStampService.HasValidationDocumentAsync(string guidSession, string guidDocument) => throw new NotSupportedException();
        void IStampService.LockCertificate(string guidSession, string guidCertificate, bool lockDocument) => throw new NotSupportedException();
        Task IStampService.LockCertificateAsync(string guidSession, string guidCertificate, bool lockDocument) => throw new NotSupportedException();
        void IStampService.startDownloadList(string NameList) => throw new NotSupportedException();
        Task IStampService.startDownloadListAsync(string NameList) => throw new NotSupportedException();
        InformationList IStampService.getStatusMetadataInfo(string NameList) => throw new NotSupportedException();
        Task<InformationList> IStampService.getStatusMetadataInfoAsync(string NameList) => throw new NotSupportedException();
        string IStampService.SetDocuments(string guidSession, string objectPath) => throw new NotSupportedException();
        Task<string> IStampService.SetDocumentsAsync(string guidSession, string objectPath) => throw new NotSupportedException();
        string IStampService.SetDocumentsIssued(string guidSession, string objectPath) => throw new NotSupportedException();
        Task<string> IStampService.SetDocumentsIssuedAsync(string guidSession, string objectPath) => throw new NotSupportedException();
        string IStampService.SetDocumentsWithStatus(string guidSession, string objectPath, string metadataStatus) => throw new NotSupportedException();
        Task<string> IStampService.SetDocumentsWithStatusAsync(string guidSession, string objectPath, string metadataStatus) => throw new NotSupportedException();
        SetDocument_XMLResponse IStampService.SetDocument_XML(SetDocument_XMLRequest request) => throw new NotSupportedException();
        Task<SetDocument_XMLResponse> IStampService.SetDocument_XMLAsync(SetDocument_XMLRequest request) => throw new NotSupportedException();
        SetDocuments_outResponse IStampService.SetDocuments_out(SetDocuments_outRequest request) => throw new NotSupportedException();
        Task<SetDocuments_outResponse> IStampService.SetDocuments_outAsync(SetDocuments_outRequest request) => throw new NotSupportedException();
        bool IStampService.ValidateCertificatePassword(string guidSession, string guidCertificate, string password, string rfc) => throw new NotSupportedException();
        Task<bool> IStampService.ValidateCertificatePasswordAsync(string guidSession, string guidCertificate, string password, string rfc) => throw new NotSupportedException();
        bool IStampService.ValidateCertificatePasswordBase(string guidSession, string guidCertificate, string password, string rfc) => throw new NotSupportedException();
        Task<bool> IStampService.ValidateCertificatePasswordBaseAsync(string guidSession, string guidCertificate, string password, string rfc) => throw new NotSupportedException();
        ValidationResult IStampService.ValidateReceptionComprobante(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        Task<ValidationResult> IStampService.ValidateReceptionComprobanteAsync(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        ValidationResult IStampService.ValidateReceptionComprobanteIssued(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        Task<ValidationResult> IStampService.ValidateReceptionComprobanteIssuedAsync(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        ValidationResult IStampService.ValidateReceptionComprobanteWithoutValidation(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        Task<ValidationResult> IStampService.ValidateReceptionComprobanteWithoutValidationAsync(string XmlComprobanteBase64, string RFC) => throw new NotSupportedException();
        GetDocFieldsInPeriodResponse IStampService.GetDocFieldsInPeriod(GetDocFieldsInPeriodRequest request) => throw new NotSupportedException();
        Task<GetDocFieldsInPeriodResponse> IStampService.GetDocFieldsInPeriodAsync(GetDocFieldsInPeriodRequest request) => throw new NotSupportedException();
        SetDocumentsMetadataStreaming_outResponse IStampService.SetDocumentsMetadataStreaming_out(SetDocumentsMetadataStreaming_outRequest request) => throw new NotSupportedException();
        Task<SetDocumentsMetadataStreaming_outResponse> IStampService.SetDocumentsMetadataStreaming_outAsync(SetDocumentsMetadataStreaming_outRequest request) => throw new NotSupportedException();
        string IStampService.SetDocumentsMetadataStreaming(Stream stream) => throw new NotSupportedException();
        Task<string> IStampService.SetDocumentsMetadataStreamingAsync(Stream stream) => throw new NotSupportedException();
    }
}
