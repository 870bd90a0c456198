/*
 * Creates a new SAT web-service download request and records it as pending. While it runs, it
 * subscribes two error handlers on the shared Manager, which set hasError and show the message;
 * these are removed in finally. It maps DocumentType to a request code and asks the user for RFC,
 * password, dates and folder through frmIssuedWS. It then loads that RFC's certificate data, sends
 * the request and stores a RequestRow keyed by the returned operation ID before refreshing the
 * download table. A wait form shows progress, and IsTypeOf limits the class to the
 * Webserviced_Json provider.
 */
using System;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.SATWebServices.Entities.CFDIRequest;
using DownloadCfdi.SATWebServices.Events;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.UserInterface;
using DownloadCfdi.WF.ExecuteProcess.SATWebService;
using DownloadCfdi.WF.Interfaces;

namespace DownloadCfdi.WF.ExecuteProcess
{
    public class OpenDownloaderEmitidosWS : BaseRefreshListService, IProcess, IType
    {

        /// <summary>
        /// Created once per instance and closed at the end of every run.
        /// </summary>
        private WaitForm _waitForm;

        /// <summary>
        /// Only the exact, case-sensitive string "Emitido" selects issued documents; any other
        /// value, null included, selects received.
        /// </summary>
        public string DocumentType { get; set; }

        public OpenDownloaderEmitidosWS()
        {
            _waitForm = new WaitForm();
        }

        #region Implementation of IProcess

        /// <summary>
        /// Hides the base property but reads and writes the base value, so both views share one
        /// browser.
        /// </summary>
        new public System.Windows.Forms.WebBrowser WBrowser
        {
            get
            {
                return base.WBrowser;
            }
            set
            {
                base.WBrowser = value;
            }
        }

        #endregion

        #region Implementation of IType

        /// <summary>
        /// Only the Webserviced_Json provider is served by this class.
        /// </summary>
        public bool IsTypeOf(DownloadCfdi.Schemas.Configuration.DownloadProvider downloadProvider)
        {
            return downloadProvider == DownloadCfdi.Schemas.Configuration.DownloadProvider.Webserviced_Json;
        }

