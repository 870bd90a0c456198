/*
 * StorageInfo holds four strings plus a spacehdmb list of SpaceHdMb entries, each a storage and
 * size string pair.
 */
using System;
using System.Collections.Generic;

namespace DownloadCfdi.Add.Schemas.Storage
{
    public class SpaceHdMb
    {
        public String storage { get; set; }
        /// <summary>
        /// A string, not a number, so any arithmetic on it needs parsing by the caller first.
        /// </summary>
        public String size { get; set; }
    }

    public class StorageInfo
    {
        public String guid { get; set; }
        public String addversion { get; set; }
        public String provider { get; set; }
        public String providerversion { get; set; }
        public List<SpaceHdMb> spacehdmb { get; set; }
    }
}
