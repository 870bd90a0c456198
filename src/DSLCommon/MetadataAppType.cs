namespace DSLCommon
{
    /// <summary>
    /// The application metadata a document can carry.
    /// </summary>
    public enum MetadataAppType
    {
        JSON_CodigoEncontrado,
        MetadataEstatusApp,
        Proceso,
        UsuarioResponsable,
        Referencia,
        Notes
    }
}
