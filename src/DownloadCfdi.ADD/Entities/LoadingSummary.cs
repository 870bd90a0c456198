namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// Progress of a listing: documents in the list, documents done in the current step and what
    /// that step does.
    /// </summary>
    public class LoadingSummary
    {
        public int TotalDocs { get; set; }
        public int Counter { get; set; }
        public string StepMessage { get; set; }
    }
}
