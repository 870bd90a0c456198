// Stand-in for the report engine's RDL viewer, a renderer that can't be had. It reads the RDL file
// that SourceFile names, keeps the parameters, and prints by drawing the report's name and its
// parameters on the PrintDocument's pages; it renders none of the report's contents.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using CTiReports.RDL;

namespace RdlViewer
{
    public class rdlViewer : IDisposable
    {
        private CONTPAQiParams _ciParams;
        private int _modulo;
        private string _empresa;
        private List<string> _parametros = new List<string>();

        public rdlViewer(CONTPAQiParams ciParams)
        {
            _ciParams = ciParams;
        }

        public string SourceFile { get; set; }
        public bool DlgPrmAcceptShow { get; set; }
        public bool ShowWaitDialog { get; set; }

        public void PrmsGenerales(int modulo, string empresa)
        {
            _modulo = modulo;
            _empresa = empresa;
        }

        public void AgregaParametro(string nombre, string valor)
        {
            _parametros.Add(nombre + " = " + valor);
        }

        /// <summary>
        /// Loads the RDL file and prints its name (its Description, else the file name), the company
        /// and module, and each parameter, one line each, over as many pages as they need.
        /// </summary>
        public void Print(PrintDocument document)
        {
            XmlDocument rdl = new XmlDocument();
            rdl.Load(SourceFile);
            XmlElement descripcion = rdl.DocumentElement["Description"];
            List<string> lineas = new List<string>();
            lineas.Add(descripcion != null ? descripcion.InnerText : Path.GetFileNameWithoutExtension(SourceFile));
            lineas.Add("Empresa: " + _empresa + "  Modulo: " + _modulo);
            lineas.AddRange(_parametros);

            int siguiente = 0;
            document.PrintPage += (sender, e) =>
            {
                using (Font fuente = new Font(FontFamily.GenericSansSerif, 10))
                {
                    float y = e.MarginBounds.Top;
                    float alto = fuente.GetHeight(e.Graphics);
                    while (siguiente < lineas.Count && y + alto <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lineas[siguiente++], fuente, Brushes.Black, e.MarginBounds.Left, y);
                        y += alto;
                    }
                }
                e.HasMorePages = siguiente < lineas.Count;
            };
            document.Print();
        }

        public void Dispose()
        {
            _parametros.Clear();
        }
    }
}
