/*
 * Describes one page of metadata: PageSize, PageNumber and Total give the paging figures, and
 * Result holds that page's Metadata entries.
 */
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class OperationMetadataResult
    {
        public int PageSize { get; set; }
        public int PageNumber { get; set; }
        public int Total { get; set; }

        public List<Metadata> Result { get; set; }
    }
}
