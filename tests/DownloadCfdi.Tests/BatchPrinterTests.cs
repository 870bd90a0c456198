using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using massiveprint;
using Xunit;

namespace DownloadCfdi.Tests
{
    /// <summary>
    /// src/massiveprint's batch printer through its Main, each run in a domain of its own because the results
    /// document is static. The print dialog is closed as soon as it shows, so nothing is printed.
    /// </summary>
    public class BatchPrinterTests
    {
        static readonly string Resultados = Path.Combine(Application.StartupPath, "config", "bancos_msprfp.xml");

        /// <summary>Runs Main and gives the rows of its results file as "valor=estatus".</summary>
        static string[] CorreMain(params string[] args)
        {
            AppDomain dominio = AppDomain.CreateDomain("massiveprint", null, AppDomain.CurrentDomain.SetupInformation);
            dominio.SetData("args", args);
            try
            {
                dominio.DoCallBack(CierraDialogoYCorre);
                XmlDocument resultados = new XmlDocument();
                resultados.Load(Resultados);
                return resultados.SelectNodes("/resultado/docto").Cast<XmlNode>()
                    .Select(n => n["valor"].InnerText + "=" + n["estatus"].InnerText).ToArray();
            }
            finally
            {
                AppDomain.Unload(dominio);
                File.Delete(Resultados);
            }
        }

        static void CierraDialogoYCorre()
        {
            Timer cierre = new Timer { Interval = 200 };
            cierre.Tick += (s, e) => { if (Application.OpenForms.Count > 0) Application.OpenForms[0].Close(); };
            cierre.Start();
            prImprime.Main((string[])AppDomain.CurrentDomain.GetData("args"));
            cierre.Dispose();
        }

        [Fact]
        public void RepeatedNameStartsNextReportAndEachGetsARow()
        {
            Assert.Equal(new[] { "Reporte Numero: 0=0", "Reporte Numero: 1=0" },
                CorreMain(":Path=factura.rdl", "a=1", "b=2", "a=3", ":Modulo=0", ":Modulo=0"));
        }

        [Fact]
        public void ArgumentWithoutEqualsStopsTheRunBeforeTheResultsFile()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => CorreMain("a=1", "b"));
        }
    }
}
