/*
 * Declares an empty subclass of SATWebServices BaseService with no members of its own.
 */
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class GetStatusService : SATWebServices.Services.BaseService
    {
    }
}
