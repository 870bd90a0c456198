namespace ContentManager
{
    /// <summary>
    /// Kind of a stored document, by the name its metadata gives in upper case.
    /// </summary>
    public enum DocumentType
    {
        NA,
        CFD,
        CFDI,
        CERTIFICATE,
        METADATA,
        ACUSE,
        TIMBREFISCAL,
        VALIDATIONRESULT,
        OTHER,
        ACCOUNTING,
        BALANZA,
        CATALOGOCUENTAS
    }
}
