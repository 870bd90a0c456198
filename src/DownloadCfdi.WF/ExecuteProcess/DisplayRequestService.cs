/*
 * Shows the detail dialog for one stored download request, chosen by the ID given to the
 * constructor. It first starts a new log file and records the entry assembly version in it. Next
 * it tries to look up the company, fills a frmDownloadDetail with the matching request from
 * Manager.Instance, and shows it modally. Once the dialog closes, it reads the form's HasDocuments
 * and RequestType to tell the caller whether to reload, which list to show and whether to refresh
 * the request panel. Any exception is shown in a message box, and the result keeps its default
 * values.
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
    public class DisplayRequestService : BaseRefreshListService , IProcess
    {
        /// <summary>
        /// Holds the request ID as text; it must parse as an int before any request can be matched.
        /// </summary>
        private readonly string _id;

        public DisplayRequestService(object parameters)
        {
            // A non-string parameter throws InvalidCastException here; null is kept and only fails
            // later, inside the loop, when there is at least one request.
            _id = (string)parameters;
        }

        #region Implementation of IProcess

        public DownloadCfdi.WF.Entities.ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            DownloadCfdi.WF.Entities.ExecuteProcessResult result = new WF.Entities.ExecuteProcessResult();

            try
            {
                BitacoraWriter.ResetNewFile();
                string sVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                BitacoraWriter.SetFileData("xmlversion", sVersion);
                               
                string rfc = string.Empty;
                var companyGuid = Guid.Empty;
                // Any failure in the lookup is swallowed, so the form still opens, with Guid.Empty
                // as its company.
                try
                {
                    var manager = new ADDManager();
                    rfc = manager.GetCompanyRFC(guidCompany);
                    companyGuid = Guid.Parse(guidCompany);
                }
                catch
                {
                }

                // The using declaration disposes the form when the method exits, whether it
                // succeeds or throws.
                using var frmDownload = new frmDownloadDetail("", companyGuid);

                var requests = Manager.Instance.GetAllRequestData();
                foreach (var rq in requests)
                {
                    // Parsing inside the loop means a non-numeric ID throws on the first request,
                    // and the outer catch shows the error and returns an empty result.
                    if (rq.Id.Equals(int.Parse(_id)))
                    {
                        // If several requests share the ID, each one updates the form in turn and
                        // the last one wins; the time is stamped as day/month/year with a 24-hour
                        // clock.
                        frmDownload.UpdateForm(rq, _id, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    }
                }

               

                // Blocks until the user closes the dialog, so the flags read below reflect what
                // happened in it.
                frmDownload.ShowDialog();
                
                // A reload is asked for only when documents were obtained and an AddRfc is set on
                // the shared manager.
                result.reloadPage = frmDownload.HasDocuments &&
                                   Manager.Instance.AddRfc != null;


                // The downloaded documents are in the web-service lists: 5 issued, 6 received.
                result.typeDocuments = (frmDownload.RequestType == "Emitido") ? (int)DocumentsTypeSAT.EmitidosWS : (int)DocumentsTypeSAT.RecibidosWS;

                if (frmDownload.HasDocuments)
                {
                    result.RefreshRequestPanel = true;
                }
            }
            catch (Exception ex)
            {
                // After an error the default result is returned, so the caller neither reloads nor
                // refreshes.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        #endregion
    }
}
