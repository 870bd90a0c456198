using AutoMapper;
using DownloadCfdi.SATWebServices.Entities.Status;
using IxreNex.SATWS.CfdiDownload.Models;

namespace DownloadCfdi.SATWebServices.Config
{
    /// <summary>
    /// Registers the object maps once per process; later calls do nothing.
    /// </summary>
    public static class MapConfig
    {
        private static readonly object SyncRoot = new object();
        private static bool _initialized;

        public static void Initialize()
        {
            lock (SyncRoot)
            {
                if (_initialized) return;
                // StatusID is named explicitly: the source also has a StatusId of another type.
                Mapper.Initialize(cfg => cfg.CreateMap<GetStatusResultDto, StatusResponseItem>()
                    .ForMember(d => d.StatusID, o => o.MapFrom(s => s.StatusID)));
                _initialized = true;
            }
        }
    }
}
