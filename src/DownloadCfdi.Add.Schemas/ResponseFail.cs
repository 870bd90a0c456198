/*
 * Holds six string error fields with no logic. It mirrors DocumentAddError, except that code is a
 * string rather than an int.
 */
using System;

namespace DownloadCfdi.Add.Schemas
{
    public class ResponseFail
    {
        public String code { get; set; }
        public String message { get; set; }
        public String cause { get; set; }
        public String clientMessage { get; set; }
        public String type { get; set; }
        public String category { get; set; }
    }
}
