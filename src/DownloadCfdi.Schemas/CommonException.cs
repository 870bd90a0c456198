using System;

namespace DownloadCfdi.Schemas
{
    /// <summary>
    /// Carries a numeric code with its message; the message is held in Msj and in the base
    /// Exception message.
    /// </summary>
    public class CommonException : Exception
    {
        public virtual int Code { get; set; }
        public virtual string Msj { get; set; }

        public CommonException(int code, string message) : base(message)
        {
            Code = code;
            Msj = message;
        }
    }
}