        public DownloadCfdi.WF.Entities.ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            // Captured by both handlers, so an error event raised by the Manager during the run
            // sets it.
            bool hasError = false;
            //Event handlers, removed again when the process ends
            EventHandler<ManagerErrorEventArgs> localStorageError = delegate(object s, ManagerErrorEventArgs e)
            {
                MessageBox.Show(e.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            };
            EventHandler<ManagerErrorEventArgs> servicesError = delegate (object s, ManagerErrorEventArgs e)
            {
                MessageBox.Show(e.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            };
            // Both handlers are attached to the singleton before any Manager call, so errors from
            // the lookup and the send are reported.
            Manager.Instance.LocalStorageErrorEventHandler += localStorageError;
            Manager.Instance.ServicesErrorEventHandler += servicesError;

            var documentType = 0; //All
            // For example, DocumentType "Emitido" gives code 1, while "Recibido" or null gives
            // code 2.
            if (DocumentType == "Emitido")
                documentType = 1; //Issued
            else
                documentType = 2; //Received

            // Only typeDocuments is set, so success, cancel and error all return the same result.
            DownloadCfdi.WF.Entities.ExecuteProcessResult result = new WF.Entities.ExecuteProcessResult()
            {
                typeDocuments = documentType
            };
            #region DownloadProcess

            try
            {
                string fechaI, fechaF, range, posibleDirectorio, tipoDescarga, rfcReceptor, guidPaquetes, estadoComprobante;
                // Apart from the folder and the "CFDI" type, these stay empty and are stored as
                // such in the request row.
                fechaI = fechaF = range = posibleDirectorio = tipoDescarga = rfcReceptor = guidPaquetes = estadoComprobante = string.Empty;
                bool isvalid = !hasError;
                if (isvalid)
                {
                    // The form is disposed when the if block ends, after its values have been
                    // copied into the request.
                    using var frmW = new frmIssuedWS(Manager.Instance.RfcForDownloads, DocumentType, Manager.Instance.AddRfc);
                    var dlgr = frmW.ShowDialog();
                    // Cancel returns early; finally still closes the wait form and removes the
                    // handlers.
                    if(dlgr == DialogResult.Cancel){
                        return result;
                    }

                    // The certificate data is looked up by the RFC typed in the form, and the
                    // password typed there is set on the returned object.
                    var fiel = Manager.Instance.GetDataFiel(frmW.txtRfc.Text);

                    fiel.Password = frmW.txtPassword.Text;
                    // The shared download RFC is changed before sending, so it stays changed even
                    // if the request fails.
                    Manager.Instance.RfcForDownloads = fiel.Id;

                    _waitForm.lblTitle.Text = "Generando solicitud. Por favor espere";
                    // Three Step calls follow: before reading the dates, before sending, and after
                    // the response.
                    _waitForm.ShowProgress(5);
                    _waitForm.Step();
                    DateTime fInicial = frmW.dtpFechaInicial.Value;
                    // The end date is cut to midnight with .Date, while the start date keeps its
                    // time of day.
                    DateTime fFinal = frmW.dtpFechaFinal.Value.Date;
                    posibleDirectorio = frmW.txtDirectory.Text;
                    tipoDescarga = "CFDI";
                    _waitForm.Step();

                    // The certificate and key are passed as base64 content taken from the stored
                    // record, in the fields named PathCert and PathKey.
                    CFDIResponseParam serviceResponse = Manager.Instance.SendRequest(new RequestServiceParameters()
                    {
                        StartDate = frmW.dtpFechaInicial.Value,
                        EndDate = frmW.dtpFechaFinal.Value.Date,
                        TypeRequest = documentType,
                        PathCert = fiel.CertificateB64,
                        PathKey = fiel.KeyB64,
                        Password = fiel.Password,
                        Rfc = fiel.Id,

                    });

                    _waitForm.Step();
                    var answerProcess = "Se envio una solicitud de descarga: " + serviceResponse.OperationID;
                     
                    // Fecha uses a fixed year/month/day format, but Hora and both range dates
                    // follow the current culture, so their text varies by machine.
                    DownloadCfdi.Schemas.SATWebService.RequestRow request = new DownloadCfdi.Schemas.SATWebService.RequestRow()
                    {
                        Rfc = fiel.Id,
                        DownloadGUID = serviceResponse.OperationID,
                        Fecha = DateTime.Now.ToString("yyyy/MM/dd"),
                        Hora = DateTime.Now.ToShortTimeString(),
                        FechaInicial = frmW.dtpFechaInicial.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture),
                        FechaFinal = frmW.dtpFechaFinal.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture),
                        Estado = "Pendiente",
                        TipoDocumento = DocumentType,
                        Error = "",
                        RfcReceptor = rfcReceptor,
                        EstadoComprobante = estadoComprobante,
                        TipoComprobante = tipoDescarga,
                        Directorio = posibleDirectorio
                    };
                    // The row is stored before the table is refreshed, so the new pending request
                    // appears in it.
                    Manager.Instance.AddNewRequestByDynamic(request);

                    RefreshDownloadTable(true, true);
                }
            }
            catch (Exception ex)
            {
                // The wait form is closed before the error box appears; finally closes it again.
                _waitForm.Close();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            }
            finally
            {
                _waitForm.Close();
                // Removing the handlers keeps repeated runs from stacking duplicate handlers on
                // the shared Manager.
                Manager.Instance.LocalStorageErrorEventHandler -= localStorageError;
                Manager.Instance.ServicesErrorEventHandler -= servicesError;
            }

            #endregion

            return result;
        }
        #endregion
    }
}
