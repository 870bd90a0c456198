/*
 * Holds a count plus a list of MetadataDocument entries. The two are set independently, so
 * totalItems need not equal data.Count.
 */
using System;
using System.Collections.Generic;

namespace DownloadCfdi.Add.Schemas
{
    public class GetDataResponse
    {
        public int totalItems { get; set; }
        /// <summary>
        /// Null until assigned, since no initializer creates an empty list.
        /// </summary>
        public List<MetadataDocument> data { get; set; }
    }

    /// <summary>
    /// Each entry carries ten string properties, all null until set.
    /// </summary>
    public class MetadataDocument
    {
        public String rfcemisor { get; set; }
        public String guiddocument { get; set; }
        public String canceldate { get; set; }
        public String cancelstatus { get; set; }
        public String metadataestatusapp { get; set; }
        public String notesapp { get; set; }
        public String referenceapp { get; set; }
        public String userresponsibleapp { get; set; }
        public String processapp { get; set; }
        public String type_otro { get; set; }
    }
}
