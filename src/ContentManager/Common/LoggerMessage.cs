using System.Reflection;
using DownloadCfdi.Logger;

namespace ContentManager.Common
{
    /// <summary>
    /// Writes the messages of type T to the program's log.
    /// </summary>
    public static class LoggerMessage<T>
    {
        public static void loggerCritical(string method, string message, object caller)
        {
            Logger.WriteLog(LoggerType.Error, $"{typeof(T).Name}.{method}: {message}", MethodBase.GetCurrentMethod());
        }
    }
}
