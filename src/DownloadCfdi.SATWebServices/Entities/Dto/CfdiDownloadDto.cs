using DownloadCfdi.Schemas.SATWebService;

namespace DownloadCfdi.SATWebServices.Entities.Dto
{
    /// <summary>
    /// Download of a finished request: its id, the FIEL (certificate and key as Base64 contents,
    /// and the password), and the folders the packages go through and end in.
    /// </summary>
    public class CfdiDownloadDto : TokenDto
    {
        public string IdRequest { get; set; }
        public string Certpath { get; set; }
        public string Keypath { get; set; }
        public string Password { get; set; }
        public string TempPath { get; set; }
        public string DestPath { get; set; }
    }
}
