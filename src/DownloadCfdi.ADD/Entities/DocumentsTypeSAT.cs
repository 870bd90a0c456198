namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// The document lists ADDManager.DocumentsType selects: issued or received, downloaded, loaded
    /// from local files, from the web service or from the cloud. The names are also the names of
    /// the lists' temp folders.
    /// </summary>
    public enum DocumentsTypeSAT
    {
        Emitted = 1,
        Received = 2,
        EmitidosManual = 3,
        RecibidosManual = 4,
        EmitidosWS = 5,
        RecibidosWS = 6,
        EmitidosDatalake = 7,
        RecibidosDatalake = 8
    }
}
