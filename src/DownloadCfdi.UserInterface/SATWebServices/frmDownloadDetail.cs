/*
 * Shows one stored download request and checks its status with the platform, turning that status
 * into the request's Estado and saving it through Manager. UpdateForm must supply the request
 * first; without it every status check does nothing. Opening the window only refreshes the status,
 * while the Descargar button, visible only while the Estado is "Terminado", downloads the packages
 * into the request's folder, matches the XML files to the returned metadata, converts them for the
 * document store and writes the download log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.Bitacora;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.SATWebServices.Entities.Dto;
using DownloadCfdi.SATWebServices.Entities.Status;
using DownloadCfdi.Schemas.SATWebService;
using LanvoDor.CfdiDownload.Client.Schema;

namespace DownloadCfdi.UserInterface.SATWebServices
{
    /// <summary>
    /// One stored request: shows it, asks the platform for its status and, once the request is
    /// finished, offers to download its documents into the request's folder.
    /// </summary>
    public class frmDownloadDetail : Form
    {
        private readonly string _rfc;
        private readonly Guid _companyGuid;
        private RequestRow _request;
        private readonly Label _lblDetalle;
        internal Label lblEstado;
        internal Button btnDescargar;

        public bool HasDocuments { get; private set; }

        public string RequestType { get; private set; }

        public frmDownloadDetail(string rfc, Guid companyGuid)
        {
            _rfc = rfc;
            _companyGuid = companyGuid;
            Text = "Detalle de la solicitud";
            ClientSize = new Size(420, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            Controls.Add(new PictureBox { Image = Properties.Resources.request_details, Location = new Point(12, 12), Size = new Size(23, 23), SizeMode = PictureBoxSizeMode.Zoom });
            _lblDetalle = new Label { Location = new Point(44, 12), Size = new Size(364, 100) };
            Controls.Add(_lblDetalle);
            Controls.Add(new PictureBox { Image = Properties.Resources.estado_descargar, Location = new Point(12, 118), Size = new Size(23, 23), SizeMode = PictureBoxSizeMode.Zoom });
            lblEstado = new Label { Location = new Point(44, 122), Size = new Size(364, 20) };
            Controls.Add(lblEstado);
            var btnCerrar = new Button { Text = "Cerrar", Image = Properties.Resources.salir, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(312, 150), Size = new Size(96, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(btnCerrar);
            CancelButton = btnCerrar;
            btnDescargar = new Button { Text = "Descargar", Image = Properties.Resources.Descargar, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(208, 150), Size = new Size(96, 30), Visible = false };
            // The button both refreshes the status and, if the request is finished, downloads it;
            // errors go to the user.
            btnDescargar.Click += (s, e) => StartDownload(true, true);
            Controls.Add(btnDescargar);
            // On opening, only the status is refreshed (show without download), so a finished
            // request waits for the button.
            Shown += (s, e) => StartDownload(true);
            // The message boxes this window owns go with it (see frmIssuedWS).
            FormClosed += (s, e) => Array.ForEach(OwnedForms, f => f.Dispose());
        }

        /// <summary>
        /// Loads the request this window works on; the Id uses the same five-digit format as the
        /// log file name written by Download.
        /// </summary>
        public void UpdateForm(RequestRow row, string id, string timestamp)
        {
            _request = row;
            RequestType = row.TipoDocumento;
            _lblDetalle.Text = $"Solicitud: {row.Id:00000}\nFecha: {row.Fecha} {row.Hora}\nPeriodo: {row.FechaInicial} - {row.FechaFinal}\n" +
                               $"Tipo: {row.TipoDocumento}\nCarpeta: {row.Directorio}\nConsultada: {timestamp}";
            lblEstado.Text = row.Estado;
        }

        /// <summary>
        /// Asks the platform for the request's status and moves its Estado on. Without show, a
        /// finished request is downloaded; with show, it stays "Terminado" and the window offers its
        /// download, and failures are also shown to the user.
        /// </summary>
        public void StartDownload(bool show) => StartDownload(show, !show);

        private void StartDownload(bool show, bool download)
        {
            if (_request == null) return;
            string error = null;
            try
            {
                // Guid.Parse throws on a malformed DownloadGUID and First throws on an empty
                // answer; both land in the catch and mark the request "Fallida".
                var status = Manager.Instance.GetStatus(new StatusRequest { Rfc = _request.Rfc, RequestIDs = new List<Guid> { Guid.Parse(_request.DownloadGUID) } }).First();
                error = status.Errormessage;
                var estado = EstadoOf(status.StatusID);
                // Download runs only for a finished request when downloading was asked; its
                // result, "Descargado" or "No disponible", replaces "Terminado", and its
                // exceptions also end as "Fallida".
                SetEstado(estado == "Terminado" && download ? Download() : estado, error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                SetEstado("Fallida", error);
            }
            // Read after SetEstado, so the button hides once a download has moved the Estado to
            // "Descargado".
            btnDescargar.Visible = _request.Estado == "Terminado";
            if (show && error != null)
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The panel's state for a status of the platform.
        /// </summary>
        private static string EstadoOf(int statusId)
        {
            // Listo and Descargado count as finished; Error, Reintentando and Rechazada as failed;
            // SatError has its own state; any other status, including unknown ones, stays
            // "Pendiente".
            switch (statusId)
            {
                case (int)StatusEnum.Listo:
                case (int)StatusEnum.Descargado:
                    return "Terminado";
                case (int)StatusEnum.Error:
                case (int)StatusEnum.Reintentando:
                case (int)StatusEnum.Rechazada:
                    return "Fallida";
                case (int)StatusEnum.SatError:
                    return "Fallo SAT";
                default:
                    return "Pendiente";
            }
        }

        /// <summary>
        /// Downloads and unzips the request's packages into its folder, writes the download log
        /// there and the list of documents where the document store reads the web-service lists.
        /// </summary>
        private string Download()
        {
            var fiel = Manager.Instance.GetDataFiel(_request.Rfc);
            lblEstado.Text = "Descargando";
            // The FIEL goes as Base64 contents, not paths; the callback shows progress, e.g.
            // 1234567 as "Descargando 1,234,567 bytes" where the culture groups with commas, and
            // DoEvents lets the label repaint during the download.
            var metadata = Manager.Instance.DownloadRequest(new CfdiDownloadDto
            {
                Rfc = _request.Rfc,
                IdRequest = _request.DownloadGUID,
                Certpath = fiel.CertificateB64,
                Keypath = fiel.KeyB64,
                Password = fiel.Password,
                TempPath = Path.GetTempPath(),
                DestPath = _request.Directorio
            }, bytes => { lblEstado.Text = $"Descargando {bytes:N0} bytes"; Application.DoEvents(); });

            // Only XML files directly in the request folder whose name contains, in any case, one
            // of the metadata UUIDs count as downloaded.
            var uuids = metadata.Select(m => m.UUID.ToString()).ToList();
            var files = Directory.GetFiles(_request.Directorio, "*.xml")
                .Where(f => uuids.Any(u => Path.GetFileName(f).IndexOf(u, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            // Without matching files nothing is converted or logged and HasDocuments keeps its
            // value.
            if (files.Count == 0)
                return "No disponible";

            var documents = new ADDManager().ConvertXMLToDocuments(files, null);
            // An "Emitido" request writes the issued web-service list, any other type the received
            // one.
            var issued = RequestType == "Emitido";
            Serializer.SerializeObjectToFile(documents, ADDManager.GetTempDirectory(issued ? (int)DocumentsTypeSAT.EmitidosWS : (int)DocumentsTypeSAT.RecibidosWS) + (issued ? @"\DocumentosWSEmitidos.xml" : @"\DocumentosWSRecibidos.xml"));

            BitacoraWriter.SetFileData("rfcdescarga", _request.Rfc);
            BitacoraWriter.SetFileData("fechainicioproceso", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            BitacoraWriter.SetFileData("metododescarga", "Servicio web");
            BitacoraWriter.SetFileData("tipodocumento", _request.TipoDocumento);
            BitacoraWriter.SetFileData("periodoconsulta", $"{_request.FechaInicial} - {_request.FechaFinal}");
            // The log keeps both counts: with 10 metadata entries and 8 matching files it records
            // 10 and 8.
            BitacoraWriter.SetFileData("totalcfdi", metadata.Count.ToString());
            BitacoraWriter.SetFileData("cfdidescargados", files.Count.ToString());
            // The log is copied into the request's folder, named after the request number.
            BitacoraWriter.CopyFile(Path.Combine(_request.Directorio, $"Bitacora_{_request.Id:00000}.txt"));

            HasDocuments = documents.Count > 0;
            return "Descargado";
        }

        /// <summary>
        /// The label always shows the new state, but the request is saved only when the state
        /// changes or an error comes with it; a null error is stored as empty, and ModificationDate
        /// uses the sortable "s" format.
        /// </summary>
        private void SetEstado(string estado, string error)
        {
            lblEstado.Text = estado;
            if (estado == _request.Estado && error == null) return;
            _request.Estado = estado;
            _request.Error = error ?? string.Empty;
            _request.ModificationDate = DateTime.Now.ToString("s");
            Manager.Instance.UpdateDataRequest(_request);
        }
    }
}
