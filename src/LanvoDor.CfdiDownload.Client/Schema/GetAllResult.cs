/*
 * Holds two lists of URL strings, one for metadata and one for CFDI files. Neither list is
 * initialized, so both stay null until set.
 */
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class GetAllResult
    {
        public GetAllResult()
        {

        }

        public List<string> MetadataURLs { get; set; }
        public List<string> CfdiURLs { get; set; }
    }
}
