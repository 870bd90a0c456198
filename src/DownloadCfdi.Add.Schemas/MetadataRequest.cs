/*
 * Wraps a list of Field/Value string pairs. The list starts null, and nothing rejects two entries
 * that name the same Field.
 */
using System;
using System.Collections.Generic;

namespace DownloadCfdi.Add.Schemas
{
    public class MetadataRequest
    {
        public List<MetadataRequestValues> data { get; set; }
    }

    public class MetadataRequestValues
    {
        public String Field { get; set; }
        public String Value { get; set; }
    }
}
