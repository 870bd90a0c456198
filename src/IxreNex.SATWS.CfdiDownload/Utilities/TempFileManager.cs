using System.IO;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    /// <summary>
    /// Small text files kept in the user's temp folder between runs.
    /// </summary>
    public static class TempFileManager
    {
        public static void SaveFile(string name, string content)
        {
            File.WriteAllText(Path.Combine(Path.GetTempPath(), name), content);
        }

        public static void DeleteFile(string name)
        {
            File.Delete(Path.Combine(Path.GetTempPath(), name));
        }

        /// <summary>
        /// Null when the file does not exist.
        /// </summary>
        public static string GetFileContent(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
