/*
 * Opens the RFC selection dialog. When the user confirms with OK, the chosen RFC becomes the
 * shared RFC for downloads, the download table is refreshed, and the caller is told to refresh the
 * request panel. Any other dialog result returns a default result with nothing changed.
 */
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.Bitacora;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.UserInterface.SATWebServices;
using DownloadCfdi.WF.ExecuteProcess.SATWebService;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class ManageRfcService:BaseRefreshListService, IProcess
    {
        #region Implementation of IProcess

        public DownloadCfdi.WF.Entities.ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            var result = new WF.Entities.ExecuteProcessResult();
            var addRfc = new frmRFCs();
            var dialog = addRfc.ShowDialog();
            if (dialog == DialogResult.OK)
            {
                // The chosen RFC is stored on the singleton, so later download dialogs start from
                // it.
                Manager.Instance.RfcForDownloads = addRfc.SelectedRFC;
                result.RefreshRequestPanel = true;
                RefreshDownloadTable(true, true);
            }
            return result;
        }

        #endregion
    }
}
