/*
 * Holds what a process run returns: whether to reload the page, the document type, and
 * request-panel flags.
 */
using DownloadCfdi.Common;

namespace DownloadCfdi.WF.Entities
{
    public class ExecuteProcessResult
    {
        public bool reloadPage { get; set; }
        public int typeDocuments { get; set; }
        public bool RefreshRequestPanel { get; set; }
        public bool ForceDisplayRequestPanel { get; set; } = false;
    }
}
