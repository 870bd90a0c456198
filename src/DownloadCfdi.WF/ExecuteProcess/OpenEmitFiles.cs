/*
 * Opens manually chosen issued documents. It passes a start folder, the name of a list file and
 * type code 3 to the shared OpenSelectedFiles, and returns whatever result that call gives.
 */
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.ExecuteProcess.Abstract;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class OpenEmitFiles : AOpenFiles, IProcess
    {
        #region Implementation of IProcess
        private System.Windows.Forms.WebBrowser _wbrowser;
        /// <summary>
        /// Name of the list file for issued documents; OpenRecibFiles passes its own
        /// received-documents file instead.
        /// </summary>
        private const string fileNameSelectedPath = "\\DocumentosManualEmitidos.xml";
        private const string initialPath = @"C:\";
        #endregion

        /// <summary>
        /// Only stores the browser; ExecuteAction does not read it.
        /// </summary>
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

            // Type code 3 (manual issued, as ADDManager.DocumentsType reads that list) and the list
            // file are passed to the shared file opener.
            return OpenSelectedFiles(initialPath, fileNameSelectedPath, (int)DocumentsTypeSAT.EmitidosManual);
        }
    }
}
