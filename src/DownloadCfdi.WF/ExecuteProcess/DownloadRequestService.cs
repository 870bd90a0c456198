/*
 * Downloads one stored request, chosen by the ID given to the constructor, without showing its
 * detail dialog to the user. It starts a new log file stamped with the entry assembly version and
 * tries to resolve the company GUID. It then fills a frmDownloadDetail with the matching request
 * and calls StartDownload on it. Afterwards it reads HasDocuments and RequestType from the form to
 * decide on reload, document list and panel refresh. Exceptions end in a message box and a default
 * result.
 */
using System;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.Bitacora;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.UserInterface.SATWebServices;
using DownloadCfdi.WF.ExecuteProcess.SATWebService;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class DownloadRequestService : BaseRefreshListService , IProcess
    {
        /// <summary>
        /// Request ID as text; it is parsed to an int for each request compared.
        /// </summary>
        private readonly string _id;

        public DownloadRequestService(object parameters)
        {
            _id = (string)parameters;
        }

        #region Implementation of IProcess

        public DownloadCfdi.WF.Entities.ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            var result = new WF.Entities.ExecuteProcessResult();

            try
            {
                BitacoraWriter.ResetNewFile();
                string sVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                BitacoraWriter.SetFileData("xmlversion", sVersion);

                string rfc = string.Empty;
                var companyGuid = Guid.Empty;
                // A failed lookup is ignored, and the form receives Guid.Empty as its company.
                try
                {
                    var manager = new ADDManager();
                    rfc = manager.GetCompanyRFC(guidCompany);
                    companyGuid = Guid.Parse(guidCompany);
                }
                catch
                {
                }

                // This form is never shown modally here; unlike in DisplayRequestService, it has
                // no using block.
                var frmDownload = new frmDownloadDetail("", companyGuid);

                var requests = Manager.Instance.GetAllRequestData();
                foreach (var rq in requests)
                {
                    // A non-numeric ID throws here; the catch below shows the error.
                    if (rq.Id.Equals(int.Parse(_id)))
                    {
                        // When IDs repeat, later matches overwrite earlier ones on the form.
                        frmDownload.UpdateForm(rq, _id, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    }
                }



                // The flags read below come from the form after this call returns, so the download
                // must run before they are checked.
                frmDownload.StartDownload(false);

                // Reload only when documents arrived and the shared manager has an AddRfc.
                result.reloadPage = frmDownload.HasDocuments &&
                                   Manager.Instance.AddRfc != null;

                // The downloaded documents are in the web-service lists: 5 issued, 6 received.
                result.typeDocuments = (frmDownload.RequestType == "Emitido") ? (int)DocumentsTypeSAT.EmitidosWS : (int)DocumentsTypeSAT.RecibidosWS;

                if (frmDownload.HasDocuments)
                {
                    // The request panel is refreshed only when documents were obtained.
                    result.RefreshRequestPanel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        #endregion
    }
}
