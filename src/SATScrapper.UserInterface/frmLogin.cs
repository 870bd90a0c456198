using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SATScrapper.Common;
using SATScrapper.Web;

namespace SATScrapper.UserInterface
{
    /// <summary>
    /// Logs in to the tax authority's portal (RFC and password, or the FIEL in the portal's own
    /// page), queries the received or issued CFDI of a period and shows them in frmDocuments, which
    /// hands the downloaded documents, their folder and its result back through the statics.
    /// </summary>
    public class frmLogin : Form
    {
        /// <summary>
        /// "Recibidos" or "Emitidos": the list being queried, read by frmDocuments.
        /// </summary>
        public static string _typeDocument;
        public static string Directory;
        public static List<Document> Documents;
        public static new DialogResult DialogResult;

        private readonly Guid _companyGuid;
        private List<Configuration> _configurations;
        private SATLogin _satLogin;
        internal TextBox txtRfc, txtPassword, txtDirectory;
        internal DateTimePicker dtpInicio, dtpFin;
        internal CheckBox chkMes;
        internal Button btnEntrar, btnFiel;

        public frmLogin(string rfc, Guid companyGuid, string typeDocument)
        {
            _typeDocument = typeDocument;
            _companyGuid = companyGuid;
            DialogResult = DialogResult.Cancel;
            Text = "Descarga de comprobantes " + typeDocument;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 230);
            txtRfc = Field<TextBox>("RFC", 0);
            txtRfc.Text = rfc;
            txtPassword = Field<TextBox>("Contraseña", 1);
            txtPassword.UseSystemPasswordChar = true;
            // Issued CFDI are queried over a range of days, received ones over a day or its month.
            bool issued = typeDocument == "Emitidos";
            dtpInicio = Field<DateTimePicker>(issued ? "Desde" : "Fecha", 2);
            dtpFin = Field<DateTimePicker>(issued ? "Hasta" : "", 3);
            dtpFin.Visible = issued;
            chkMes = new CheckBox { Text = "Todo el mes", Location = dtpFin.Location, AutoSize = true, Visible = !issued };
            Controls.Add(chkMes);
            txtDirectory = Field<TextBox>("Carpeta", 4);
            txtDirectory.Text = @"C:\DescargaCFDI\" + rfc;
            btnEntrar = new Button { Text = "Consultar", Location = new Point(212, 190) };
            btnFiel = new Button { Text = "e.firma", Location = new Point(300, 190) };
            btnEntrar.Click += (s, e) => Login().WithPassword(new PasswordLoginData { RFC = txtRfc.Text, Password = txtPassword.Text });
            btnFiel.Click += (s, e) => Login().WithFiel();
            Controls.Add(btnEntrar);
            Controls.Add(btnFiel);
        }

        private T Field<T>(string caption, int row) where T : Control, new()
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 34), AutoSize = true });
            var field = new T { Location = new Point(100, 12 + row * 34), Width = 275 };
            Controls.Add(field);
            return field;
        }

        private SATLogin Login()
        {
            _configurations = new CatalogsAndConfig().CheckConfig();
            _satLogin = new SATLogin(_configurations);
            _satLogin.OnLogin += LoginHandler;
            _satLogin.OnErrorLogin += (s, args) => MessageBox.Show(args.Message);
            return _satLogin;
        }

        /// <summary>
        /// With the session open, queries the period and shows the list; this window then closes
        /// with the result the list left.
        /// </summary>
        private async void LoginHandler(object sender, EventArgs args)
        {
            var retriever = new SATRetriever(_configurations);
            retriever.OnDownLoadError += (s, e) => MessageBox.Show(e.Message);
            retriever.OnSessionCaduced += (s, e) => MessageBox.Show("La sesión con el SAT ha caducado.");
            bool issued = _typeDocument == "Emitidos";
            DateTime start = dtpInicio.Value, end = dtpFin.Value;
            List<Document> documents = issued
                ? await retriever.RetrieveIssued(new QueryParameterIssued { YearInitial = start.Year, MonthInitial = start.Month, DayInitial = start.Day, YearEnd = end.Year, MonthEnd = end.Month, DayEnd = end.Day, State = "-1", Receipt = "", Complement = "-1" })
                : await retriever.Retrieve(new QueryParameter { Year = start.Year, Month = start.Month, Day = chkMes.Checked ? 0 : start.Day, State = "-1", Type = "-1", Issuer = "" });
            if (documents == null)
                return;
            try
            {
                Hide();
                using (var list = new frmDocuments(_companyGuid, issued, _satLogin.DatosLoginSAT))
                    list.Show(documents, txtDirectory.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            base.DialogResult = DialogResult;
        }
    }
}
