/*
 * Returns the Bitacora folder under the system temp path, creating it first when it does not exist
 * yet.
 */
namespace DownloadCfdi.Bitacora
{
    static class BitacoraFile
    {
        public static string GetTempDirectory()
        {
            var tempdir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bitacora");
            if (!System.IO.Directory.Exists(tempdir))
                System.IO.Directory.CreateDirectory(tempdir);

            return tempdir;
        }
    }
}
