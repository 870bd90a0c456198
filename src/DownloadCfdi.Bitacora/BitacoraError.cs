/*
 * Plain data holder of three strings: UUID, Archivo and Causa.
 */
namespace DownloadCfdi.Bitacora
{
    public class BitacoraError
    {
        public string UUID { get; set; }
        public string Archivo { get; set; }
        public string Causa { get; set; }
    }
}
