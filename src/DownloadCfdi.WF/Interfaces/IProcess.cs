/*
 * Contract for an action run for one company, identified by a GUID string, with a WinForms
 * browser.
 */
using DownloadCfdi.WF.Entities;
using System.Windows.Forms;

namespace DownloadCfdi.WF.Interfaces
{
    public interface IProcess
    {
        ExecuteProcessResult ExecuteAction(string guidCompany);
        WebBrowser WBrowser { get; set; }
    }
}
