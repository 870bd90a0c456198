/*
 * Declares the operations of a document storage REST client: uploading and replacing files,
 * looking up document metadata by GUID or UUID, updating references and metadata, and reading
 * storage information.
 */
using DownloadCfdi.Add.Schemas.ErrorHandler;
using DownloadCfdi.Add.Schemas;
using DownloadCfdi.Add.Schemas.Storage;

namespace DownloadCfdi.Add.Client
{
    public interface IStorageRestServiceOperations
    {
        void AddDocument(string filePath);
        DownloadCfdi.Add.Schemas.AddDocument.Response AddOtherDocument(string filePath);
        void UpdateDocument(string guiddoc, string filePath);        
        System.Collections.Generic.List<Schemas.MetadataDocument> GetDocumentInfo(string guiddoc);
        System.Collections.Generic.List<Schemas.MetadataDocument> GetDocumentGUID(string uuid);
        void UpdateReferences(Schemas.Reference.InputArrayReference data);
        void UpdateMetadataDocument(string guiddoc, MetadataDocument metadata);
        StorageInfo GetStorageInfo();

    }
}
