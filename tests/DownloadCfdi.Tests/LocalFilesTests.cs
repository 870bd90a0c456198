/*
 * Tests helpers that work on local files: the bitacora template, the error logger, and the readers
 * for migration backup XML. The bitacora and migration tests use a fresh folder each; the logger
 * test reads back whatever sits in the program's Logs folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DownloadCfdi.Bitacora;
using DownloadCfdi.Logger;
using Migrador.Helper;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class LocalFilesTests
    {
        [Fact]
        public void BitacoraFillsItsTemplateOneTagAtATime()
        {
            var copy = Path.Combine(TestSettings.NewFolder(), "bitacora.txt");
            // Starts from a fresh copy of the template so tags set by earlier tests don't carry
            // over.
            BitacoraWriter.ResetNewFile();

            BitacoraWriter.SetFileData("rfcdescarga", "AAA010101AAA");
            BitacoraWriter.SetFileData("totalcfdi", "");
            // A tag that was set is replaced by its value. A tag never set, like
            // `[cfdidescargados]`, keeps its placeholder in the copy.
            BitacoraWriter.CopyFile(copy);

            var text = File.ReadAllText(copy);
            Assert.Contains("AAA010101AAA", text);
            Assert.Contains("Sin ADD seleccionado", text);
            Assert.DoesNotContain("[rfcdescarga]", text);
            Assert.Contains("[cfdidescargados]", text);
        }

        [Fact]
        public void LoggerAppendsTheEntryWithTheExceptionDetails()
        {
            // A GUID makes the message unique, so the check finds this entry among the older logs
            // in the folder.
            var message = "prueba " + System.Guid.NewGuid();
            Logger.Logger.WriteLog(LoggerType.Error, message, MethodBase.GetCurrentMethod(), new IOException("externa", new IOException("interna")));

            // Uses the Logs folder beside the entry assembly, or a relative Logs folder when there
            // is none. `TestSettings.StartRun` normally gives the run an entry assembly.
            var logs = Assembly.GetEntryAssembly() == null ? "Logs" : Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName, "Logs");
            // All log files are joined because the test doesn't know which file got the entry.
            var text = string.Join("", System.Array.ConvertAll(Directory.GetFiles(logs), File.ReadAllText));
            Assert.Contains("Error-", text);
            // The inner exception's message is expected right after the outer one, with no
            // separator.
            Assert.Contains(message + " | externainterna", text);
        }

        [Fact]
        public void MigrationHelpersReadTheBackupXml()
        {
            var folder = TestSettings.NewFolder();
            var ism = Path.Combine(folder, "empresa.ism");
            // Members alternate `<text>` and `<key>`. Each key is expected to map to the text just
            // before it, giving Clave1→Valor1 and Clave2→Valor2.
            File.WriteAllText(ism, "<ISM><Name>Empresa</Name><Members><text>Valor1</text><key>Clave1</key><text>Valor2</text><key>Clave2</key></Members></ISM>");
            var backup = Path.Combine(folder, "respaldo.xml");
            File.WriteAllText(backup, "<Backup><Metadata Type='CFDI' Guid='G1' /><Document Name='f.xml'><cfdi>contenido</cfdi></Document></Backup>");

            var helper = new ISMBakHelper(ism);
            Assert.Equal("Empresa", helper.getISMNode("Name"));
            Assert.Null(helper.getISMNode("Missing"));
            Assert.Equal(new Dictionary<string, string> { { "Clave1", "Valor1" }, { "Clave2", "Valor2" } }, helper.getMemberTagsNode2());

            // A requested attribute that is absent, like "Nope", is left out of the result, not
            // added as null.
            var attributes = DocumentHelper.Instance.getNodeAttributes(backup, "Metadata", new List<string> { "Type", "Guid", "Nope" });
            Assert.Equal(new Dictionary<string, string> { { "Type", "CFDI" }, { "Guid", "G1" } }, attributes);
            var document = DocumentHelper.Instance.getDocument(backup, "Metadata", "CFDI", new List<string> { "Name" }, out var docAttributes);
            Assert.Equal("<cfdi>contenido</cfdi>", document);
            Assert.Equal("f.xml", docAttributes["Name"]);
            // A file that doesn't exist yields an empty dictionary, not an exception.
            Assert.Empty(DocumentHelper.Instance.getNodeAttributes(Path.Combine(folder, "no.xml"), "Metadata", new List<string> { "Type" }));
        }
    }
}
