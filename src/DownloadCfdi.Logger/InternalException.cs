/*
 * Application exception that carries its own message and numeric code in public fields, with an
 * optional wrapped exception.
 */
using System;

namespace DownloadCfdi.Logger
{
    [Serializable]
    public class InternalException : Exception
    {
        public Exception innerException;

        public string msg = "1100 - Error no controlado";
        public int code = 1100;

        public InternalException()
        {
        }

        /// <summary>
        /// Callers passing no code get 100, unlike the 1100 kept by the parameterless constructor.
        /// </summary>
        public InternalException(string msg, int code = 100)
        {
            this.msg = msg;
            this.code = code;
        }

        public InternalException(Exception innerException, string msg, int code = 100)
        {
            this.msg = msg;
            this.code = code;
            // Kept only in this field, so the base Exception's Message and InnerException stay at
            // their defaults.
            this.innerException = innerException;
        }
    }
}
