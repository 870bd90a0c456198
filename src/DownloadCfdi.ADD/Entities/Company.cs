namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// A company of the store: its index guid and its name.
    /// </summary>
    public class Company
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
