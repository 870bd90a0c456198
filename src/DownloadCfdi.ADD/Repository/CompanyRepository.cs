/*
 * Caches the digital storage service's StorageBasicInfo list in one shared Instance: getCompanies
 * fetches it through updateListCompanies on first use and returns the same list afterwards, and
 * only another updateListCompanies call replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using SATScrapper.Common.ConfigDALRIREN;

namespace DownloadCfdi.ADD.Repository
{
    /// <summary>
    /// The store's indexes (one a company), read from its digital storage service and kept until
    /// they are updated.
    /// </summary>
    public class CompanyRepository
    {
        public static CompanyRepository Instance { get; } = new CompanyRepository();

        private List<StorageBasicInfo> _companies;

        public List<StorageBasicInfo> getCompanies(string sessionGuid)
        {
            // Only a null cache triggers a fetch, so sessionGuid is unused on later calls, even
            // when the cached list is empty.
            if (_companies == null)
                updateListCompanies(sessionGuid);
            return _companies;
        }

        public void updateListCompanies(string sessionGuid)
        {
            var client = new DigitalStorageClient();
            client.Endpoint.Address = new EndpointAddress(new Uri(new ConfigurationManagementLocal().endpoint + "/digitalstorage"));
            _companies = (ADDManager.CallService(() => client.GetListStorageInfo(sessionGuid)) ?? new StorageBasicInfo[0]).ToList();
        }
    }
}
