namespace DownloadCfdi.SATWebServices.Entities.CFDIRequest
{
    /// <summary>
    /// Answer to a new download request: the id the platform gave it.
    /// </summary>
    public class CFDIResponseParam
    {
        public string OperationID { get; set; }
    }
}
