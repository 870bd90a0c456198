using System;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    /// <summary>
    /// Turns a failed call into the text of the exception the client throws: the innermost
    /// message (which keeps an API's status code), and the request data when given.
    /// </summary>
    public static class ExceptionManager
    {
        public static string ManageException(Exception ex, string data = null)
        {
            var inner = ex;
            while (inner.InnerException != null)
                inner = inner.InnerException;
            return data == null ? inner.Message : $"{inner.Message} ({data})";
        }
    }
}
