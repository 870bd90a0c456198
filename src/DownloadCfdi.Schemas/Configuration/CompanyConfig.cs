/*
 * Holds a company's id, RFC and working folder, keeping the folder non-blank and exposing the id
 * as a Guid.
 */
using System;

namespace DownloadCfdi.Schemas.Configuration
{
    public class CompanyConfig
    {
        public string CompanyId { get; set; }
        public string Rfc { get; set; }
        private string _companyPath = @"C:\DescargaCFDI";
        public string CompanyPath
        { 
            get => _companyPath;
            set 
            { 
            
                // Blank values are dropped, so the previous or default path stays.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    _companyPath = value;
                }

            } 
        }
   
        public Guid CompanyGuid
        {
            get
            {
                // A null or unparsable id gives Guid.Empty.
                Guid.TryParse(CompanyId, out Guid result);
                return result;
            }
        }
    }
}
