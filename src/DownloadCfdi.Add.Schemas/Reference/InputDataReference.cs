/*
 * InputArrayReference wraps a list of InputDataReference items. Each item mixes five public fields
 * with one list property.
 */
using System;
using System.Collections.Generic;

namespace DownloadCfdi.Add.Schemas.Reference
{
    public class InputArrayReference
    {
        public List<InputDataReference> data { get; set; }
    }

    public class InputDataReference
    {
        /// <summary>
        /// guid, tipodoc, fecha, applicationtype and comment are fields, not properties, so
        /// reflection that reads properties alone finds only association.
        /// </summary>
        public string guid;
        public string tipodoc;
        public List<string> association { get; set; }
        public String fecha;
        public string applicationtype;
        public String comment;
    }
}
