/*
 * Plain data holder like Response. It shares guiddoc, uuid and fecha, but carries action in place
 * of aplicationtype.
 */
using System;

namespace DownloadCfdi.Add.Schemas.AddDocument
{
    public class ResponseUpdate
    {
        public String guiddoc { get; set; }
        public String uuid { get; set; }
        public String fecha { get; set; }
        public String action { get; set; }
    }
}
