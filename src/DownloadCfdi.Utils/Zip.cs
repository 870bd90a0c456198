using System.IO;
using System.IO.Compression;

namespace DownloadCfdi.Utils
{
    public static class Zip
    {
        /// <summary>
        /// Extracts every file of the package into destPath, replacing files of the same name.
        /// </summary>
        public static void UnzipAndMove(string zipPath, string destPath, int option)
        {
            Directory.CreateDirectory(destPath);
            using (var archive = ZipFile.OpenRead(zipPath))
            {
                foreach (var entry in archive.Entries)
                {
                    if (string.IsNullOrEmpty(entry.Name)) continue;
                    entry.ExtractToFile(Path.Combine(destPath, entry.Name), true);
                }
            }
        }
    }
}
