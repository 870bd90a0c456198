/*
 * Shows the CFDI documents found on the SAT site in a check-box grid and lets the user mark all or
 * none, then download the marked ones or load them into the ADD. The constructor asks the storage
 * REST service for its provider, reads the configuration, creates one SATRetriever and wires its
 * events to the handlers here. Check-box edits are copied into each Document's Selected flag, and
 * the download and load buttons read those flags or the grid cells. The retriever's events then
 * step the shared wait form and end in completion handlers that write the temp list and the log
 * data, show messages and close the form. The load path goes through the frmConfiguration picker,
 * whose IndexSelected event starts the upload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SATScrapper.Common;
using SATScrapper.Common.ErrorHandling;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.SATWebServices;
using SATScrapper.Web;
using DownloadCfdi.UserInterface;
using DownloadCfdi.UserInterface.Properties;

using DownloadCfdi.Bitacora;
using System.Diagnostics;


namespace SATScrapper.UserInterface
{
    public class frmDocuments : Form
    {
      
        /// <summary>
        /// Company picker shown by btnLoad_Click; its IndexSelected event starts the upload, and
        /// Dispose disposes it along with the wait form.
        /// </summary>
        private frmConfiguration _frmCompany;
        /// <summary>
        /// Every document listed in the grid; the Selected flags on these objects, not the grid
        /// cells, decide what btn_Download_Click downloads.
        /// </summary>
        private List<Document> _documents;
        /// <summary>
        /// Checked documents gathered by btnLoad_Click and read by IndexSelectedHandler; it stays
        /// null until a load is started.
        /// </summary>
        private List<Document> _loadDocuments;
        /// <summary>
        /// Static, so every instance of this form shares the configuration last read by a
        /// constructor; DownloadCheckedRows_Click builds a second retriever from it.
        /// </summary>
        private static List<Configuration> _configurations;
        /// <summary>
        /// Guid.Empty means no company: the provider lookup is skipped, and download completion
        /// offers to open the log file.
        /// </summary>
        private Guid _companyGuid;
        /// <summary>
        /// True when the storage provider is anything but "sql"; it is copied into
        /// Manager.Instance.AddRfcIsLucene, which LoadDocumentsToGrid reads.
        /// </summary>
        private bool _isLucene;
        private Panel panel_Botones;
        private Button btn_Cerrar;
        private Button btndownload;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Panel panel1;
        private Button btnNoOne;
        private Button btnAll;
        private ToolTip toolTip1;
        private Panel panel5;
        private Label label3;
        private Panel panel4;
        private Label label2;
        private Panel panel3;
        private Label label6;
        public Panel panel7;
        private PictureBox pictureBox1;
        private Label label5;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape2;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer3;
        private DataGridView grdDocuments;
        private DataGridViewCheckBoxColumn Sel;
        private DataGridViewTextBoxColumn URL;
        private DataGridViewTextBoxColumn UUID;
        private DataGridViewTextBoxColumn EmmiterRFC;
        private DataGridViewTextBoxColumn EmmiterName;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn CertDate;
        private DataGridViewTextBoxColumn Pac;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn Effect;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn CancelDate;
        private Panel panel2;
        private Label label1;
        private Label lblArchivos;

        /// <summary>
        /// SAT login passed on to each download call made from this form.
        /// </summary>
        private LoginData DatosLoginSAT { get; set; }
        /// <summary>
        /// Created once per form; its events step the wait form and lead to the completion and
        /// error handlers.
        /// </summary>
        private SATScrapper.Web.SATRetriever satRetriever = null;
        /// <summary>
        /// Destination folder for downloads, set by the second constructor or by Show.
        /// </summary>
        private string _directory = string.Empty;
        /// <summary>
        /// Progress dialog shared by download and import; each error and completion handler hides
        /// it, and the two step handlers advance it.
        /// </summary>
        private WaitForm waitForm = null;
        private string _companyName = string.Empty;
        /// <summary>
        /// True for issued documents: the grid then shows receiver columns, and an expired session
        /// reopens login with the issuer RFC.
        /// </summary>
        private bool _issued = false;
        private IContainer components = null;

        /// <summary>
        /// Throws when a company is given and the storage service returns no info or no provider,
        /// so the form is never built in that case.
        /// </summary>
        public frmDocuments(Guid companyGuid, bool issued,LoginData aDatosLoginSAT)
        {
            InitializeComponent();
            DatosLoginSAT = aDatosLoginSAT;
            _issued = issued;
            _companyGuid = companyGuid;
            if (companyGuid != Guid.Empty)
            {
                string provider = "";
                string separator = string.Empty;
                DownloadCfdi.ADD.ADDManager manager = new DownloadCfdi.ADD.ADDManager();
                // Adds a slash only when SaciUri lacks a trailing one: a base ending in "app" gets
                // "/storageRestServices", a base ending in "/" gets "storageRestServices".
                if (!manager.SaciUri.Last().Equals('/'))
                {
                    separator = "/";
                }
                DownloadCfdi.Add.Client.storageRestServices aServices = new DownloadCfdi.Add.Client.storageRestServices(companyGuid.ToString(), manager.SaciUri + separator + "storageRestServices");

                DownloadCfdi.Add.Schemas.Storage.StorageInfo info = aServices.GetStorageInfo();
                if (info == null || info.provider == null)
                    throw new Exception("El Servidor de Aplicaciones Contpaqi no responde, favor de verificarlo.");
                provider = info.provider;
                if (provider.Equals("sql"))
                {
                    _isLucene = false;
                }
                else
                {
                    _isLucene = true;
                }
            }
            // Set even without a company, when _isLucene keeps its default false, so the grid
            // greys cancelled rows only after a non-sql lookup.
            Manager.Instance.AddRfcIsLucene = _isLucene;
            CatalogsAndConfig config = new CatalogsAndConfig();

            // Stored in the static field, so every form instance now shares this configuration.
            _configurations = config.CheckConfig();
            satRetriever = new SATRetriever(_configurations);
            // All seven retriever events are wired once here; waitForm is created below, before
            // any download can raise them.
            satRetriever.OnItemDownloaded += ItemDownloadHandler;
            satRetriever.OnDownloadComplete += DownloadCompleteHandler;
            satRetriever.OnImportComplete += ImportCompleteHandler;
            satRetriever.OnImportError += ImportErrorHandler;
            satRetriever.OnDownLoadError += DownloadErrorHandler;
            satRetriever.OnImportProgress += ImportProgressHandler;
            satRetriever.OnSessionCaduced += SessionCaducedHandler;
            _frmCompany = new frmConfiguration();
            _frmCompany.OnIndexSelected += IndexSelectedHandler;
            waitForm = new WaitForm();
            // Defaults to Cancel; btn_Download_Click and DownloadCompleteHandler switch it to OK.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs the full constructor first, then stores the list and folder so the handlers can use
        /// them before Show is called.
        /// </summary>
        public frmDocuments(Guid companyGuid, bool issued, LoginData aDatosLoginSAT, List<Document> documents, string directory)
            : this(companyGuid, issued, aDatosLoginSAT)
        {
            _directory = directory;
            _documents = documents;
        }

        /// <summary>
        /// Closes this form and reopens login for the same RFC: the first document's receiver RFC
        /// with "Recibidos", or its issuer RFC with "Emitidos" when listing issued ones; it needs
        /// _documents to hold at least one item.
        /// </summary>
        private void SessionCaducedHandler(object sender, EventArgs args)
        {
            waitForm.Hide();
            this.Close();
            frmLogin frm = new frmLogin(_documents.First().ReceiverRFC, _companyGuid, "Recibidos");
            if(_issued)
                frm = new frmLogin(_documents.First().IssuerRFC, _companyGuid, "Emitidos");
            frm.ShowDialog();
        }

        /// <summary>
        /// Hides progress and shows the retriever's message; the form itself stays open.
        /// </summary>
        private void DownloadErrorHandler(object sender, SATRetriever.DownloadErrorEventArgs args)
        {
            waitForm.Hide();
            MessageBox.Show(args.Message);
        }

        /// <summary>
        /// Advances the bar by one per imported item and retitles the wait form from download text
        /// to load text.
        /// </summary>
        private void ImportProgressHandler(object sender, DownloadCfdi.ADD.ADDManager.ProgressEventArgs args)
        {
            waitForm.lblTitle.Text = "Cargando comprobantes en ADD";
            waitForm.Step();
        }

        private void ImportErrorHandler(object sender, SATRetriever.ImportErrorArgs args)
        {
            waitForm.Hide();
            MessageBox.Show(args.Message);
        }

        /// <summary>
        /// Lists each unloaded document's ToString on its own line in a multiline text box inside a
        /// temporary 800x200 window; with none unloaded a plain completion message is shown.
        /// </summary>
        private void ImportCompleteHandler(object sender, SATRetriever.ImportCompleteEventArgs args)
        {
            waitForm.Hide();
            if (args.UnloadedDocuments.Count > 0)
            {
                string aMsg = "";
                foreach (var f in args.UnloadedDocuments)
                {
                    aMsg += (f.ToString() + System.Environment.NewLine);
                }
                TextBox aBox = new TextBox();
                aBox.AppendText("Carga incompleta." + System.Environment.NewLine +
                    "Algunos comprobantes no fueron cargados al ADD debido a que el XML está mal formado: " + 
                    System.Environment.NewLine + aMsg);
                aBox.Dock = DockStyle.Fill;
                aBox.Location = new System.Drawing.Point(0, 0);
                aBox.Multiline = true;
                aBox.Name = "textBox1";
                aBox.Size = new System.Drawing.Size(284, 261);
                aBox.TabIndex = 0;
                // The using block disposes the window and the text box it owns once the modal
                // dialog closes.
                using (Form loadResultForm = new Form())
                {
                    loadResultForm.Text = "Carga al ADD";
                    loadResultForm.Width = 800;
                    loadResultForm.Height = 200;
                    loadResultForm.StartPosition = FormStartPosition.CenterScreen;
                    loadResultForm.MaximizeBox = false;
                    loadResultForm.MinimizeBox = false;
                    loadResultForm.ResumeLayout(false);
                    loadResultForm.PerformLayout();
                    loadResultForm.Controls.Add(aBox);
                    loadResultForm.ShowDialog();
                }

            }
            else
            {
                MessageBox.Show("Carga de comprobantes terminada");
            }
        }

        /// <summary>
        /// Runs when a company is picked: closes the picker, warns when the picked RFC differs from
        /// the first document's receiver RFC, and stops if the user answers No, which is the
        /// default button.
        /// </summary>
        private void IndexSelectedHandler(object sender, frmConfiguration.IndexSelectedEventArgs args)
        {
            _companyName = args.Name;
            _frmCompany.Close();

            if (args.RFC != _loadDocuments.First().ReceiverRFC)
            {
                string errorMessage = "El RFC de los comprobantes recibidos NO corresponde con el RFC en el ADD. ¿Desea continuar?";
                var dialogResult = MessageBox.Show(errorMessage, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dialogResult == DialogResult.No)
                    return;
            }

            waitForm.lblTitle.Text = "Descargando comprobantes desde el servidor del SAT...";
            // Two steps per document, matching the Step calls in ItemDownloadHandler and
            // ImportProgressHandler; 5 documents give a 10-step bar.
            waitForm.ShowProgress(_loadDocuments.Count * 2);
            satRetriever.Upload(_loadDocuments, _companyName);
        }

        /// <summary>
        /// Sorts the processed items into retrieved, blocked by the daily limit (topDownload) and
        /// failed with a URL, writes the temp list, fills the log data and reports the outcome
        /// before closing with OK.
        /// </summary>
        private void DownloadCompleteHandler(object sender, EventArgs args)
        {
            waitForm.Hide();
            string pathTempFileDownloaded = string.Empty;
            // The temp file name follows frmLogin._typeDocument, not this form's _issued flag.
            if (frmLogin._typeDocument == "Recibidos")
            {
                pathTempFileDownloaded = Path.Combine(DownloadCfdi.ADD.ADDManager.GetTempDirectory((int)DocumentsTypeSAT.Received), "DocumentosRecibidos.xml");
            }
            else
            {
                pathTempFileDownloaded = Path.Combine(DownloadCfdi.ADD.ADDManager.GetTempDirectory((int)DocumentsTypeSAT.Emitted), "DocumentosEmitidos.xml");
            }

            List<Document> Downloaded = satRetriever.getItemsProcessed().Where(x => x.Retrieved).ToList();

            List<Document> DownloadedTop = satRetriever.getItemsProcessed().Where(x => !x.Retrieved && x.topDownload == true).ToList();

            List<Document> DownloadError = satRetriever.getItemsProcessed().Where(x => !x.Retrieved && x.topDownload == false && !string.IsNullOrEmpty(x.URL)).ToList();


            if (Downloaded.Count > 0)
            {
                // Items not retrieved, not limit-blocked and without a URL join the written list;
                // 3 retrieved plus 2 URL-less items give 5 entries, and the count logged below is
                // 5.
                Downloaded.AddRange(satRetriever.getItemsProcessed().Where(x => !x.Retrieved && x.topDownload == false && string.IsNullOrEmpty(x.URL)).ToList());

                DownloadCfdi.ADD.Utilities.Serializer.SerializeObjectToFile(Downloaded, pathTempFileDownloaded);
            }
            if(DownloadedTop.Count > 0 || DownloadError.Count > 0)
            {
                DownloadCfdi.ADD.Utilities.Serializer.SerializeObjectToFile(Downloaded, pathTempFileDownloaded);
            
            }
          



            // Counted after the merge above, so it includes the URL-less items.
            string numComprobantes = Downloaded.Count.ToString();
            string FileRfc = string.Empty;
            if (Downloaded.Count > 0) {
                if (frmLogin._typeDocument == "Emitidos")
                {
                    FileRfc = Downloaded.FirstOrDefault().IssuerRFC;
                }
                else
                {
                    if (Downloaded.Any())
                    {
                        FileRfc = Downloaded.FirstOrDefault().ReceiverRFC;
                    }
                    else
                    {
                        FileRfc = satRetriever.getItemsProcessed().FirstOrDefault().ReceiverRFC;
                    }
                }
            }

            // Log data keys; "cfdilocal" is set to "0" here.
            BitacoraWriter.SetFileData("rfcdescarga", FileRfc);
            BitacoraWriter.SetFileData("tipodocumento", frmLogin._typeDocument);
            BitacoraWriter.SetFileData("cfdidescargados", numComprobantes);
            BitacoraWriter.SetFileData("cfdilocal", "0");
            // Every item not retrieved, whether limit-blocked, URL-less or failed, counts as an
            // error here.
            List<Document> condError = satRetriever.getItemsProcessed().Where(x => x.Retrieved == false).ToList();
            // The log folder is per RFC under C:\DescargaCFDI and is created whenever a download
            // completes.
            if (!Directory.Exists(@"C:\DescargaCFDI\" + FileRfc + @"\Bitacoras descargas"))
            {
                Directory.CreateDirectory(@"C:\DescargaCFDI\" + FileRfc + @"\Bitacoras descargas");
            }
            DialogResult aDialog = DialogResult.No;
            if (condError.Count > 0)
            {
                string aMsg = "";
                foreach (var c in condError)
                {
                    // Collects one UUID per line and writes each failure with its error text to
                    // the log.
                    aMsg += c.UUID.ToString() + "\n";
                    WriterLog.WriteLog(null, "UUID: " + c.UUID + ".Error: " + c.Error, new Exception());
                }
                // Items whose Error text contains the daily 2,000-document limit message; used
                // only to choose the message shown in company mode.
                var condErrorTop = satRetriever.getItemsProcessed().Where(x => x.Retrieved == false && x.Error.Contains("Se llegó al tope de 2,000 comprobantes descargados por día de hoy")).ToList();



                

                // Without a company the message lists the first 10 UUIDs, so 12 failures show 10,
                // and asks whether to open the log.
                if (_companyGuid == System.Guid.Empty)
                {
                    aDialog = MessageBox.Show(string.Format("Descarga terminada. Algunos comprobantes no fueron descargados: \n" + string.Join("\n", aMsg.Split('\n').Take(10).ToArray()) + " \n Abrir la bitácora de la descarga?"), "Mensaje", MessageBoxButtons.YesNo);

                }

                else
                {
                    // In company mode the limit message replaces the list; neither branch offers
                    // Yes/No, so the log is not opened.
                    if (condErrorTop.Count > 0)
                    {
                        aDialog = MessageBox.Show("\n Se llegó al tope de 2,000 comprobantes descargados por día de hoy: \n");
                    }
                    else
                    {
                        MessageBox.Show(string.Format("Descarga terminada. Algunos comprobantes no fueron descargados: \n" + string.Join("\n", aMsg.Split('\n').Take(10).ToArray())));

                    }
                }
            }
            else
            {
                // With no failures and no company, reports the folder and asks about the log; with
                // a company nothing is shown.
                if (_companyGuid == System.Guid.Empty)
                {
                    aDialog = MessageBox.Show(string.Format("Descarga completa. Los archivos se guardaron en: \n {0}",_directory) + " \n Abrir la bitácora de la descarga?", "Mensaje", MessageBoxButtons.YesNo);
                }
                else
                {
                }
            }
            // OK is reported whatever the outcome, since the download itself ran.
            this.DialogResult = DialogResult.OK;
            // Copies the current log to a timestamped file, then starts a fresh one before opening
            // the copy in Notepad; the copy must come before the reset.
            if (aDialog == DialogResult.Yes && _companyGuid == System.Guid.Empty)
            {
                // HH is a 24-hour clock, so runs at 09:15 and 21:15 on the same day get files of
                // their own.
                string bitacoraPath = @"C:\DescargaCFDI\"+ FileRfc + @"\Bitacoras descargas\Bitacora descarga " + DateTime.Now.ToString("yyyyMMdd_HH_mm") + ".txt";
                 
                BitacoraWriter.CopyFile(bitacoraPath);             
                BitacoraWriter.ResetNewFile();
                System.Diagnostics.Process.Start("notepad.exe", bitacoraPath);
            }
            this.Close();
        }

        /// <summary>
        /// One bar step per downloaded item.
        /// </summary>
        private void ItemDownloadHandler(object sender, EventArgs args)
        {
            waitForm.Step();
        }

        /// <summary>
        /// Records the total in the log data, fills the grid and blocks modally; 100 documents with
        /// 4 cancelled append "( 100 Comprobantes encontrados )" and "( 4 Comprobantes cancelados
        /// )" to the title.
        /// </summary>
        public void Show(List<Document> documents, string directory)
        {
            _directory = directory;
            _documents = documents;
            string numComprobantes = documents.Count.ToString();
            BitacoraWriter.SetFileData("totalcfdi", numComprobantes);
            LoadDocumentsToGrid(documents);
           
             
           label5.Text = label5.Text + " -   ( " + documents.Count.ToString() + " Comprobantes encontrados ) -   ( " + documents.Where(x => x.State == "Cancelado").Count().ToString() + " Comprobantes cancelados )";
           
            this.ShowDialog();
        }

        /// <summary>
        /// Rebuilds every row from the Document objects, so the Sel column mirrors each Selected
        /// flag; columns 3 and 4 show the counterpart party, the receiver for issued and the issuer
        /// for received, with headers renamed to match.
        /// </summary>
        public void LoadDocumentsToGrid(List<Document> documents)
        {
            grdDocuments.Rows.Clear();
            
            foreach (Document doc in documents)
            {
                if (_issued)
                {
                    grdDocuments.Rows.Add(doc.Selected, doc.URL, doc.UUID, doc.ReceiverRFC, doc.ReceiverName, doc.EmissionDate, doc.CertificationDate, doc.PAC, doc.Total, doc.Effect, doc.State, doc.CancelationDate);
                    grdDocuments.Columns[3].HeaderText = "RFC Receptor";
                    grdDocuments.Columns[4].HeaderText = "Nombre o Razón Social del Receptor";
                }
                else
                {
                    grdDocuments.Rows.Add(doc.Selected, doc.URL, doc.UUID, doc.IssuerRFC, doc.IssuerName, doc.EmissionDate, doc.CertificationDate, doc.PAC, doc.Total, doc.Effect, doc.State, doc.CancelationDate);
                    grdDocuments.Columns[3].HeaderText = "RFC Emisor";
                    grdDocuments.Columns[4].HeaderText = "Nombre o Razón Social del Emisor";

                }
                // Cancelled documents are greyed, made read-only and unchecked only in non-sql
                // mode; setting the cell to false raises CellValueChanged, which clears Selected
                // on the Document as well.
                if (doc.State == "Cancelado")
                {
                    if (Manager.Instance.AddRfcIsLucene)
                    {
                        DataGridViewRow row = grdDocuments.Rows[grdDocuments.Rows.Count - 1];
                        row.ReadOnly = true;
                        row.DefaultCellStyle.ForeColor = Color.Gray;
                        row.Cells[0].Value = false;
                    }
                }
            }
        }    

        public void btn_Cerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lays silver copies of the three button panels and the close image over the originals, so
        /// they look disabled and the close copy has no click handler while the download runs.
        /// </summary>
        public void btn_Download_Click(object sender, EventArgs e)
        {

            panel5.Focus();

            Label newLabel = new Label();
            newLabel.Text = label6.Text;
            newLabel.Font = new Font(label6.Font.Name, label6.Font.SizeInPoints);
            newLabel.ForeColor = Color.White;
            newLabel.Visible = true;

            Panel newPanel = new Panel();
            newPanel.Size = new Size(panel3.Size.Width, panel3.Size.Height);
            panel_Botones.Controls.Add(newPanel);
            newPanel.Controls.Add(newLabel);
            newLabel.Size = new Size(label6.Size.Width, label6.Size.Height);
            newPanel.Location = new Point(panel3.Location.X, panel3.Location.Y);
            newLabel.Margin = label6.Margin;
            newLabel.BackColor = System.Drawing.Color.Transparent;
            newLabel.Location = label6.Location;
            newPanel.BackColor = System.Drawing.Color.Silver;
            newPanel.BringToFront();

            Label newLabel2 = new Label();
            newLabel2.Text = label2.Text;
            newLabel2.Font = new Font(label2.Font.Name, label2.Font.SizeInPoints);
            newLabel2.ForeColor = Color.White;
            newLabel2.Visible = true;

            Panel newPanel2 = new Panel();
            newPanel2.Size = new Size(panel4.Size.Width, panel4.Size.Height);
            panel_Botones.Controls.Add(newPanel2);
            newPanel2.Controls.Add(newLabel2);
            newLabel2.Size = new Size(label2.Size.Width, label2.Size.Height);
            newPanel2.Location = new Point(panel4.Location.X, panel4.Location.Y);
            newLabel2.Margin = label2.Margin;
            newLabel2.BackColor = System.Drawing.Color.Transparent;
            newLabel2.Location = label2.Location;
            newPanel2.BackColor = System.Drawing.Color.Silver;
            newPanel2.BringToFront();

            Label newLabel3 = new Label();
            newLabel3.Text = label3.Text;
            newLabel3.Font = new Font(label3.Font.Name, label3.Font.SizeInPoints);
            newLabel3.ForeColor = Color.White;
            newLabel3.Visible = true;

            Panel newPanel3 = new Panel();
            newPanel3.Size = new Size(panel5.Size.Width, panel5.Size.Height);
            panel_Botones.Controls.Add(newPanel3);
            newPanel3.Controls.Add(newLabel3);
            newLabel3.Size = new Size(label3.Size.Width, label3.Size.Height);
            newPanel3.Location = new Point(panel5.Location.X, panel5.Location.Y);
            newLabel3.Margin = label3.Margin;
            newLabel3.BackColor = System.Drawing.Color.Transparent;
            newLabel3.Location = label3.Location;
            newPanel3.BackColor = System.Drawing.Color.Silver;
            newPanel3.BringToFront();

            // Placed over pictureBox1 at the same spot and brought to front, so clicks on the
            // close icon reach this handler-less copy.
            PictureBox newPictureBox = new PictureBox();
            panel7.Controls.Add(newPictureBox);
            newPictureBox.BackColor = System.Drawing.Color.White;
            newPictureBox.Location = new Point(pictureBox1.Location.X, pictureBox1.Location.Y);
            newPictureBox.Size = new Size(pictureBox1.Size.Width, pictureBox1.Size.Height);
            newPictureBox.Image = pictureBox1.Image;
            newPictureBox.BringToFront();

            List<Document> downloadDocuments;
            downloadDocuments = FindFilesToDownload();
            // With nothing selected the overlays are removed and the buttons work again.
            if (downloadDocuments.Count == 0)
            {
                MessageBox.Show("No se seleccionaron comprobantes.");
                if (panel_Botones.Controls.Contains(newPanel))
                    panel_Botones.Controls.Remove(newPanel);
                if (panel_Botones.Controls.Contains(newPanel3))
                    panel_Botones.Controls.Remove(newPanel3);
                if (panel_Botones.Controls.Contains(newPanel2))
                    panel_Botones.Controls.Remove(newPanel2);
                if (panel7.Controls.Contains(newPictureBox))
                    panel7.Controls.Remove(newPictureBox);
                return;
            }

            // Here the bar has one step per document, since only downloads raise steps on this
            // path.
            waitForm.lblTitle.Text = string.Format("Descargando {0} comprobantes desde servidor del SAT", downloadDocuments.Count);
            waitForm.ShowProgress(downloadDocuments.Count);
            // Pumps pending messages so the wait form and overlays are drawn before
            // DownloadComprobantes runs.
            Application.DoEvents();
            try
            {
                // The folder, the list and OK results are passed to frmLogin's static members
                // after the call returns without a ScrapperException.
                satRetriever.DownloadComprobantes(downloadDocuments, _directory, DatosLoginSAT);
                frmLogin.Directory = _directory;
                frmLogin.Documents = downloadDocuments;
                frmLogin.DialogResult = DialogResult.OK;
                this.DialogResult = DialogResult.OK;
                // Only documents whose topDownload is false go into the temp list, which
                // DownloadCompleteHandler also writes under the same file name.
                string json = Serializer.SerializeObject(downloadDocuments.Where(x => x.topDownload == false).ToList());
                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                if (frmLogin._typeDocument == "Recibidos")
                {
                    System.IO.File.WriteAllText(DownloadCfdi.ADD.ADDManager.GetTempDirectory((int)DocumentsTypeSAT.Received) + "\\DocumentosRecibidos.xml", json);
                }
                else
                {
                    System.IO.File.WriteAllText(DownloadCfdi.ADD.ADDManager.GetTempDirectory((int)DocumentsTypeSAT.Emitted) + "\\DocumentosEmitidos.xml", json);
                }

            }
            catch (ScrapperException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads Selected flags, not grid cells, so it depends on grdDocuments_CellValueChanged
        /// keeping the flags in step with the check boxes.
        /// </summary>
        public List<Document> FindFilesToDownload()
        {
            return _documents.Where(x => x.Selected == true).ToList();
        }

        /// <summary>
        /// Marks every document and rebuilds the grid; in non-sql mode the rebuild unchecks
        /// cancelled rows again, which clears their flags.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            panel3.Focus();
            foreach(Document doc in _documents)
            {
                doc.Selected = true;                
            }
            LoadDocumentsToGrid(_documents);
        }

        /// <summary>
        /// Clears every flag and rebuilds the grid so the check boxes match.
        /// </summary>
        private void btnNoOne_Click(object sender, EventArgs e)
        {
            panel4.Focus();
            foreach (Document doc in _documents)
            {
                doc.Selected = false; 
            }
            LoadDocumentsToGrid(_documents);
        }

        /// <summary>
        /// Reads the check-box cells directly and maps each checked row to the first document with
        /// the same UUID; the retriever made here has no handlers attached, so this form shows no
        /// progress or completion for it.
        /// </summary>
        private void DownloadCheckedRows_Click(object sender, EventArgs e)
        {
            List<Document> selectedDocuments = new List<Document>();
            foreach(DataGridViewRow row in grdDocuments.Rows)
            {
                if((bool)row.Cells[0].Value)
                {
                    Document selectedDocument = _documents.First(x=> x.UUID == row.Cells[2].Value.ToString());
                    selectedDocuments.Add(selectedDocument);
                }
            }

            if (selectedDocuments.Count == 0)
            {
                MessageBox.Show("No se seleccionaron comprobantes.");
                return;
            }
            var satRetriever = new SATScrapper.Web.SATRetriever(_configurations);
            satRetriever.Download(selectedDocuments, _directory, DatosLoginSAT);
        }

        /// <summary>
        /// Gathers checked rows into _loadDocuments the same way, then shows the picker modally;
        /// the upload starts from IndexSelectedHandler while the picker is open.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            _loadDocuments = new List<Document>();
            foreach (DataGridViewRow row in grdDocuments.Rows)
            {
                if ((bool)row.Cells[0].Value)
                {
                    Document selectedDocument = _documents.First(x => x.UUID == row.Cells[2].Value.ToString());
                    _loadDocuments.Add(selectedDocument);
                }
            }

            if (_loadDocuments.Count == 0)
            {
                MessageBox.Show("No se seleccionaron comprobantes.");
                return;
            }

            _frmCompany.ShowDialog();

        }

        /// <summary>
        /// The close icon reports Cancel.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            

        }

        /// <summary>
        /// Hover colours: a darker blue on enter, the base blue on leave; the label inside is wired
        /// to the same handlers so hovering its text keeps the colour.
        /// </summary>
        private void panel3_MouseEnter(object sender, EventArgs e)
        {
            panel3.BackColor = Color.FromArgb(25, 103, 190);
        }

        private void panel3_MouseLeave(object sender, EventArgs e)
        {
            panel3.BackColor = Color.FromArgb(39, 128, 227);
        }

        /// <summary>
        /// Swaps between the two close images on hover.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.Image = Resources.close_high;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Image = Resources.close_low;
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel4_MouseEnter(object sender, EventArgs e)
        {
            panel4.BackColor = Color.FromArgb(25, 103, 190);
        }

        private void panel4_MouseLeave(object sender, EventArgs e)
        {
            panel4.BackColor = Color.FromArgb(39, 128, 227);
        }

        private void panel5_MouseEnter(object sender, EventArgs e)
        {
            panel5.BackColor = Color.FromArgb(25, 103, 190);
        }

        private void panel5_MouseLeave(object sender, EventArgs e)
        {
            panel5.BackColor = Color.FromArgb(39, 128, 227);
        }

        /// <summary>
        /// Mirrors each check-box change into the Document so FindFilesToDownload sees it. Header
        /// changes (RowIndex -1) are ignored; FirstOrDefault returning null here would throw on
        /// assignment. Mono's grid also raises it while Rows.Add fills a new row, before the row's
        /// UUID cell holds a value; those calls are ignored too.
        /// </summary>
        private void grdDocuments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && grdDocuments.Rows[e.RowIndex].Cells[2].Value != null)
            {
                Document document = _documents.FirstOrDefault(x => x.UUID == grdDocuments.Rows[e.RowIndex].Cells[2].Value.ToString());
                document.Selected = (bool)grdDocuments.Rows[e.RowIndex].Cells[0].Value;
            }
        }

        private void grdDocuments_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// waitForm and _frmCompany are not in components, so they are disposed separately here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                waitForm.Dispose();
                _frmCompany.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDocuments));
            DataGridViewCellStyle totalCellStyle = new DataGridViewCellStyle();
            panel_Botones = new Panel();
            panel5 = new Panel();
            label3 = new Label();
            panel4 = new Panel();
            label2 = new Label();
            panel3 = new Panel();
            label6 = new Label();
            btnNoOne = new Button();
            btnAll = new Button();
            btn_Cerrar = new Button();
            btndownload = new Button();
            shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            panel1 = new Panel();
            panel7 = new Panel();
            pictureBox1 = new PictureBox();
            label5 = new Label();
            shapeContainer2 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            lineShape2 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            toolTip1 = new ToolTip(components);
            rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            shapeContainer3 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            grdDocuments = new DataGridView();
            Sel = new DataGridViewCheckBoxColumn();
            URL = new DataGridViewTextBoxColumn();
            UUID = new DataGridViewTextBoxColumn();
            EmmiterRFC = new DataGridViewTextBoxColumn();
            EmmiterName = new DataGridViewTextBoxColumn();
            Date = new DataGridViewTextBoxColumn();
            CertDate = new DataGridViewTextBoxColumn();
            Pac = new DataGridViewTextBoxColumn();
            Total = new DataGridViewTextBoxColumn();
            Effect = new DataGridViewTextBoxColumn();
            Status = new DataGridViewTextBoxColumn();
            CancelDate = new DataGridViewTextBoxColumn();
            panel2 = new Panel();
            label1 = new Label();
            lblArchivos = new Label();
            panel_Botones.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            panel1.SuspendLayout();
            panel7.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)grdDocuments).BeginInit();
            panel2.SuspendLayout();
            this.SuspendLayout();

            panel_Botones.BackColor = Color.White;
            panel_Botones.Controls.Add(panel5);
            panel_Botones.Controls.Add(panel4);
            panel_Botones.Controls.Add(panel3);
            panel_Botones.Controls.Add(btnNoOne);
            panel_Botones.Controls.Add(btnAll);
            panel_Botones.Controls.Add(btn_Cerrar);
            panel_Botones.Controls.Add(btndownload);
            panel_Botones.Controls.Add(shapeContainer1);
            panel_Botones.Location = new Point(0, 38);
            panel_Botones.Margin = new Padding(2, 3, 2, 3);
            panel_Botones.Name = "panel_Botones";
            panel_Botones.Size = new Size(981, 60);
            panel_Botones.TabIndex = 0;

            panel5.BackColor = Color.FromArgb(39, 128, 227);
            panel5.Controls.Add(label3);
            panel5.Cursor = Cursors.Hand;
            panel5.Location = new Point(236, 12);
            panel5.Name = "panel5";
            panel5.Size = new Size(90, 37);
            panel5.TabIndex = 65;
            panel5.Click += btn_Download_Click;
            panel5.MouseEnter += panel5_MouseEnter;
            panel5.MouseLeave += panel5_MouseLeave;

            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.White;
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(11, 9);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(74, 17);
            label3.TabIndex = 14;
            label3.Text = "Descargar";
            label3.Click += btn_Download_Click;
            label3.MouseEnter += panel5_MouseEnter;
            label3.MouseLeave += panel5_MouseLeave;

            panel4.BackColor = Color.FromArgb(39, 128, 227);
            panel4.Controls.Add(label2);
            panel4.Cursor = Cursors.Hand;
            panel4.Location = new Point(122, 12);
            panel4.Name = "panel4";
            panel4.Size = new Size(90, 37);
            panel4.TabIndex = 64;
            panel4.Click += btnNoOne_Click;
            panel4.MouseEnter += panel4_MouseEnter;
            panel4.MouseLeave += panel4_MouseLeave;

            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(17, 9);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(61, 17);
            label2.TabIndex = 14;
            label2.Text = "Ninguno";
            label2.Click += btnNoOne_Click;
            label2.MouseEnter += panel4_MouseEnter;
            label2.MouseLeave += panel4_MouseLeave;

            panel3.BackColor = Color.FromArgb(39, 128, 227);
            panel3.Controls.Add(label6);
            panel3.Cursor = Cursors.Hand;
            panel3.Location = new Point(14, 12);
            panel3.Name = "panel3";
            panel3.Size = new Size(90, 37);
            panel3.TabIndex = 63;
            panel3.Click += btnAll_Click;
            panel3.Paint += panel3_Paint;
            panel3.MouseEnter += panel3_MouseEnter;
            panel3.MouseLeave += panel3_MouseLeave;

            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.ForeColor = Color.White;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new Point(17, 9);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new Size(48, 17);
            label6.TabIndex = 14;
            label6.Text = "Todos";
            label6.Click += btnAll_Click;
            label6.MouseEnter += panel3_MouseEnter;
            label6.MouseLeave += panel3_MouseLeave;

            btnNoOne.BackColor = Color.White;
            btnNoOne.FlatAppearance.BorderSize = 0;
            btnNoOne.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            btnNoOne.FlatStyle = FlatStyle.Flat;
            btnNoOne.Font = new Font("Arial", 6.75F);
            btnNoOne.Image = Resources.imgNinguno;
            btnNoOne.ImageAlign = ContentAlignment.TopCenter;
            btnNoOne.ImeMode = ImeMode.NoControl;
            btnNoOne.Location = new Point(748, 6);
            btnNoOne.Margin = new Padding(2, 3, 2, 3);
            btnNoOne.Name = "btnNoOne";
            btnNoOne.Size = new Size(52, 52);
            btnNoOne.TabIndex = 1;
            btnNoOne.Text = "&Ninguno";
            btnNoOne.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnNoOne, "Desmarcar todos los comprobantes");
            btnNoOne.UseVisualStyleBackColor = false;
            btnNoOne.Visible = false;
            btnNoOne.Click += btnNoOne_Click;

            btnAll.BackColor = Color.White;
            btnAll.FlatAppearance.BorderSize = 0;
            btnAll.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            btnAll.FlatStyle = FlatStyle.Flat;
            btnAll.Font = new Font("Arial", 6.75F);
            btnAll.Image = Resources.imgCFDI24;
            btnAll.ImageAlign = ContentAlignment.TopCenter;
            btnAll.ImeMode = ImeMode.NoControl;
            btnAll.Location = new Point(692, 6);
            btnAll.Margin = new Padding(2, 3, 2, 3);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(52, 52);
            btnAll.TabIndex = 0;
            btnAll.Text = "&Todos";
            btnAll.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnAll, "Marcar todos los comprobantes");
            btnAll.UseVisualStyleBackColor = false;
            btnAll.Visible = false;
            btnAll.Click += btnAll_Click;

            btn_Cerrar.BackColor = Color.White;
            btn_Cerrar.FlatAppearance.BorderSize = 0;
            btn_Cerrar.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            btn_Cerrar.FlatStyle = FlatStyle.Flat;
            btn_Cerrar.Font = new Font("Arial", 6.75F);
            btn_Cerrar.Image = Resources.imgCerrar24;
            btn_Cerrar.ImageAlign = ContentAlignment.TopCenter;
            btn_Cerrar.ImeMode = ImeMode.NoControl;
            btn_Cerrar.Location = new Point(898, 5);
            btn_Cerrar.Margin = new Padding(2, 3, 2, 3);
            btn_Cerrar.Name = "btn_Cerrar";
            btn_Cerrar.Size = new Size(52, 52);
            btn_Cerrar.TabIndex = 4;
            btn_Cerrar.Text = "&Cerrar";
            btn_Cerrar.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btn_Cerrar, "Cerrar");
            btn_Cerrar.UseVisualStyleBackColor = false;
            btn_Cerrar.Visible = false;
            btn_Cerrar.Click += btn_Cerrar_Click;

            btndownload.BackColor = Color.White;
            btndownload.FlatAppearance.BorderSize = 0;
            btndownload.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            btndownload.FlatStyle = FlatStyle.Flat;
            btndownload.Font = new Font("Arial", 6.75F);
            btndownload.Image = Resources.imgEjecutaPrepoliza24;
            btndownload.ImageAlign = ContentAlignment.TopCenter;
            btndownload.ImeMode = ImeMode.NoControl;
            btndownload.Location = new Point(827, 6);
            btndownload.Margin = new Padding(2, 3, 2, 3);
            btndownload.Name = "btndownload";
            btndownload.Size = new Size(57, 52);
            btndownload.TabIndex = 2;
            btndownload.Text = "&Descarga";
            btndownload.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btndownload, "Descargar comprobantes del SAT");
            btndownload.UseVisualStyleBackColor = false;
            btndownload.Visible = false;
            btndownload.Click += btn_Download_Click;

            shapeContainer1.Location = new Point(0, 0);
            shapeContainer1.Margin = new Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Size = new Size(981, 60);
            shapeContainer1.TabIndex = 2;
            shapeContainer1.TabStop = false;

            panel1.Controls.Add(panel7);
            panel1.Controls.Add(panel_Botones);
            panel1.Controls.Add(shapeContainer2);
            panel1.Location = new Point(4, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(977, 104);
            panel1.TabIndex = 56;

            panel7.BackColor = Color.White;
            panel7.BackgroundImageLayout = ImageLayout.Stretch;
            panel7.Controls.Add(pictureBox1);
            panel7.Controls.Add(label5);
            panel7.Dock = DockStyle.Top;
            panel7.Location = new Point(0, 0);
            panel7.Margin = new Padding(2, 3, 2, 3);
            panel7.Name = "panel7";
            panel7.Size = new Size(977, 34);
            panel7.TabIndex = 0;

            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(956, 9);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 18);
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            pictureBox1.MouseEnter += pictureBox1_MouseEnter;
            pictureBox1.MouseLeave += pictureBox1_MouseLeave;

            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 11F);
            label5.Location = new Point(11, 9);
            label5.Name = "label5";
            label5.Size = new Size(176, 18);
            label5.TabIndex = 2;
            label5.Text = "Listado de comprobantes";

            shapeContainer2.Location = new Point(0, 0);
            shapeContainer2.Margin = new Padding(0);
            shapeContainer2.Name = "shapeContainer2";
            shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { lineShape2 });
            shapeContainer2.Size = new Size(977, 104);
            shapeContainer2.TabIndex = 56;
            shapeContainer2.TabStop = false;

            lineShape2.BorderColor = SystemColors.ControlLight;
            lineShape2.Name = "lineShape2";
            lineShape2.X1 = 0;
            lineShape2.X2 = 980;
            lineShape2.Y1 = 35;
            lineShape2.Y2 = 35;

            rectangleShape1.BorderColor = Color.DimGray;
            rectangleShape1.Location = new Point(2, 2);
            rectangleShape1.Name = "rectangleShape1";
            rectangleShape1.Size = new Size(981, 528);

            shapeContainer3.Location = new Point(0, 0);
            shapeContainer3.Margin = new Padding(0);
            shapeContainer3.Name = "shapeContainer3";
            shapeContainer3.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { rectangleShape1 });
            shapeContainer3.Size = new Size(984, 533);
            shapeContainer3.TabIndex = 57;
            shapeContainer3.TabStop = false;

            grdDocuments.AllowUserToAddRows = false;
            grdDocuments.AllowUserToDeleteRows = false;
            grdDocuments.AllowUserToResizeRows = false;
            grdDocuments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grdDocuments.BorderStyle = BorderStyle.Fixed3D;
            grdDocuments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdDocuments.Columns.AddRange(new DataGridViewColumn[] { Sel, URL, UUID, EmmiterRFC, EmmiterName, Date, CertDate, Pac, Total, Effect, Status, CancelDate });
            grdDocuments.Location = new Point(5, 105);
            grdDocuments.Name = "grdDocuments";
            grdDocuments.RowHeadersVisible = false;
            grdDocuments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdDocuments.Size = new Size(971, 393);
            grdDocuments.TabIndex = 59;
            grdDocuments.CellEndEdit += grdDocuments_CellEndEdit;
            grdDocuments.CellValueChanged += grdDocuments_CellValueChanged;

            Sel.HeaderText = "";
            Sel.Name = "Sel";
            Sel.Width = 5;

            URL.HeaderText = "";
            URL.Name = "URL";
            URL.Visible = false;
            URL.Width = 5;

            UUID.HeaderText = "Folio Fiscal";
            UUID.Name = "UUID";
            UUID.ReadOnly = true;
            UUID.Width = 78;

            EmmiterRFC.HeaderText = "RFC Emisor";
            EmmiterRFC.Name = "EmmiterRFC";
            EmmiterRFC.ReadOnly = true;
            EmmiterRFC.Width = 80;

            EmmiterName.HeaderText = "Nombre o Razón Social del Emisor";
            EmmiterName.Name = "EmmiterName";
            EmmiterName.ReadOnly = true;
            EmmiterName.Width = 134;

            Date.HeaderText = "Fecha de Emisión";
            Date.Name = "Date";
            Date.ReadOnly = true;
            Date.Width = 106;

            CertDate.HeaderText = "Fecha de Certificación";
            CertDate.Name = "CertDate";
            CertDate.ReadOnly = true;
            CertDate.Width = 126;

            Pac.HeaderText = "PAC que Certificó";
            Pac.Name = "Pac";
            Pac.ReadOnly = true;
            Pac.Width = 105;

            totalCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Total.DefaultCellStyle = totalCellStyle;
            Total.HeaderText = "Total";
            Total.Name = "Total";
            Total.ReadOnly = true;
            Total.Width = 56;

            Effect.HeaderText = "Efecto del Comprobante";
            Effect.Name = "Effect";
            Effect.ReadOnly = true;
            Effect.Width = 133;

            Status.HeaderText = "Estado del Comprobante";
            Status.Name = "Status";
            Status.ReadOnly = true;
            Status.Width = 135;

            CancelDate.HeaderText = "Fecha de Cancelación";
            CancelDate.Name = "CancelDate";
            CancelDate.ReadOnly = true;
            CancelDate.Width = 127;

            panel2.Controls.Add(label1);
            panel2.Controls.Add(lblArchivos);
            panel2.Location = new Point(4, 499);
            panel2.Name = "panel2";
            panel2.Size = new Size(972, 29);
            panel2.TabIndex = 58;

            label1.AutoSize = true;
            label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(11, 6);
            label1.Name = "label1";
            label1.Size = new Size(74, 14);
            label1.TabIndex = 1;
            label1.Text = "Importante :";

            lblArchivos.AutoSize = true;
            lblArchivos.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblArchivos.Location = new Point(85, 6);
            lblArchivos.Name = "lblArchivos";
            lblArchivos.Size = new Size(636, 14);
            lblArchivos.TabIndex = 0;
            lblArchivos.Text = "Para cualquier aclaración sobre el contenido o estado de los comprobantes listados, favor de verificar directamente con su emisor";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(984, 533);
            this.Controls.Add(grdDocuments);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Controls.Add(shapeContainer3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDocuments";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Listado de Comprobantes";
            panel_Botones.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel1.ResumeLayout(false);
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)grdDocuments).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
