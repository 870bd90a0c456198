namespace DSLCommon
{
    /// <summary>
    /// Kinds of envelope.
    /// </summary>
    public enum MetadataType
    {
        WSInvoice
    }
}
