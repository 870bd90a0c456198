namespace DSLCommon
{
    /// <summary>
    /// Status values of a document in the store.
    /// </summary>
    public enum MetadataEstatus
    {
        Documento_Recibido
    }
}
