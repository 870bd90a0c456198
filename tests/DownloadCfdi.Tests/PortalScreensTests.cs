/*
 * Tests the SAT portal side of the program: the documents window, the end of a download that hands
 * results back to the login window, the parsing of portal result tables into `Document` objects,
 * and the handling of each downloaded body. Private members are reached by reflection. `Click`
 * raises a named control's click, and `Call` invokes a private `SATRetriever` method by name.
 * `Received` builds two selected documents, one Vigente and one Cancelado, that tests reuse as the
 * portal's list. The window tests queue their clicks with `FielTests.WhenShown` before showing the
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.Utilities;
using SATScrapper.Common;
using SATScrapper.UserInterface;
using SATScrapper.Web;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class PortalScreensTests
    {
        /// <summary>
        /// Covers instance and static non-public members, so one constant serves the methods,
        /// fields and constructors reached below.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The index keeps the two rows apart. The Vigente document gets "Datos=0" and issuer
        /// EMI010101AA0, the Cancelado one "Datos=1" and EMI010101AA1.
        /// </summary>
        static List<Document> Received(bool retrieved) => new[] { "Vigente", "Cancelado" }.Select((state, i) => new Document
        {
            UUID = Guid.NewGuid().ToString().ToUpper(), URL = "RecuperaCfdi.aspx?Datos=" + i, IssuerRFC = "EMI010101AA" + i, ReceiverRFC = "REC010101AB1",
            State = state, Selected = true, Retrieved = retrieved
        }).ToList();

        /// <summary>
        /// `OnClick` is called directly because labels and picture boxes have no `PerformClick`.
        /// `Single` fails if the name matches no control or several.
        /// </summary>
        static void Click(Form form, string control) =>
            typeof(Control).GetMethod("OnClick", Private).Invoke(form.Controls.Find(control, true).Single(), new object[] { EventArgs.Empty });

        static object Call(SATRetriever retriever, string method, params object[] args) => typeof(SATRetriever).GetMethod(method, Private).Invoke(retriever, args);

        [Fact]
        public void TheListShowsTheDocumentsAndTicksAllAndNone()
        {
            var documents = Received(false);
            var seen = new List<object>();
            FielTests.WhenShown<frmDocuments>(form =>
            {
                var grid = (DataGridView)form.Controls.Find("grdDocuments", true).Single();
                // Cells 2 and 3 are expected to hold each document's UUID and issuer RFC, in list
                // order.
                seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + " " + r.Cells[3].Value)));
                Click(form, "label2");
                // Sums the documents to download and the ticked rows. After label2 both are
                // expected to be 0. After label6 both are 2, giving 4.
                seen.Add(form.FindFilesToDownload().Count + grid.Rows.Cast<DataGridViewRow>().Count(r => (bool)r.Cells[0].Value));
                Click(form, "label6");
                seen.Add(form.FindFilesToDownload().Count + grid.Rows.Cast<DataGridViewRow>().Count(r => (bool)r.Cells[0].Value));
                // Closing through pictureBox1 is expected to leave the result Cancel.
                Click(form, "pictureBox1");
            });

            using (var form = new frmDocuments(Guid.Empty, false, new PasswordLoginData { RFC = "REC010101AB1", Password = "clave" }))
            {
                // `Show` returns only after the queued action closed the window, so its result can
                // be checked next.
                form.Show(documents, TestSettings.NewFolder());
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
            Assert.Equal(new object[] { string.Join(",", documents.Select(d => d.UUID + " " + d.IssuerRFC)), 0, 4 }, seen);
        }

        [Fact]
        public void AFinishedDownloadWritesTheListTheStoreReads()
        {
            // Documents the portal session already delivered: the download has nothing left to
            // fetch and ends at once, as it does after its last file.
            var documents = Received(true);
            var messages = new List<string>();
            // label3 starts the download. With every document already retrieved, it finishes at
            // once.
            FielTests.WhenShown<frmDocuments>(form => Click(form, "label3"));

            // The login window is created first, and the test reads the result, folder and
            // documents the finished download passes to `frmLogin`.
            using (new frmLogin("REC010101AB1", Guid.Empty, "Recibidos"))
            using (var form = new frmDocuments(Guid.Empty, false, new PasswordLoginData { RFC = "REC010101AB1", Password = "clave" }))
            using (AddManagerTests.PickFiles(messages))
            {
                var folder = TestSettings.NewFolder();
                form.Show(documents, folder);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal((DialogResult.OK, folder), (frmLogin.DialogResult, frmLogin.Directory));
                Assert.Equal(documents, frmLogin.Documents);
                Assert.StartsWith("Descarga completa. Los archivos se guardaron en: \n " + folder, Assert.Single(messages));
            }
            // The finished list is read back from `DocumentosRecibidos.xml` in the temporary
            // folder for received documents.
            var list = Serializer.DeserializeObjectFromFile<List<Document>>(Path.Combine(ADDManager.GetTempDirectory((int)DocumentsTypeSAT.Received), "DocumentosRecibidos.xml"));
            Assert.Equal(documents.Select(d => d.UUID), list.Select(d => d.UUID));
        }

        [Fact]
        public void PortalResultTablesBecomeDocuments()
        {
            var retriever = new SATRetriever(new CatalogsAndConfig().CheckConfig());
            // The first cell holds the action buttons inside a div, and the data cells follow.
            string Row(string buttons, params string[] cells) => "<tr><td><div>" + buttons + "</div></td>" + string.Concat(cells.Select(c => "<td>" + c + "</td>")) + "</tr>";
            // The table is wrapped in the panel and table ids the portal page uses.
            string Table(params string[] rows) => "<div id='ctl00_MainContent_PnlResultados'><table id='ctl00_MainContent_tblResult'><tr><th>Folio Fiscal</th></tr>" + string.Concat(rows) + "</table></div>";
            const string download = "<span id='BtnDescarga' onclick=\"return AccionCfdi('RecuperaCfdi.aspx?Datos=A1','Recuperacion');\"></span>";
            const string request = "<span id='BtnRecuperaAcuse' onclick=\"return AccionCfdi('AcuseSolicitud.aspx?Datos=S1','Acuse');\"></span>";
            const string receipt = "<span id='BtnRecuperaAcuseFinal' onclick=\"javascript:window.location.href='AcuseCancelacion.aspx?Datos=C1';\"></span>";
            // Fourteen data cells. Position 10 holds "Cancelable", 11 the state, 12 the
            // cancellation process and 13 the cancellation date.
            string[] Cells(string uuid, string state) => new[] { uuid, "EMI010101AAA", "Emisor", "REC010101AB1", "Receptor", "2024-03-01T10:00:00", "2024-03-01T10:05:00", "PAC010101AAA", "$116.00", "Ingreso", "Cancelable", state, "Proceso " + uuid, "2024-03-02T09:00:00" };

            // U1 has only the download button and U2 only the cancellation receipt.
            var received = (List<Document>)Call(retriever, "ReadDocumentsAll", Table(Row(download, Cells("U1", "Vigente")), Row(receipt, Cells("U2", "Cancelado"))));
            // U3 has all three buttons and U4 none. Only U3 is expected back from the issued
            // reader.
            var issued = (List<Document>)Call(retriever, "ReadDocumentsAllIssued", Table(Row(download + request + receipt, Cells("U3", "Cancelado")), Row("", Cells("U4", "Vigente"))));

            // For the Vigente row, `EstadoCancelacion` comes from the process cell ("Proceso U1").
            // For the Cancelado row, it comes from the "Cancelable" cell.
            Assert.Equal(new[] { ("U1", "RecuperaCfdi.aspx?Datos=A1", "", "Vigente", "Proceso U1"), ("U2", "", "AcuseCancelacion.aspx?Datos=C1", "Cancelado", "Cancelable") },
                received.Select(d => (d.UUID, d.URL, d.UrlAcuseCancel, d.State, d.EstadoCancelacion)));
            Assert.All(received, d => Assert.Equal(("EMI010101AAA", "Emisor", "REC010101AB1", "Receptor", "$116.00", "Ingreso", true), (d.IssuerRFC, d.IssuerName, d.ReceiverRFC, d.ReceiverName, d.Total, d.Effect, d.Selected)));
            var cancelled = Assert.Single(issued);
            // For an issued cancelled document, the request receipt goes to `UrlCancel`, the final
            // receipt to `UrlAcuseCancel`, and the last cell to `CancelationDate`.
            Assert.Equal(("U3", "RecuperaCfdi.aspx?Datos=A1", "AcuseSolicitud.aspx?Datos=S1", "AcuseCancelacion.aspx?Datos=C1", "2024-03-02T09:00:00", "Proceso U3"),
                (cancelled.UUID, cancelled.URL, cancelled.UrlCancel, cancelled.UrlAcuseCancel, cancelled.CancelationDate, cancelled.EstadoCancelacion));
        }

        [Fact]
        public void ADownloadedBodyIsSavedOrTakenAsTheDailyCapOrAnExpiredSession()
        {
            var retriever = new SATRetriever(new CatalogsAndConfig().CheckConfig());
            var documents = Received(false);
            // Documents 2 and 3 get the expired-session body and the failed request. Documents 0
            // and 1 get the CFDI and the daily-cap page.
            documents.Add(new Document { UUID = "EXPIRADA", State = "Vigente" });
            documents.Add(new Document { UUID = "FALLIDA", State = "Vigente" });
            // The handler's effects are read back from these same `Document` objects.
            typeof(SATRetriever).GetField("urlsUpload", Private).SetValue(retriever, documents);
            var folder = TestSettings.NewFolder();
            var bodies = new[]
            {
                @"<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/3"" version=""3.2"" tipoDeComprobante=""Ingreso""><cfdi:Traslado impuesto=""iva"" /></cfdi:Comprobante>",
                "<html><body>Se ha excedido el número de descargas</body></html>",
                "<html><head><META HTTP-EQUIV=\"expires\" CONTENT=\"0\"></head></html>"
            };
            for (int i = 0; i < 3; i++)
            {
                // `DownloadStringCompletedEventArgs` has no public constructor, so it is built by
                // reflection from a result, an error, a cancelled flag and a user state.
                var args = (DownloadStringCompletedEventArgs)Activator.CreateInstance(typeof(DownloadStringCompletedEventArgs), Private, null, new object[] { bodies[i], null, false, null }, null);
                // Arguments: the client, the event, the folder, the document's UUID, the downloads
                // in progress, and the list of failed ones.
                Call(retriever, "wc_DownloadStringCompleted", new WebClient(), args, folder, documents[i].UUID, new Dictionary<string, string> { { documents[i].UUID, "" } }, new List<string>());
            }

            // A request that failed has no body: it leaves the downloads in progress as an error.
            var inProgress = new Dictionary<string, string> { { "FALLIDA", "" } };
            var failed = new List<string>();
            // A failed request has a null result and a `WebException` as its error.
            var failure = (DownloadStringCompletedEventArgs)Activator.CreateInstance(typeof(DownloadStringCompletedEventArgs), Private, null, new object[] { null, new WebException("No es posible conectar con el servidor remoto"), false, null }, null);
            Call(retriever, "wc_DownloadStringCompleted", new WebClient(), failure, folder, "FALLIDA", inProgress, failed);

            // The saved path is joined with a backslash, and the document's URL is expected to
            // become that path.
            var saved = folder + "\\" + documents[0].UUID + ".xml";
            Assert.Equal((true, saved, ""), (documents[0].Retrieved, documents[0].URL, documents[0].Error));
            // The saved XML is altered: the voucher type is lowercased to "ingreso" and the tax
            // name uppercased to "IVA".
            Assert.Contains(@"tipoDeComprobante=""ingreso""><cfdi:Traslado impuesto=""IVA"" />", File.ReadAllText(saved));
            // The cap page marks `topDownload` and leaves the document unretrieved. The
            // expired-session page sets only its own error.
            Assert.Equal((false, true, "Se llegó al tope de 2,000 comprobantes descargados por día de hoy"), (documents[1].Retrieved, documents[1].topDownload, documents[1].Error));
            Assert.Equal((false, false, "La sesión ha expirado o se experimenta lentitud en la descarga"), (documents[2].Retrieved, documents[2].topDownload, documents[2].Error));
            // The failed UUID leaves the in-progress dictionary and is added once to the failed
            // list.
            Assert.Equal((false, 0, "FALLIDA"), (documents[3].Retrieved, inProgress.Count, Assert.Single(failed)));
        }
    }
}
