/*
 * Turns command-line arguments into connection settings and one or more groups of report
 * parameters, records each group in a shared XML status document, then prints every group with one
 * printer choice. Arguments starting with ':' set global values; others become name=value
 * parameters, and a repeated name starts the next group. Main saves the status file with every
 * group marked 0 before the print dialog opens. The constructor then sets a group's entry to 1
 * once its print call returns, and saves the file again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using System.Drawing.Printing;
using CTiReports.RDL;
using RdlViewer;
using elrovo;


namespace massiveprint
{
    class prImprime
    {
        [STAThread]
        public static void Main(string[] args)
        {

            string PathExe = "";
            CONTPAQiParams _ciParams = new CONTPAQiParams();
            _ciParams.TieneParams = true;

            List<ReportToPrint> Reports = new List<ReportToPrint>();
            // The root element must exist before EscribeResultado runs, because that method
            // appends under xDoc.FirstChild.
            XmlNode _temp = xDoc.CreateNode(XmlNodeType.Element, "resultado", null);
            xDoc.AppendChild(_temp);
            int counter = 0;
            // Report numbers start at 0 and rise by one per group; the constructor later uses the
            // text built from them to find each group's status entry.
            Reports.Add(new ReportToPrint(counter));

            EscribeResultado("Reporte Numero: " + Reports[Reports.Count - 1].NoReport.ToString(),false);


            foreach (String _s in args)
            {

                // Every argument needs at least one character and an '=' sign; otherwise Substring
                // gets a negative or out-of-range length and throws before any file is saved.
                if (_s.Substring(0, 1) == ":")
                {
                    String _arg;
                    String _value;
                    // For ':Empresa=ABC' the name is the text between ':' and the first '=',
                    // giving 'Empresa', and the value is 'ABC'; Modulo and unknown names are read
                    // and ignored.
                    _arg = _s.Substring(1, _s.IndexOf("=") - 1).Trim();
                    _value = _s.Substring(_s.IndexOf("=") + 1).Trim();
                    switch (_arg)
                    {
                        case "Modulo": // :Modulo=0
                            break;
                        case "Empresa":
                            _ciParams.Empresa = _value;
                            break;

                        case "Path":
                            PathExe = _value;
                            break;
                        case "Instancia":
                            CONTPAQiParams.DB_Instancia = _value;
                            break;
                        case "Usuario":
                            CONTPAQiParams.DB_Usuario = _value;
                            break;
                        case "Contra":
                            CONTPAQiParams.DB_Password = _value;
                            break;

                        case "Initial":
                            CONTPAQiParams.DB_InitialCatalog = _value;
                            break;
                        case "SaciPort":
                            CONTPAQiParams.SACI_Port = _value;
                            break;
                        case "SaciIp":
                            CONTPAQiParams.SACI_Host = _value;
                            break;
                        default:
                            break;
                    }
                    // Global settings never become report parameters.
                    continue;
                }

                String _sparam;
                String _svalue;


                _sparam = _s.Substring(0, _s.IndexOf('=')).Trim();
                _svalue = _s.Substring(_s.IndexOf('=') + 1).Trim();

                ParamsReport currParam = new ParamsReport(_sparam, _svalue);

                // Contains relies on ParamsReport.Equals, which compares names only, so 'A=1 B=2
                // A=3' gives report 0 with A and B and report 1 with A=3; a group never holds two
                // parameters with the same name.
                if (!Reports[Reports.Count - 1].Parametros.Contains(currParam)) /// El parámetro corresponde al mismo reporte que le precede aún
                {
                    Reports[Reports.Count - 1].addParametro(currParam);
                }
                else /// El parámetro corresponde a otro reporte que le sucede
                {
                    ReportToPrint rtp = new ReportToPrint(counter = counter + 1);
                    rtp.addParametro(currParam);
                    Reports.Add(rtp);

                    EscribeResultado("Reporte Numero: " + Reports[Reports.Count - 1].NoReport.ToString(), false);
                }


            }

            // This save leaves every entry at 0, so a cancelled dialog still leaves a complete
            // file.
            TerminaDocumento();

            // The constructor does all the printing; the instance itself is not kept.
            new prImprime(_ciParams,Reports,PathExe);
        }

        private CONTPAQiParams _ciParams = new CONTPAQiParams();
        private List<ReportToPrint> _lstRTP = new List<ReportToPrint>();
        public prImprime(CONTPAQiParams ciParams, List<ReportToPrint> lstArgs, string PathForma)
        {
            rdlViewer rptPreview = null;
            PrintDocument _printDoc = null;
            // One dialog serves every group, so all groups print with the same printer settings.
            var _printDialog = new PrintDialog();
            _printDialog.Document = _printDoc;
            _printDialog.AllowSomePages = true;
            _printDialog.AllowSelection  = true;
            var result = _printDialog.ShowDialog();
            // On cancel the method returns without saving again, leaving the file as Main wrote
            // it.
            if (result != DialogResult.OK) return;
            foreach (ReportToPrint _rp in lstArgs)
            {
                // A fresh PrintDocument and viewer for each group keep one group's parameters out
                // of the next.
                _printDoc = new PrintDocument();
                _printDoc.PrinterSettings = _printDialog.PrinterSettings;
                _printDoc.DocumentName = PathForma;
                rptPreview = new rdlViewer(ciParams);
                rptPreview.SourceFile = PathForma;
                rptPreview.PrmsGenerales(ciParams.Modulo, ciParams.Empresa);
                foreach (ParamsReport _prms in _rp.Parametros)
                {
                    
                    rptPreview.AgregaParametro(_prms.Nombre, _prms.Valor);
                }

                rptPreview.DlgPrmAcceptShow = true;
                rptPreview.ShowWaitDialog = false;

                // If Print or the status update throws, the exception is discarded, the group's
                // estatus stays 0 and the loop moves on to the next group.
                try
                {
                    rptPreview.Print(_printDoc);
                    // The entry is found by its valor text, which matches one group because report
                    // numbers are unique; a clone with estatus set to 1 replaces it.
                    foreach (XmlNode ChildNode in xDoc.FirstChild.ChildNodes)
                    {
                        if (ChildNode.SelectSingleNode("valor").InnerText == "Reporte Numero: " + _rp.NoReport.ToString())
                        {
                            XmlNode _temp = ChildNode.CloneNode(true);
                            _temp.SelectSingleNode("estatus").InnerText = "1";
                            xDoc.FirstChild.ReplaceChild(_temp, ChildNode);
                            break;
                        }

                    }
                }
                catch
                { }
                finally
                {
                    // Disposing in finally releases each viewer whether or not its print
                    // succeeded.
                    rptPreview.Dispose();
                    rptPreview = null;
                }

            }


            // This second save writes the final statuses over the file saved by Main.
            TerminaDocumento();
        }

        private static XmlDocument xDoc = new XmlDocument();
        /// <summary>
        /// A startup path ending in '\' gets 'config\bancos_msprfp.xml' appended and any other gets
        /// '\config\bancos_msprfp.xml', so the separator is never doubled.
        /// </summary>
        private static string filePath = System.Windows.Forms.Application.StartupPath.Substring(System.Windows.Forms.Application.StartupPath.Length - 1) == "\\" ? System.Windows.Forms.Application.StartupPath + "config\\bancos_msprfp.xml" : System.Windows.Forms.Application.StartupPath + "\\config\\bancos_msprfp.xml";
        /// <summary>
        /// Appends a docto element with the valor text and estatus '1' or '0' under the root; it
        /// throws if the root has not been created yet.
        /// </summary>
        static void EscribeResultado(string Valor, bool Estatus)
        {

            var _tempDocto = xDoc.CreateNode(XmlNodeType.Element, "docto", null);

            var nodeValor = xDoc.CreateNode(XmlNodeType.Element, "valor", null);
            nodeValor.InnerText = Valor;

            var nodeEstatus = xDoc.CreateNode(XmlNodeType.Element, "estatus", null);
            nodeEstatus.InnerText = Estatus == true ? "1" : "0";

            _tempDocto.AppendChild(nodeValor);
            _tempDocto.AppendChild(nodeEstatus);
            xDoc.FirstChild.AppendChild(_tempDocto);

        }

        static void TerminaDocumento()
        {
            // CreateDirectory does nothing when the folder already exists, so repeated saves work,
            // and Save overwrites the earlier file.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            xDoc.Save(filePath);
        }

        
    }

    /// <summary>
    /// Holds one name=value argument; two instances count as equal when their names match.
    /// </summary>
    class ParamsReport
    {
        private string _Nombre;
        private string _Valor;

        public ParamsReport(string nombre, string value) 
        {
            _Nombre = nombre;
            _Valor = value;
        }

        public string Nombre
        {
            get { return _Nombre; }
        }

        public string Valor
        {
            get { return _Valor; }
        }

        public override string ToString()
        {
            return _Nombre;        
        }

        public override bool Equals(object obj)
        {
            // The cast throws for null or for any object that is not a ParamsReport, and the
            // values are not compared.
            return _Nombre == ((ParamsReport)obj).ToString();
        }
    
    
    }

    /// <summary>
    /// One group of parameters, printed as a single report and identified by its number.
    /// </summary>
    class ReportToPrint
    {
        private int _noReporte;
        private List<ParamsReport> _Parametros = new List<ParamsReport>();

        public ReportToPrint(int NumeroReporte) 
        {
            _noReporte = NumeroReporte;
        }

        public void addParametro(ParamsReport item) 
        {
           _Parametros.Add(item);
        }

        

        public List<ParamsReport> Parametros
        {
            get { return _Parametros; }
        }

        public int NoReport
        {
            get { return _noReporte; }
            set { _noReporte = value; }
        }



    }
}
