/*
 * Newtonsoft.Json maps the JSON property operationID onto OperationID.
 */
using Newtonsoft.Json;
using System;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class DownloadResponse
    {
        [JsonProperty("operationID")]
        public Guid OperationID { get; set; }

    }
}
