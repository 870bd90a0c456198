/*
 * Hosts the program's HTML page in a WebBrowser and turns clicks on it into process runs. The
 * constructor configures the shared Manager.Instance from app settings before the page loads. Once
 * the page has loaded, each click is traced up to the nearest element carrying data-providertype.
 * ExecuteProcess then builds that process by reflection, hands it the browser and company guid,
 * and runs it. Finally it refreshes the request panel or reloads the page as the result asks.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.Schemas.Configuration;
using DownloadCfdi.WF.Entities;
using DownloadCfdi.WF.ExecuteProcess.SATWebService;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.UserInterface
{
    /// <summary>
    /// Main window: shows the program's page and runs, for each click on the page, the process
    /// that the clicked element names.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Prepended to data-providertype, so "Foo" resolves to DownloadCfdi.WF.ExecuteProcess.Foo.
        /// </summary>
        private const string ProcessNamespace = "DownloadCfdi.WF.ExecuteProcess.";
        private readonly string _guidCompany;

        public WebBrowser WBrowser { get; }

        public frmMain(string guidCompany)
        {
            _guidCompany = guidCompany;
            Manager.Instance.MainForm = this;
            // int.Parse throws on a missing or non-numeric setting, so both row limits must be
            // configured.
            Manager.Instance.TopPendingRows = int.Parse(ConfigurationManager.AppSettings["TopPendingRows"]);
            Manager.Instance.TopHistoryRows = int.Parse(ConfigurationManager.AppSettings["TopHistoryRows"]);
            // Enum.Parse accepts either a member name or its number; an unknown value throws
            // before the window exists.
            Manager.Instance.DownloadProvider = (DownloadProvider)Enum.Parse(typeof(DownloadProvider), ConfigurationManager.AppSettings["DownloadProvider"]);
            // Program passes an empty string when started without arguments, and then AddRfc stays
            // unset.
            if (!string.IsNullOrEmpty(guidCompany))
                Manager.Instance.AddRfc = new DownloadCfdi.ADD.ADDManager().GetCompanyRFC(guidCompany);

            Text = "Descarga de CFDI";
            Width = 1100;
            Height = 700;
            Icon = System.Drawing.Icon.FromHandle(Properties.Resources.imgCFDI24.GetHicon());

            WBrowser = new WebBrowser { Dock = DockStyle.Fill, AllowWebBrowserDrop = false, IsWebBrowserContextMenuEnabled = false };
            WBrowser.DocumentCompleted += WBrowser_DocumentCompleted;
            Controls.Add(WBrowser);
            WBrowser.Navigate(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "index.html")));
        }

        private void WBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Removing the handler before adding it leaves exactly one handler if this event fires
            // more than once for the same document.
            WBrowser.Document.Click -= Document_Click;
            WBrowser.Document.Click += Document_Click;
            new BaseRefreshListService { WBrowser = WBrowser }.RefreshDownloadTable(false, false);
        }

        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
            // The action is on the clicked element or on one of its parents.
            var element = WBrowser.Document.GetElementFromPoint(e.ClientMousePosition);
            // GetAttribute gives an empty string when the attribute is absent, so the walk climbs
            // until a parent has it or the root's null parent ends it.
            while (element != null && string.IsNullOrEmpty(element.GetAttribute("data-providertype")))
                element = element.Parent;
            if (element == null) return;

            try
            {
                ExecuteProcess(element.GetAttribute("data-providertype"), element.GetAttribute("data-documenttype"));
            }
            catch (Exception ex)
            {
                // Any failure in creating or running the process is shown here instead of escaping
                // the click handler.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the process a page element names by its data-providertype, with its
        /// data-documenttype, for the company; "IType" names the download process of the
        /// configured provider.
        /// </summary>
        public ExecuteProcessResult ExecuteProcess(string providerType, string documentType)
        {
            // DocumentType and InitProcess are applied before ExecuteAction, which may depend on
            // them.
            var process = CreateProcess(providerType, documentType);
            if (process is IType type)
                type.DocumentType = documentType;
            if (process is IProviderManager manager)
                manager.InitProcess(documentType);

            process.WBrowser = WBrowser;
            var result = process.ExecuteAction(_guidCompany);

            if (result.RefreshRequestPanel)
                new BaseRefreshListService { WBrowser = WBrowser }.RefreshDownloadTable(false, result.ForceDisplayRequestPanel);
            if (result.reloadPage)
                WBrowser.Refresh();
            return result;
        }

        /// <summary>
        /// For "IType", candidates are instantiated lazily until one matches the configured
        /// provider; none matching makes First throw. Each candidate needs a parameterless
        /// constructor.
        /// </summary>
        private static IProcess CreateProcess(string providerType, string documentType)
        {
            // A download action names no class: it runs the process of the configured provider.
            if (providerType == nameof(IType))
                return typeof(IType).Assembly.GetTypes()
                    .Where(t => typeof(IType).IsAssignableFrom(t) && typeof(IProcess).IsAssignableFrom(t) && !t.IsAbstract)
                    .Select(t => (IProcess)Activator.CreateInstance(t))
                    .First(p => ((IType)p).IsTypeOf(Manager.Instance.DownloadProvider));

            // Passing true makes an unknown name throw here instead of returning null.
            var processType = typeof(IProcess).Assembly.GetType(ProcessNamespace + providerType, true);
            // Processes that act on one page row take the row's value in their constructor.
            return processType.GetConstructor(new[] { typeof(object) }) != null
                ? (IProcess)Activator.CreateInstance(processType, documentType)
                : (IProcess)Activator.CreateInstance(processType);
        }
    }
}
