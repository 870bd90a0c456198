namespace DSLCommon
{
    /// <summary>
    /// Kinds of document body.
    /// </summary>
    public enum DocumentType
    {
        CFD
    }
}
