using System;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    /// <summary>
    /// An error a service answered with: its code, and the text the user is shown.
    /// </summary>
    public class CustomException : Exception
    {
        public string Code { get; }
        public string Content { get; }

        public CustomException(string code) : base(code)
        {
            Code = code;
        }

        public CustomException(string code, string message) : base(message)
        {
            Code = code;
        }

        public CustomException(string code, string description, string content) : base(description)
        {
            Code = code;
            Content = content;
        }
    }
}
