/*
 * Template base for processes: ExecuteAction forwards the company GUID to the subclass's
 * _ExecuteAction and returns its result, while WBrowser holds a browser that subclasses can use.
 */
using System.Windows.Forms;
using DownloadCfdi.WF.Entities;

namespace DownloadCfdi.WF.ExecuteProcess.Abstract
{
    public abstract class BaseService : Interfaces.IProcess
    {
        private WebBrowser _wbrowser;

        public WebBrowser WBrowser { get => _wbrowser;
            set => _wbrowser = value;
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            return _ExecuteAction(guidCompany);
        }

        public abstract ExecuteProcessResult _ExecuteAction(string guidCompany);
    }
}
