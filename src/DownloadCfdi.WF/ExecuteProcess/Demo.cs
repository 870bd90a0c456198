/*
 * Starts Word maximized as a separate process, then returns a result that keeps the page as it is
 * and carries document type code 1. If Word cannot be started, Process.Start throws and, with
 * nothing caught here, no result is returned.
 */
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.Interfaces;
using System.Windows.Forms;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class Demo : IProcess
    {
        #region Implementation of IProcess
        private System.Windows.Forms.WebBrowser _wbrowser;

        public System.Windows.Forms.WebBrowser WBrowser
        {
            get
            {
                return _wbrowser;
            }
            set
            {
                _wbrowser = value;
            }
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("Winword.exe");
            start.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            System.Diagnostics.Process.Start(start);
            ExecuteProcessResult result = new ExecuteProcessResult();
            result.reloadPage = false;
            // Code 1 is the value OpenDownloaderEmitidosWS also uses for issued documents.
            result.typeDocuments = 1;
            return result;
        }
        #endregion
    }
}
