/*
 * Contract shared by the download clients, with ClientType naming each kind; ServiciosSatClient
 * answers IsTypeOf only for SERVICIOS_SAT and throws NotSupportedException for operations it does
 * not offer.
 */
using System;
using System.Collections.Generic;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;

namespace IxreNex.SATWS.CfdiDownload.Models
{
    public enum ClientType
    {
        SERVICIOS_SAT = 0,
        DATA_LAKE = 1
    }

    public interface IServiceClient
    {
        bool IsTypeOf(ClientType type);
        /// <summary>
        /// In ServiciosSatClient this must run before any other member that calls the service.
        /// </summary>
        void InitConfiguration(CfdiDownloadParameter configuration);
        CountResponse Count(CfdiRequestConfig cfdiRequest);
        Guid SendRequest(CfdiRequestConfig cfdiRequest);
        List<string> GetInfoRequest(Guid IdRequest);
        List<GetStatusResultDto> GetStatusOfCollection(List<Guid> ids);
        void Login();
        void Logout();
        
        List<GetStatusResultDto> SendRequestAllInOne(CfdiRequestConfig cfdiRequest);
    }
}
