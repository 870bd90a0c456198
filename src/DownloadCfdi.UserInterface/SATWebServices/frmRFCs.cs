/*
 * Manages the stored FIELs through Manager: the list shows each one's RFC and file paths,
 * selecting a row copies it into the fields, and the buttons add, update or delete an entry and
 * reload the list. Saving reads the certificate and key files into Base64 so the stored FIEL
 * carries their contents. Seleccionar closes the dialog with OK and leaves the chosen RFC in
 * SelectedRFC; storage errors Manager raises meanwhile are shown in message boxes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.SATWebServices.Events;
using DownloadCfdi.Schemas.Storage;

namespace DownloadCfdi.UserInterface.SATWebServices
{
    /// <summary>
    /// The FIELs (certificate, key and password) that downloads use: lists, adds, edits and
    /// deletes them, and returns the RFC the user selects.
    /// </summary>
    public class frmRFCs : Form
    {
        internal ListView lvFiels;
        internal TextBox txtRfc;
        internal TextBox txtCer;
        internal TextBox txtKey;
        internal TextBox txtPassword;
        internal Button btnAgregar;
        internal Button btnEditar;
        internal Button btnEliminar;
        internal Button btnSeleccionar;

        public string SelectedRFC { get; private set; }

        public frmRFCs()
        {
            Text = "RFC para descargas";
            ClientSize = new Size(560, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            lvFiels = new ListView { Location = new Point(12, 12), Size = new Size(536, 140), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            lvFiels.Columns.Add("RFC", 140);
            lvFiels.Columns.Add("Certificado", 190);
            lvFiels.Columns.Add("Llave", 190);
            lvFiels.SelectedIndexChanged += (s, e) => ShowSelected();
            Controls.Add(lvFiels);

            txtRfc = AddField("RFC", 164, Properties.Resources.rfc);
            txtCer = AddField("Certificado (.cer)", 192, Properties.Resources.cer, "Certificado (*.cer)|*.cer");
            txtKey = AddField("Llave privada (.key)", 220, Properties.Resources.key, "Llave privada (*.key)|*.key");
            txtPassword = AddField("Contraseña", 248, Properties.Resources.password);
            txtPassword.UseSystemPasswordChar = true;

            btnAgregar = AddButton("Agregar", 12, Properties.Resources.agregar, (s, e) => SaveFiel(false));
            btnEditar = AddButton("Editar", 112, Properties.Resources.editar, (s, e) => SaveFiel(true));
            btnEliminar = AddButton("Eliminar", 212, Properties.Resources.eliminar, (s, e) => DeleteFiel());
            btnSeleccionar = AddButton("Seleccionar", 348, Properties.Resources.seleccionar, (s, e) => SelectFiel());
            var btnSalir = AddButton("Salir", 448, Properties.Resources.salir, (s, e) => Close());
            btnSalir.DialogResult = DialogResult.Cancel;
            CancelButton = btnSalir;

            // Manager.Instance holds this handler, so it is removed on close; otherwise the closed
            // window would still be called for storage errors.
            Manager.Instance.LocalStorageErrorEventHandler += ShowError;
            FormClosed += (s, e) => Manager.Instance.LocalStorageErrorEventHandler -= ShowError;
            // The message boxes this window owns go with it (see frmIssuedWS).
            FormClosed += (s, e) => Array.ForEach(OwnedForms, f => f.Dispose());
            // The list is filled before the window first shows.
            LoadFiels();
        }

        /// <summary>
        /// Adds an icon, caption and text box on one row at the given top; with a file filter the
        /// box narrows from 378 to 340 so a browse button fits at 514, ending at 548 like the list.
        /// </summary>
        private TextBox AddField(string caption, int top, Image image, string filter = null)
        {
            Controls.Add(new PictureBox { Image = image, Location = new Point(12, top), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.Zoom });
            Controls.Add(new Label { Text = caption, Location = new Point(36, top + 3), AutoSize = true });
            var textBox = new TextBox { Location = new Point(170, top), Width = filter == null ? 378 : 340 };
            Controls.Add(textBox);
            if (filter != null)
            {
                var browse = new Button { Text = "...", Location = new Point(514, top - 1), Size = new Size(34, 23) };
                browse.Click += (s, e) =>
                {
                    // The dialog is disposed after use; cancelling it leaves the text unchanged.
                    using (var dialog = new OpenFileDialog { Filter = filter })
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                            textBox.Text = dialog.FileName;
                };
                Controls.Add(browse);
            }
            return textBox;
        }

        private Button AddButton(string text, int left, Image image, EventHandler click)
        {
            // Every button made here sits on the row at 288, 96 by 30, placed by its left edge.
            var button = new Button { Text = text, Image = image, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(left, 288), Size = new Size(96, 30) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void LoadFiels()
        {
            lvFiels.Items.Clear();
            foreach (var fiel in Manager.Instance.GetAllUserData())
                lvFiels.Items.Add(new ListViewItem(new[] { fiel.Id, fiel.CertificateFullPath, fiel.KeyFullPath }) { Tag = fiel });
        }

        private void ShowSelected()
        {
            // Returns early when nothing is selected or the row carries no FielRow, as happens
            // while one selection replaces another.
            if (!(lvFiels.SelectedItems.Count > 0 && lvFiels.SelectedItems[0].Tag is FielRow fiel)) return;
            txtRfc.Text = fiel.Id;
            txtCer.Text = fiel.CertificateFullPath;
            txtKey.Text = fiel.KeyFullPath;
            // The stored password is never shown; it must be typed again before Editar, since
            // saving requires it.
            txtPassword.Text = string.Empty;
        }

        /// <summary>
        /// Stores the FIEL of the fields once Manager has checked it against its RFC and password.
        /// </summary>
        private void SaveFiel(bool update)
        {
            // Certificate, key and password are required; the RFC is taken as typed, trimmed and
            // upper-cased, so " abc " becomes "ABC".
            if (string.IsNullOrWhiteSpace(txtCer.Text) || string.IsNullOrWhiteSpace(txtKey.Text) || string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show(this, "Indique el certificado, la llave privada y la contraseña.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Both files are read into Base64 here; a missing or unreadable file throws, and
                // the catch shows it without storing anything.
                var fiel = new FielRow
                {
                    Id = txtRfc.Text.Trim().ToUpper(),
                    CertificateName = Path.GetFileName(txtCer.Text),
                    CertificateFullPath = txtCer.Text,
                    CertificateB64 = Convert.ToBase64String(File.ReadAllBytes(txtCer.Text)),
                    KeyName = Path.GetFileName(txtKey.Text),
                    KeyFullPath = txtKey.Text,
                    KeyB64 = Convert.ToBase64String(File.ReadAllBytes(txtKey.Text)),
                    Password = txtPassword.Text
                };
                // Editar sends the fields as an update and Agregar as a new FIEL; the list reloads
                // only when the call returns without throwing.
                if (update)
                    Manager.Instance.UpdateDataFiel(fiel);
                else
                    Manager.Instance.AddNewFiel(fiel);
                LoadFiels();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteFiel()
        {
            if (lvFiels.SelectedItems.Count == 0) return;
            // Deletes by the selected row's first column, the RFC, and reloads the list; with no
            // selection nothing happens.
            Manager.Instance.DeleteDataFiel(lvFiels.SelectedItems[0].Text);
            LoadFiels();
        }

        private void SelectFiel()
        {
            if (lvFiels.SelectedItems.Count == 0) return;
            SelectedRFC = lvFiels.SelectedItems[0].Text;
            // Setting DialogResult on the modal dialog closes it and tells the caller to read
            // SelectedRFC.
            DialogResult = DialogResult.OK;
        }

        private void ShowError(object sender, ManagerErrorEventArgs e)
        {
            // Shows the text of each storage error Manager reports while this window is open.
            MessageBox.Show(this, e.Error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
