namespace SaciReferences.SaciServices
{
    /// <summary>
    /// What the store's application server reports about itself.
    /// </summary>
    public class ApplicationInfo
    {
        public string version { get; set; }
    }
}
