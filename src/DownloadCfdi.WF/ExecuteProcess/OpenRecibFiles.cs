/*
 * Opens manually chosen received documents through the shared OpenSelectedFiles, passing the C:\
 * start folder, its own list file and type code 4. It works like OpenEmitFiles, apart from the
 * file name and the type code.
 */
using Microsoft.Win32;

using System.Windows.Forms;

using DownloadCfdi.ADD.Entities;
using DownloadCfdi.Bitacora;
using DownloadCfdi.WF.Interfaces;
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.ExecuteProcess.Abstract;
using DownloadCfdi.UserInterface;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class OpenRecibFiles : AOpenFiles, IProcess
    {

        #region Implementation of IProcess
        /// <summary>
        /// Set and read only through WBrowser; ExecuteAction never uses it.
        /// </summary>
        private System.Windows.Forms.WebBrowser _wbrowser;
        /// <summary>
        /// Name of the list file for received documents, paired with type code 4 in the call below.
        /// </summary>
        private const string fileNameSelectedPath = "\\DocumentosManualRecibidos.xml";
        private const string initialPath = @"C:\";
        #endregion

        /// <summary>
        /// Plain accessor over the private field, with no other effect.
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

           // Type code 4 (manual received, as ADDManager.DocumentsType reads that list) and the
           // list file are passed to the shared file opener; OpenEmitFiles passes 3.
           return OpenSelectedFiles(initialPath, fileNameSelectedPath, (int)DocumentsTypeSAT.RecibidosManual);
        }
    }
}
