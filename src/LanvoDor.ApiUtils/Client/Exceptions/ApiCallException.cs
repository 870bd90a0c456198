using System;

namespace LanvoDor.ApiUtils.Client.Exceptions
{
    /// <summary>
    /// A call that the API answered with a non-success status; the message carries the status
    /// code and the body.
    /// </summary>
    public class ApiCallException : Exception
    {
        public int StatusCode { get; }
        public string Content { get; }

        public ApiCallException(string content, int statusCode) : base($"{statusCode}: {content}")
        {
            Content = content;
            StatusCode = statusCode;
        }
    }
}
