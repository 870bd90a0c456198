/*
 * Holds six error fields with no logic. code is an int here, whereas ResponseFail carries the same
 * names with code as a string.
 */
using System;

namespace DownloadCfdi.Add.Schemas.ErrorHandler
{
    public class DocumentAddError
    {
        public int code { get; set; }
        public String message { get; set; }
        public String cause { get; set; }
        public String clientMessage { get; set; }
        public String type { get; set; }
        public String category { get; set; }
    }
}
