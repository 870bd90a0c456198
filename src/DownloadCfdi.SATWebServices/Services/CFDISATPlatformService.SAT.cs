// The direct SOAP path to the tax authority: nothing in the program calls it, and it needs a SOAP
// stack (the Comm classes) that is not part of the program. This file is left out of the build.
using AutoMapper.QueryableExtensions;
using DownloadCfdi.SATWebServices.Comm;
using Newtonsoft.Json;
using DownloadCfdi.Utils;
using DownloadCfdi.Utils.Cache;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.SATWebServices.Config;
using DownloadCfdi.SATWebServices.Entities;
using DownloadCfdi.SATWebServices.Entities.Dto;
using DownloadCfdi.SATWebServices.Entities.Status;
using DownloadCfdi.SATWebServices.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using IxreNex.SATWS.CfdiDownload;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;
using IxreNex.SATWS.CfdiDownload.Models;
using System.Threading.Tasks;
using System.IO;

namespace DownloadCfdi.SATWebServices.Services
{
    public partial class CFDISATPlatformService
    {
        private static string FORMAT_DATE = "yyyy-MM-dd";
        private static string TYPE_REQUEST_CFDI = "CFDI";
        private static string TYPE_REQUEST_METADATA = "Metadata";

        /// <summary>
        /// Builds and sends one download request for the FIEL's RFC over the given period and
        /// request kind, and returns the platform's answer.
        /// </summary>
        private static string GenerarSolicitud(SatServicesParameters parametersSAT, CfdiDownloadParameter parametersCFDI, string fechaInicial, string fechaFinal, string tipoSolicitud, int typeRequestToDownload)
        {
            Solicitud solicitud = new Solicitud(parametersSAT.UrlSolicita);
            string generate = "";
            // Type 1, as in DocumentsType.EmisorEmitidos, puts the RFC in the second and third
            // positions for issued documents; any other value, such as 2, puts it in the second
            // and fourth for received ones.
            if (typeRequestToDownload == 1)
            {
                generate = solicitud.Generate(parametersSAT.certificate, parametersCFDI.Rfc, parametersCFDI.Rfc, "", fechaInicial, fechaFinal, tipoSolicitud, parametersSAT.token);
            }
            else
            {
                generate = solicitud.Generate(parametersSAT.certificate, parametersCFDI.Rfc, "", parametersCFDI.Rfc, fechaInicial, fechaFinal, tipoSolicitud, parametersSAT.token);
            }
            return solicitud.Send(null);
        }

        /// <summary>
        /// Checks each request id with its own verification call and keeps only the answers that
        /// are not null, in input order; an empty id list gives an empty list, and a null answer
        /// makes the result shorter than the input.
        /// </summary>
        private static List<GetStatusResultDto> ValidarSolicitud(SatServicesParameters parametersSAT, CfdiDownloadParameter parametersCFDI, List<Guid> requestsId)
        {
            List<GetStatusResultDto> responsesStatus = new List<GetStatusResultDto>();
            foreach (Guid idRequest in requestsId)
            {
                VerificaSolicitud verificaSolicitud = new VerificaSolicitud(parametersSAT.UrlVerifica);
                string generate = verificaSolicitud.Generate(parametersSAT.certificate, parametersCFDI.Rfc, parametersSAT.token, idRequest.ToString());
                var response = verificaSolicitud.SendStatus(null);
                if (response != null)
                {
                    responsesStatus.Add(response);
                }
            }
            return responsesStatus;
        }

        /// <summary>
        /// Verifies every id with one shared verification object, but each answer replaces the
        /// previous one, so only the last id's answer is returned; with no ids the result is an
        /// empty string.
        /// </summary>
        private static string ValidarSolicitudDescargar(SatServicesParameters parametersSAT, CfdiDownloadParameter parametersCFDI, List<Guid> requestsId)
        {
            VerificaSolicitud verificaSolicitud = new VerificaSolicitud(parametersSAT.UrlVerifica);
            string response = "";
            foreach (Guid idRequest in requestsId)
            {
                string generate = verificaSolicitud.Generate(parametersSAT.certificate, parametersCFDI.Rfc, parametersSAT.token, idRequest.ToString());
                response = verificaSolicitud.Send(null);
            }
            return response;
        }

        /// <summary>
        /// Asks for one package by its id, signed with the certificate and token, and returns the
        /// answer as sent back.
        /// </summary>
        private static string DescargarSolicitud(SatServicesParameters parametersSAT, CfdiDownloadParameter parametersCFDI, string idPaquete)
        {
            DescargarSolicitud descargarSolicitud = new DescargarSolicitud(parametersSAT.UrlDescargar);
            string generate = descargarSolicitud.Generate(parametersSAT.certificate, parametersCFDI.Rfc, parametersSAT.token, idPaquete);
            return descargarSolicitud.Send(null);
        }

        /// <summary>
        /// Decodes the Base64 package and writes it as Paquetes/&lt;idPaquete&gt;.zip under the
        /// current working directory, returning the file's full path; text that is not Base64
        /// throws FormatException before anything is written.
        /// </summary>
        private static string obtenerSolicitud(string idPaquete, string descargaResponse)
        {
            try
            {
                string path = "./Paquetes/";

                var bytes = Convert.FromBase64String(descargaResponse);

                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(path);

                // File.Create replaces an existing file of the same name, so downloading a package
                // again overwrites it.
                using (var paqueteDescargaStream = File.Create(path + idPaquete + ".zip", bytes.Length))
                {
                    paqueteDescargaStream.Write(bytes, 0, bytes.Length);

                    return paqueteDescargaStream.Name;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a metadata package exactly as obtenerSolicitud writes a CFDI package, to the same
        /// folder and name pattern, so whichever is written last for an id is the file kept.
        /// </summary>
        public static string obtenerMetadata(string idPaquete, string descargaResponse)
        {
            try
            {
                string path = "./Paquetes/";

                var bytes = Convert.FromBase64String(descargaResponse);

                Directory.CreateDirectory(path);

                using (var paqueteDescargaStream = File.Create(path + idPaquete + ".zip", bytes.Length))
                {
                    paqueteDescargaStream.Write(bytes, 0, bytes.Length);

                    return paqueteDescargaStream.Name;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
