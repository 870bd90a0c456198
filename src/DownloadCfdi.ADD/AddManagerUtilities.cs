/*
 * Turns storage entries from the DigitalStorageService reference into a list of companies and
 * caches that list in the ASP.NET session under the "Companies" key. FixCompanyList builds the
 * list and then assigns it through the Companies property, whose getter reads the same session
 * entry back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using DownloadCfdi.Add.Schemas;
using DSLCommon;
using Newtonsoft.Json;

namespace DownloadCfdi.ADD
{
    public class AddManagerUtilities
    {
        protected List<Company> Companies
        {
            get
            {
                // Returns null when the entry is missing, renders as an empty string, or is not a
                // List<Company>.
                if (HttpContext.Current.Session["Companies"] != null)
                {
                    if (!String.IsNullOrEmpty(HttpContext.Current.Session["Companies"].ToString()))
                    {
                        return (HttpContext.Current.Session["Companies"] as List<Company>);
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            set
            {
                // Only replaces an entry that already holds a value; when the session has no
                // Companies entry yet, the assignment is dropped and nothing is stored.
                if ((HttpContext.Current != null) &&
                    (HttpContext.Current.Session != null) &&
                    (HttpContext.Current.Session["Companies"] != null))
                {
                    HttpContext.Current.Session["Companies"] = value;
                }
            }
        }

        public List<Company> FixCompanyList(List<StorageBasicInfo> listStorage)
        {
            List<Company> companyList = null;

            // Entries without an alias are skipped before mapping, so no Company has a null Name
            // when the Contains check below runs.
            var filter = listStorage.Where(p => p.aliasIndex != null).ToList();

            companyList = filter.Select(p => new Company { Id = p.guidIndex, Name = System.Web.HttpUtility.HtmlEncode(p.aliasIndex) }).ToList();

            //Remover los aliasIndex que son Certificados
            companyList = companyList.Where(p => !p.Name.Contains("PublicCertificate")).ToList();

            Companies = companyList;

            return companyList;
        }
    }
}
