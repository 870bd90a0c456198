/*
 * Plain data holders. DbNames carries four database names that DocumentExtractor turns into
 * connection strings, where an empty name yields an empty string. DocumentEntity carries the
 * identifying values of one parsed document.
 */
using ContentManager;

namespace Migrador.Entities {

    public class DbNames
    {
        public string documentMetadata { get; set; }
        public string documentContent { get; set; }
        public string otherMetadata { get; set; }
        public string otherContent { get; set; }
    }

    public class DocumentEntity {
        public string guidDocument { get; set; }
        public string docType { get; set; }
        public string timeStamp { get; set; }
        public string sourceFile { get; set; }
        public string pathFile { get; set; }
        
        public DocumentType documentType { get; set; }
    }
}
