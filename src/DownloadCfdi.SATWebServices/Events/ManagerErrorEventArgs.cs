using System;

namespace DownloadCfdi.SATWebServices.Events
{
    /// <summary>
    /// An error the Manager reports through its events: where it came from, its text and the
    /// exception.
    /// </summary>
    public class ManagerErrorEventArgs : EventArgs
    {
        public string Source { get; set; }
        public string Error { get; set; }
        public Exception ExecptionObj { get; set; }
    }
}
