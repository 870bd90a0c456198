/*
 * Opens the file whose path arrives as the ExecuteAction argument, using Process.Start. It then
 * returns a result that does not reload the page and carries document type 0.
 */
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.ExecuteProcess.Abstract;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class OpenExcel : AOpenFiles, IProcess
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

        /// <summary>
        /// Here the string argument is a file name, not a company GUID as in the other processes.
        /// </summary>
        public ExecuteProcessResult ExecuteAction(string filename)
        {
            // Nothing is caught here, so a start failure propagates out of the method.
            System.Diagnostics.Process.Start(filename);
            ExecuteProcessResult result = new ExecuteProcessResult()
            {
                reloadPage = false,
                typeDocuments = 0
            };
            return result;
        }

        #endregion
    }
}
