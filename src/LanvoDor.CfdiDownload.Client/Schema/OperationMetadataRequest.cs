/*
 * Describes a metadata query for one operation as a filter text plus optional paging. Omitting
 * pagingParams leaves PagingParams null instead of taking PagingParams' default of page 1 and size
 * 500.
 */
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class OperationMetadataRequest
    {
        public OperationMetadataRequest()
        {

        }
        public OperationMetadataRequest(Guid operationID, string filterText, PagingParams pagingParams = null)
        {
            OperationID = operationID;
            FilterText = filterText;
            this.PagingParams = pagingParams;
        }

        public string FilterText { get; set; }
        public Guid OperationID { get; set; }
        public PagingParams PagingParams { get; set; }
    }
}
