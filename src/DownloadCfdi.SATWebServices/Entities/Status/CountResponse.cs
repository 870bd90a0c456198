namespace DownloadCfdi.SATWebServices.Entities.Status
{
    /// <summary>
    /// How many documents a request would bring, and how sure the count is.
    /// </summary>
    public class CountResponse
    {
        public string Count { get; set; }
        public int Probability { get; set; }
        public string ProbabilityId { get; set; }
        public string CodeError { get; set; }
    }
}
