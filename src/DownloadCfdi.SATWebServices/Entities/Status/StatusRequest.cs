/*
 * Ids of the download requests whose platform status is asked together.
 */
using System;
using System.Collections.Generic;
using DownloadCfdi.Schemas.SATWebService;

namespace DownloadCfdi.SATWebServices.Entities.Status
{
    public class StatusRequest : TokenDto
    {
        public List<Guid> RequestIDs { get; set; }
    }
}
