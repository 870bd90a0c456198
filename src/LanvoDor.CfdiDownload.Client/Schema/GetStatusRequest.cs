/*
 * Wraps a list of request IDs for a status query. The constructor stores the caller's list
 * reference as is.
 */
using System;
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class GetStatusRequest
    {
        public List<Guid> RequestIDs { get; set; }

        public GetStatusRequest()
        {

        }

        public GetStatusRequest(List<Guid> requestIDs)
        {
            this.RequestIDs = requestIDs;
        }
    }
}
