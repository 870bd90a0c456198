using System.Collections.Generic;
using RestSharp;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    /// <summary>
    /// One REST call: the service's address, its route, the method, the headers and the body.
    /// </summary>
    public class RestConfiguration
    {
        public enum RestBodyType
        {
            JSON
        }

        public string Endpoint { get; set; }
        public string ApiRoute { get; set; }
        public Method Method { get; set; }
        public RestBodyType BodyType { get; set; }
        public Dictionary<string, string> Headers { get; set; }
        public object Body { get; set; }
    }
}
