using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.Logger;
using DownloadCfdi.UserInterface;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class AddManagerTests
    {
        internal static string Cfdi(string folder, string name, string ns, string version, string uuid)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, $@"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""{ns}"" Version=""{version}"" Fecha=""2024-03-01T10:00:00"" Total=""116.00"" TipoDeComprobante=""I"">
  <cfdi:Emisor Rfc=""AAA010101AAA"" Nombre=""EMISOR {version}"" /><cfdi:Receptor Rfc=""BBB010101BBB"" Nombre=""RECEPTOR"" />
  <cfdi:Complemento><tfd:TimbreFiscalDigital xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""1.1"" UUID=""{uuid}"" FechaTimbrado=""2024-03-01T10:05:00"" /></cfdi:Complemento>
</cfdi:Comprobante>");
            return path;
        }

        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Picks the files in the next open-file dialog: Mono's dialog is a form of its own, so a
        /// timer types the names into it and presses Open. A message box is closed, leaving its text.
        /// </summary>
        static Timer PickFiles(List<string> messages, params string[] files)
        {
            // Mono's dialog opens on the user's desktop folder, which a fresh machine may lack.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "DialogForm")
                    {
                        All(form).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                            .Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                        All(form).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    }
                    else if (form.GetType().Name.Contains("MessageBox"))
                    {
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void LocalCfdi33And40FilesLoadIntoTheListTheStoreReadsForTheirType()
        {
            var folder = TestSettings.NewFolder();
            var uuids = new[] { Guid.NewGuid().ToString().ToUpper(), Guid.NewGuid().ToString().ToUpper() };
            var files = new[]
            {
                Cfdi(folder, "cfdi33.xml", "http://www.sat.gob.mx/cfd/3", "3.3", uuids[0]),
                Cfdi(folder, "cfdi40.xml", "http://www.sat.gob.mx/cfd/4", "4.0", uuids[1]),
                Cfdi(folder, "otro.xml", "urn:no-es-cfdi", "1.0", Guid.NewGuid().ToString())
            };

            foreach (var (process, type, list) in new[] { ("OpenEmitFiles", 3, "DocumentosManualEmitidos.xml"), ("OpenRecibFiles", 4, "DocumentosManualRecibidos.xml") })
            {
                var messages = new List<string>();
                WF.Entities.ExecuteProcessResult result;
                using (var main = new frmMain(Guid.NewGuid().ToString()))
                using (PickFiles(messages, files))
                    result = main.ExecuteProcess(process, "");

                Assert.Empty(messages);
                Assert.True(result.reloadPage);
                Assert.Equal(type, result.typeDocuments);
                var documents = Serializer.DeserializeObjectFromFile<List<SATScrapper.Common.Document>>(Path.Combine(ADDManager.GetTempDirectory(type), list));
                Assert.Equal(uuids, documents.Select(d => d.UUID));
                Assert.Equal(new[] { "EMISOR 3.3", "EMISOR 4.0" }, documents.Select(d => d.IssuerName));
                Assert.All(documents, d => Assert.Equal(("AAA010101AAA", "BBB010101BBB", "116.00", "2024-03-01T10:05:00"), (d.IssuerRFC, d.ReceiverRFC, d.Total, d.CertificationDate)));
                Assert.Equal(files.Take(2), documents.Select(d => d.URL));

                // The store's reader finds that list for the type the process returned (it then
                // stops, as no store answers here).
                var summary = new LoadingSummary();
                Record.Exception(() => new ADDManager { DocumentsType = result.typeDocuments }.GetSATReceipts(Guid.NewGuid().ToString(), ref summary));
                Assert.Equal(2, summary.TotalDocs);
            }
        }

        [Fact]
        public void LatestUploadIsReadBackPerCompanyAndAMissingOneIsError101()
        {
            var manager = new ADDManager { DocumentsType = (int)DocumentsTypeSAT.RecibidosManual };
            var company = Guid.NewGuid().ToString();

            manager.SaveLatestUpload(new List<SATReceipt> { new SATReceipt { UUID = "U-1", Total = 116.5m, Responsable = "ANA", Process = "COMPRAS" } }, company);

            var read = Assert.Single(manager.GetLatestUpload(company));
            Assert.Equal(("U-1", 116.5m, "ANA", "COMPRAS"), (read.UUID, read.Total, read.Responsable, read.Process));
            Assert.Equal(ErrorList.GetError(101), Assert.ThrowsAny<Exception>(() => manager.GetLatestUpload(Guid.NewGuid().ToString())).Message);
        }

        [Fact]
        public void ProcessComboOffersTheFixedProcesses()
        {
            var items = new ADDManager().GetProcesses();

            Assert.Equal(new[] { "- - -", "COMPRAS", "GASTOS", "GASTOS FIJOS" }, items.Select(i => i.Text));
            Assert.Equal(new[] { "0", "1", "2", "3" }, items.Select(i => i.Value));
        }
    }
}
