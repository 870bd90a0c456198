// Polling through the tax authority's query provider (WSSATCFDI): nothing in the program calls it,
// and the provider is not part of the program. This file is left out of the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComponenteFiscal;
using ComponenteFiscal.Domain;
using DownloadCfdi.SATWebServices.Entities;
using DownloadCfdi.SATWebServices.Entities.CFDIRequest;
using DownloadCfdi.SATWebServices.Entities.Dto;
using DownloadCfdi.SATWebServices.Entities.Status;
using DownloadCfdi.SATWebServices.Events;
using DownloadCfdi.Schemas;
using DownloadCfdi.Schemas.Configuration;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.Storage;
using DownloadCfdi.Storage.Interfaces;
using DownloadCfdi.Utils;
using DownloadCfdi.Utils.Extensions;
using Quartz;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices.Entities.Request;
using DownloadCfdi.SATWebServices.QueryProvider;
using DownloadCfdi.SATWebServices.Services;
using System.Runtime;

namespace DownloadCfdi.SATWebServices
{
    public partial class Manager
    {
        /// <summary>
        /// Sends the polling parameters to the query provider; any exception is reported through
        /// OnServicesError instead of being thrown, so callers always get a response object back.
        /// </summary>
        public PollingResponse SendPolling(string pollingParams)
        {
            var response = new PollingResponse();

            try
            {
                // A new provider is created for each call, so no state carries over between polls.
                var service = new WSSATCFDI();

                service.Polling(pollingParams);
            }
            catch (Exception ex)
            {
                // Source "ServiceInvoke" marks the error as coming from the provider call; the
                // message and the exception go along for handlers that log or show them.
                ManagerErrorEventArgs eventArgs = new ManagerErrorEventArgs
                {
                    Source = "ServiceInvoke",
                    Error = ex.Message,
                    ExecptionObj = ex
                };

                OnServicesError(this, eventArgs);
            }

            // The response created at the start is returned on both the success and the error
            // path.
            return response;
        }
    }
}
