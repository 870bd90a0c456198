/*
 * Declares an asynchronous contract for fetching metadata and statuses for a list of ids and for
 * saving metadata, each call taking an optional authorization string.
 */
using LanvoDor.CfdiDownload.Client.Schema;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoDor.CfdiDownload.Client
{
    public interface IISVDownloadClient
    {
        Task<List<Metadata>> GetMetadataAsync(List<Guid> ids, string authorization = null);

        Task<List<GetStatusResult>> GetStatusAsync(List<Guid> ids, string authorization = null);

        Task SaveMetadataAsync(List<Metadata> metadata, string authorization = null);
    }
}
