/*
 * Streams a file from a URI into a folder in 80 KB blocks, reporting the running byte total after
 * each block.
 */
using System;
using System.IO;
using System.Net;

namespace DownloadCfdi.Utils
{
    /// <summary>
    /// Downloads one file into a folder, telling the bytes received so far.
    /// </summary>
    public class FileDownloader
    {
        public void DownloadFile(string uri, string extension, string fileName, string folder, Action<long> progress)
        {
            // This creates any missing parent folders and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(folder);
            // The name and extension are joined with a dot: "a" and "xml" give a.xml. File.Create
            // overwrites an existing file.
            var path = Path.Combine(folder, fileName + "." + extension);
            using (var client = new WebClient())
            using (var source = client.OpenRead(uri))
            using (var target = File.Create(path))
            {
                var buffer = new byte[81920];
                long total = 0;
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, read);
                    total += read;
                    // The progress callback may be null, and it receives the cumulative total, not
                    // the block size.
                    progress?.Invoke(total);
                }
            }
        }
    }
}
