/*
 * Lets an implementation say whether it matches a DownloadProvider and carry a document-type
 * string.
 */
using DownloadCfdi.Schemas.Configuration;

namespace DownloadCfdi.WF.Interfaces
{
    public interface IType
    {
        bool IsTypeOf(DownloadProvider downloadProvider);
        string DocumentType { get; set; }
    }
}
