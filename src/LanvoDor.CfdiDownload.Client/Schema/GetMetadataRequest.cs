/*
 * Pairs a list of UUIDs with paging settings. When pagingParams is omitted it stays null rather
 * than taking PagingParams' defaults.
 */
using System;
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class GetMetadataRequest
    {
        public List<Guid> UUIDs { get; set; }
        public PagingParams PagingParams { get; set; }

        public GetMetadataRequest()
        {
        }

        public GetMetadataRequest(List<Guid> uuids, PagingParams pagingParams = null)
        {
            UUIDs = uuids;
            this.PagingParams = pagingParams;
        }
    }
}
