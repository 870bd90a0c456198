/*
 * A modal dialog builds a download request from a stored RFC, the FIEL password, a date range and
 * a target folder. The constructor creates every control in code and places each labelled input
 * through AddRow. Aceptar and the Enter key run Accept, which sets DialogResult to OK only once
 * its checks pass. Cancelar and Escape close the dialog with Cancel. The inputs are internal
 * fields, so their values can still be read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices;

namespace DownloadCfdi.UserInterface
{
    /// <summary>
    /// A new download request: the RFC of a stored FIEL, its password, the date range and the
    /// folder the documents go to.
    /// </summary>
    public class frmIssuedWS : Form
    {
        internal ComboBox txtRfc;
        internal TextBox txtPassword;
        internal DateTimePicker dtpFechaInicial;
        internal DateTimePicker dtpFechaFinal;
        internal TextBox txtDirectory;
        internal Button btnAceptar;

        public frmIssuedWS(string rfcForDownloads, string documentType, string addRfc)
        {
            // Any documentType other than "Emitido" gets the received-documents title.
            Text = documentType == "Emitido" ? "Solicitud de CFDI emitidos" : "Solicitud de CFDI recibidos";
            ClientSize = new Size(440, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            txtRfc = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The list holds the Id of each stored user record. DropDownList lets the user pick
            // only one of these.
            txtRfc.Items.AddRange(Manager.Instance.GetAllUserData().Select(f => (object)f.Id).ToArray());
            // rfcForDownloads is used when it is not null, and addRfc otherwise. A value missing
            // from the list leaves nothing selected, so Text stays empty and Accept asks for the
            // RFC.
            txtRfc.SelectedItem = rfcForDownloads ?? addRfc;
            txtPassword = new TextBox { UseSystemPasswordChar = true };
            // By default the range runs from 30 days ago through today.
            dtpFechaInicial = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddDays(-30) };
            dtpFechaFinal = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today };
            txtDirectory = new TextBox { Width = 212 };
            var browse = new Button { Text = "...", Size = new Size(34, 23), Location = new Point(390, 131) };
            browse.Click += (s, e) =>
            {
                // The folder dialog opens at the folder already typed. Only OK writes the chosen
                // path back, and the using block disposes the dialog either way.
                using (var dialog = new FolderBrowserDialog { SelectedPath = txtDirectory.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtDirectory.Text = dialog.SelectedPath;
            };

            AddRow("RFC", 12, Properties.Resources.rfc, txtRfc);
            AddRow("Contraseña de la FIEL", 42, Properties.Resources.password, txtPassword);
            AddRow("Fecha inicial", 72, Properties.Resources.fecha, dtpFechaInicial);
            AddRow("Fecha final", 102, Properties.Resources.rango_fechas, dtpFechaFinal);
            AddRow("Carpeta de descarga", 132, Properties.Resources.Descargar, txtDirectory);
            Controls.Add(browse);

            btnAceptar = new Button { Text = "Aceptar", Image = Properties.Resources.aceptar, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(228, 170), Size = new Size(96, 30) };
            btnAceptar.Click += (s, e) => Accept();
            var btnCancelar = new Button { Text = "Cancelar", Image = Properties.Resources.salir, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(332, 170), Size = new Size(96, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            // With these set, Enter runs Accept and Escape presses Cancelar.
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            // Mono leaves the message boxes this window owns to the finalizer, which at exit lays this
            // window out again after its fonts are gone: they go with the window.
            FormClosed += (s, e) => Array.ForEach(OwnedForms, f => f.Dispose());
        }

        /// <summary>
        /// Rows are 30 pixels apart (tops 12 to 132). Each has a 20-pixel icon at x 12, its caption
        /// at x 36 and the input at x 176. A 212-wide input therefore ends at x 388, just left of
        /// the browse button at 390.
        /// </summary>
        private void AddRow(string caption, int top, Image image, Control input)
        {
            Controls.Add(new PictureBox { Image = image, Location = new Point(12, top), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.Zoom });
            Controls.Add(new Label { Text = caption, Location = new Point(36, top + 3), AutoSize = true });
            input.Location = new Point(176, top);
            // Narrower inputs are widened to 212 and wider ones keep their width, so the inputs
            // line up on the right.
            if (input.Width < 212) input.Width = 212;
            Controls.Add(input);
        }

        /// <summary>
        /// Closes with OK once every field is filled and the range is in order.
        /// </summary>
        private void Accept()
        {
            // Only the first empty field is reported, checked in the order RFC, password, folder.
            // Only the folder also rejects text that is all whitespace.
            string missing = string.IsNullOrEmpty(txtRfc.Text) ? "el RFC"
                : string.IsNullOrEmpty(txtPassword.Text) ? "la contraseña de la FIEL"
                : string.IsNullOrWhiteSpace(txtDirectory.Text) ? "la carpeta de descarga"
                : null;
            if (missing != null)
            {
                MessageBox.Show(this, $"Indique {missing}.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the dates are compared, so a one-day range passes whatever the times are.
            if (dtpFechaInicial.Value.Date > dtpFechaFinal.Value.Date)
            {
                MessageBox.Show(this, "La fecha inicial debe ser anterior a la final.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
