/*
 * Plain data holder with four settable string properties and no logic. Every value is null until
 * it is assigned.
 */
using System;

namespace DownloadCfdi.Add.Schemas.AddDocument
{
    public class Response
    {
        public String guiddoc { get; set; }
        public String uuid { get; set; }
        public String fecha { get; set; }
        public string aplicationtype { get; set; }
    }
}
