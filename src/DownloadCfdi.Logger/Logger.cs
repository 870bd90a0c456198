using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace DownloadCfdi.Logger
{
    public class Logger
    {
        private const string baseLoggerMessage = "No fue posible establecer conexión con el servicio de SACI, "
                + "por favor verifique que el servicio esté iniciado y funcionando correctamente.";

        private static StringBuilder detailMessages;

        #region public methods
        private static void getExceptionDetails(Exception ex)
        {
            if(ex != null)
            {
                detailMessages.Append(ex.Message);
                if (ex.InnerException != null)
                {
                    getExceptionDetails(ex.InnerException);
                }
            }
        }
        /// <summary>
        /// Method to write messages to the log
        /// </summary>
        /// <param name="loggerType">Type of log to be written. Error, Informacion, Warning</param>
        /// <param name="message">Message to be written</param>
        /// <param name="method">Method that writes the message</param>
        /// <param name="ex">Exception to be managed, if any; otherwise pass a null value</param>
        public static void WriteLog(LoggerType loggerType, string message, System.Reflection.MethodBase method, Exception ex = null)
        {
            // Static and reset on every call, so concurrent callers share and overwrite the same
            // buffer.
            detailMessages = new StringBuilder();

            try
            {
                getExceptionDetails(ex);
            }
            catch
            {

            }

            try
            {
                // With no entry assembly the Logs folder is resolved against the current directory.
                string path = "Logs";
                if (Assembly.GetEntryAssembly() != null)
                    path = Path.Combine(
                        new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName,
                    "Logs");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Day and month are zero-padded, so 1 November 2023 gives "Log01112023.txt" and
                // 11 January 2023 "Log11012023.txt".
                string filename = string.Format("Log{0:00}{1:00}{2}.txt", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);

                // Each entry starts with a newline, so the first line of a new file is blank;
                // method must not be null or the entry is dropped.
                File.AppendAllText(Path.Combine(path, filename), Environment.NewLine + string.Format("{0}-{1}{2}: {3} | {4}", loggerType.ToString(), DateTime.Now.ToString("s"), method.Name, message, ((ex == null) ? "" : detailMessages + " " + ex.StackTrace)));
            }
            catch
            {
            }
        }
        #endregion
    }


    public enum LoggerType
    {
        Error,
        Informacion,
        Warning,
        Info,
        AddDocuments
    }
}
