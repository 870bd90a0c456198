using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;

namespace SATScrapper.UserInterface
{
    /// <summary>
    /// Picks the document store (ADD) company whose index the documents are loaded into, and hands
    /// the index and the company's RFC to the caller through OnIndexSelected.
    /// </summary>
    public class frmConfiguration : Form
    {
        public class IndexSelectedEventArgs : EventArgs
        {
            public string Name { get; set; }
            public string RFC { get; set; }
        }

        public delegate void IndexSelectedHandler(object sender, IndexSelectedEventArgs args);

        public event IndexSelectedHandler OnIndexSelected;

        internal ComboBox cmbCompanies;
        internal Button btnAceptar;

        public frmConfiguration()
        {
            Text = "Empresa del ADD";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 80);
            cmbCompanies = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Location = new Point(12, 12), Size = new Size(336, 21) };
            btnAceptar = new Button { Text = "Aceptar", Location = new Point(273, 45) };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(cmbCompanies);
            Controls.Add(btnAceptar);
            // The store is asked for its companies when the picker opens; an entry without an index
            // only carries the store's error text.
            Load += (s, e) => cmbCompanies.DataSource = new ADDManager().GetCompanies().Where(c => c.Id != string.Empty).ToList();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbCompanies.SelectedItem is Company company && OnIndexSelected != null)
                OnIndexSelected(this, new IndexSelectedEventArgs { Name = company.Id, RFC = new ADDManager().GetCompanyRFC(company.Id) });
        }
    }
}
