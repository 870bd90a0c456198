namespace SaciReferences.SaciServices
{
    /// <summary>
    /// The products the store's application server offers; no job of this program reads them.
    /// </summary>
    public class ProductsInfo
    {
    }
}
