using System;

namespace DownloadCfdi.Schemas
{
    /// <summary>
    /// Carries a numeric code with its message; the message is held in Msj, and the base Exception
    /// message is left at its default.
    /// </summary>
    public class CommonException : Exception
    {
        public virtual int Code { get; set; }
        public virtual string Msj { get; set; }

        public CommonException(int code, string message)
        {
            Code = code;
            Msj = message;
        }
    }
}
