/*
 * Rebuilds the download-request panel in a hosted WebBrowser page from Manager.Instance's request
 * data. RefreshDownloadTable filters the requests to the current RFC and splits them into a
 * pending tab and a history tab. It renders each row through GetRowValue, swaps the new markup
 * into the page, then shows or hides the request panel depending on the download provider and
 * forceDisplay. The _firstOne field links the two methods: it is set from hasNewRow at the start
 * of a refresh and cleared by GetRowValue after it highlights the first rendered row. Errors
 * during a refresh are logged, not thrown.
 */
using DownloadCfdi.Common;
using DownloadCfdi.Logger;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.SATWebServices;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace DownloadCfdi.WF.ExecuteProcess.SATWebService
{
    public class BaseRefreshListService
    {
        /// <summary>
        /// True only until the first row of a refresh is rendered; it makes that row carry the
        /// newRequest class.
        /// </summary>
        private bool _firstOne;

        public WebBrowser WBrowser { get; set; }

        public void RefreshDownloadTable(bool hasNewRow = false, bool forceDisplay = true)
        {

            try
            {
                // The highlight goes to the first row built in this refresh. That is the newest
                // pending request, or the newest history row when no pending row qualifies.
                _firstOne = hasNewRow;
                var sbPending = new StringBuilder();
                var sbHistory = new StringBuilder();
                var list = Manager.Instance.GetAllRequestData();

                // Clears both tab bodies and rewrites the tab headers so the pending tab is active
                // after every refresh.
                WBrowser.Document.GetElementById("nav-home").InnerHtml = "";
                WBrowser.Document.GetElementById("nav-profile").InnerHtml = "";
                WBrowser.Document.GetElementById("RfcForDownloadsId").InnerHtml = Manager.Instance.RfcForDownloads;
                WBrowser.Document.GetElementById("nav-tab").InnerHtml =
                "<a class=\"nav-item nav-link active\" id=\"nav-home-tab\" data-toggle=\"tab\" href=\"#nav-home\" role=\"tab\" aria-controls=\"nav-home\" aria-selected=\"true\">" +
                "PENDIENTES " +
                "</a> " +
                "<a class=\"nav-item nav-link\" id=\"nav-profile-tab\" data-toggle=\"tab\" href=\"#nav-profile\" role=\"tab\" aria-controls=\"nav-profile\" aria-selected=\"false\">" +
                "HISTORIAL " +
                "</a> ";

                // These lookups rely on the previous refresh having written divs with the same
                // ids. Without them GetElementById returns null, and the OuterHtml assignment
                // below throws into the catch block.
                var divPending = WBrowser.Document.GetElementById("nav-home");
                var divHistory = WBrowser.Document.GetElementById("nav-profile");


                sbPending.Append("<div class='tab-pane fade show active' id='nav-home' role='tabpanel' aria-labelledby='nav-home-tab'>");
                sbHistory.Append("<div class='tab-pane fade' id='nav-profile' role='tabpanel' aria-labelledby='nav-profile-tab'>");

                // Pending means every state other than Descargado and No disponible, for the
                // current RFC only, newest Id first, capped at TopPendingRows.
                foreach (var req in list
                    .Where(y => y.Rfc.Equals(Manager.Instance.RfcForDownloads) && !y.Estado.Equals("Descargado") && !y.Estado.Equals("No disponible"))
                    .OrderByDescending(x => x.Id)
                    .Take(Manager.Instance.TopPendingRows)) sbPending.Append(GetRowValue(req));

                // The history holds the rest of the current RFC's requests: "Descargado" and
                // "No disponible", up to TopHistoryRows rows, ordered by descending Id.
                foreach (var req in list
                    .Where(y => y.Rfc.Equals(Manager.Instance.RfcForDownloads) && (y.Estado.Equals("Descargado") || y.Estado.Equals("No disponible")))
                    .OrderByDescending(x => x.Id)
                    .Take(Manager.Instance.TopHistoryRows)) sbHistory.Append(GetRowValue(req));


                sbPending.Append("</div>");
                sbHistory.Append("</div>");

                // Replacing OuterHtml swaps the whole element, so the new divs carry the ids
                // nav-home and nav-profile again for the next refresh.
                divPending.OuterHtml = sbPending.ToString();
                divHistory.OuterHtml = sbHistory.ToString();
                // This runs before the provider check below, so for Lordavo or PAC the panel is
                // first shown and then given the hide class.
                DisplayRequestPanel(forceDisplay);

                var dproveedor = (int) Manager.Instance.DownloadProvider;
                var classPanel = WBrowser.Document.GetElementById("idRequestPanel");
                // A page without idRequestPanel makes this call throw; the catch below only logs
                // it.
                var panelClassName = classPanel.GetAttribute("className");

                Logger.Logger.WriteLog(LoggerType.Info, $"{panelClassName},{dproveedor}, {forceDisplay} ", MethodBase.GetCurrentMethod());

                // For these providers the panel is hidden regardless of forceDisplay. For any
                // other provider it is shown when forceDisplay is true and left as it was when
                // false.
                if (dproveedor == (int) Common.Constants.DownloadProvider.Lordavo || dproveedor == (int) Common.Constants.DownloadProvider.PAC)
                {
                    classPanel.SetAttribute("className", "");
                    classPanel.AddAttributeValue("className", "panel-details hide-request-panel");
                }
                else if (forceDisplay)
                {
                    classPanel.SetAttribute("className", "");
                    classPanel.AddAttributeValue("className", "panel-details display-request-panel show");
                }
            }
            catch (Exception ex)
            {
                Logger.Logger.WriteLog(LoggerType.Error, ex.Message, MethodBase.GetCurrentMethod(), ex);
            }
        }


        public void DisplayRequestPanel(bool forceDisplay = true)
        {
            // With forceDisplay false the panel's classes are left untouched; a missing panel is
            // skipped silently.
            if (!forceDisplay) return;

            var idRequestPanel = WBrowser.Document.GetElementById("idRequestPanel");

            if (idRequestPanel == null) return;
            // Clearing the class first keeps AddAttributeValue from appending to the old classes,
            // so the panel ends up with only these classes.
            idRequestPanel.SetAttribute("className", "");
            idRequestPanel.AddAttributeValue("className", "panel-details display-request-panel show");
        }

        private string GetRowValue(RequestRow dat)
        {
            // DateTime.Parse uses the current culture, so stored dates must be readable in it. A
            // bad value throws and ends the whole refresh in its catch block.
            var fechaInicial = DateTime.Parse(dat.FechaInicial).ToString("dd/MM/yyyy");
            var fechaFinal = DateTime.Parse(dat.FechaFinal).ToString("dd/MM/yyyy");
            // Only Terminado gets a different button text (Descargar); every other state shows its
            // own name.
            var btnText = dat.Estado == "Terminado" ? "Descargar" : dat.Estado;
            var icon = string.Empty;
            var colorEstado = string.Empty;
            var badgeColor = string.Empty;
            var withXmlBtn = false;

            // States not listed leave icon and colors empty, producing a row with empty class
            // names. Only Terminado sets withXmlBtn, giving its row the download icon class
            // xml-plus-icon-descargar detail-icon.
            switch (dat.Estado)
            {
                case "Pendiente":
                    icon = "pendiente";
                    colorEstado = "warning";
                    badgeColor = "badge-warning ml-1";
                    break;
                case "Terminado":
                    icon = "descargar detail-icon";
                    colorEstado = "success";
                    badgeColor = "badge-success ml-1";
                    withXmlBtn = true;
                    break;
                case "No disponible":
                case "Fallida":
                    icon = "error";
                    colorEstado = "danger";
                    badgeColor = "badge-danger ml-1";
                    break;
                case "Fallo SAT":
                    icon = "error";
                    colorEstado = "danger";
                    badgeColor = "badge-danger ml-1";
                    break;
                case "Descargado":
                    icon = "check";
                    colorEstado = "cool-blue";
                    badgeColor = "bg-cool-blue ml-1";
                    break;
            }

            var htmlStr =
                "<div class='row bb align-items-left {0}' > " +
                "<div class='col-sm-6 col-md-3 text-left'>{1} {2} </div> " +
                "<div class='col-sm-6 col-md-1 text-left'> <strong>{3}</strong> </div> " +
                "<div class='col-sm-6 col-md-2'>{4}</div> " +
                "<div class='col-sm-6 col-md-2' style='padding: 1px;' >{5} - {6}</div> " +
                "<div class='col-sm-6 col-md-2 text-left'> <span class='text-{7}'> <strong>{8}</strong> </span> </div> " +
                "<div class='align-items-right text-right' style='display:flex; float:left; height: 20px; width: 30px;'> {9} </div> " +
                "<div class='align-items-left' style='height: 20px; width: 30px; display: flex;'> " +
                "<span class='badge {10}'> <i class='fa fa-eye detail-icon' title='Ver detalle solicitud' data-providertype='DisplayRequestService' data-documenttype='{11}'> </i> </span> </div> </div>";


            // Placeholder {0} is newRequest or empty, and {9} is the download badge or empty. {3}
            // is the Id zero-padded to five digits: 42 becomes 00042, and longer Ids are not cut.
            // {11} repeats the Id for the detail icon's data-documenttype.
            var row = string.Format(htmlStr, _firstOne ? "newRequest" : "", 
                                             dat.Fecha, dat.Hora, dat.Id.ToString("00000"),  
                                             dat.TipoDocumento, fechaInicial, fechaFinal, colorEstado, btnText, 
                                             withXmlBtn ? $" <span class='badge {badgeColor}'> " +
                                                          $"<i class='xml-plus-icon-{icon}' title='Descargar comprobantes' data-providertype='DownloadRequestService' data-documenttype='{dat.Id}'></i> " +
                                                          $"</span> " 
                                                          : "",
                badgeColor, dat.Id);

            // Cleared after one row so only the first row of this refresh gets the highlight.
            if (_firstOne)
            {
                _firstOne = false;
            }

            return row;
        }
    }
}
