using System;
using System.Diagnostics;
using System.Reflection;
using DownloadCfdi.Logger;

namespace SATScrapper.Common.ErrorHandling
{
    /// <summary>
    /// The portal scraper's error log: an error entry in the program's log (DownloadCfdi.Logger),
    /// under the given method or, when none is given, under the caller's.
    /// </summary>
    public static class WriterLog
    {
        public static void WriteLog(MethodBase method, string message, Exception ex)
        {
            Logger.WriteLog(LoggerType.Error, message, method ?? new StackFrame(1).GetMethod(), ex);
        }
    }
}
