/*
 * Lists the invoices received or issued in a date range by driving the portal's query pages
 * through a WinForms WebBrowser, then downloads their XML, and for cancelled ones their receipt
 * PDFs, with WebClient. Retrieve and RetrieveIssued fill the search form one time window at a
 * time, shrinking a window whenever it returns 500 or more rows, and parse the result rows into
 * Document objects. DownloadComprobantes or Download then work through that list in batches of at
 * most 500, logging in again between batches after a failed response, and share urlsUpload and the
 * item counters with the wc_DownloadStringCompleted callback, which saves each XML and raises
 * OnDownloadComplete when the count is reached. Upload instead keeps each XML in memory and, once
 * every response is in, imports the retrieved ones through ADDManager. The portal element ids,
 * XPath expressions and column indexes all come from the static configuration that the constructor
 * fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using DSLCommon.CFDI;
using SATScrapper.Common;
using HtmlAgilityPack;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Utilities;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using SATScrapper.Common.FixXMLDocument;

namespace SATScrapper.Web
{
    /// <summary>
    /// Clase principal de descarga de comprobantes.
    /// </summary>
    public class SATRetriever
    {
		/// <summary>
		/// Gestor de ADDs del CFD Admin.
		/// </summary>
		private ADDManager addManager;

		/// <summary>
		/// Número de intentos para descargar un comprobante
		/// </summary>
		public int NumberOfAttemptsToDownload;

		/// <summary>
		/// Static, so every instance reads the same settings, and constructing another SATRetriever
		/// replaces the configuration list for all of them.
		/// </summary>
		public static CatalogsAndConfig configuration = new CatalogsAndConfig();
		private string error = "";
        /// <summary>
        /// Overwritten by the constructor from the conexionSAT setting. The query methods use it as
        /// a number of one-second waits, and reLogin uses it as a number of login passes.
        /// </summary>
        private int timeoutSeconds = 30;
		private SATLogin satLogin = null;
		/// <summary>
		/// Total and finished counts for the current download run; the methods that start a run
		/// reset them, and reaching downloadItems raises OnDownloadComplete.
		/// </summary>
		private int downloadItems = 0;
        private int downloadedItems = 0;
        private int downloadedItemsValidos = 0;
        private int downloadedItemsCancelados = 0;
		/// <summary>
		/// Static and so shared by all instances; each query starts by replacing or clearing it, so
		/// two queries running at once would write to the same list.
		/// </summary>
		private static List<Document> documents = new List<Document>();
		/// <summary>
		/// The list handed to the last Download, DownloadComprobantes or Upload call, kept by
		/// reference. The completion callbacks look documents up here by UUID and mark them
		/// Retrieved, so the caller's own objects change.
		/// </summary>
		private List<Document> urlsUpload = new List<Document>();
		/// <summary>
		/// Set by the download callback when a response is not an XML that can be deserialized.
		/// DownloadComprobantes checks it before and after each batch and stops picking new batches
		/// once it is set.
		/// </summary>
		private bool topDownloadItems = false;

		/// <summary>
		/// Delegado para el evento ItemDownloaded.
		/// </summary>
		public delegate void ItemDownloadHandler(object sender, EventArgs args);

		/// <summary>
		/// Delegado para el evento DownloadComplete.
		/// </summary>
		public delegate void DownloadCompleteHandler(object sender, EventArgs args);

		/// <summary>
		/// Delegado para el evento DownLoadError.
		/// </summary>
		public delegate void DownloadErrorHandler(object sender, DownloadErrorEventArgs args);

		/// <summary>
		/// Delegado para el evento ImportError.
		/// </summary>
		public delegate void ImportErrorHandler(object sender, ImportErrorArgs args);

		/// <summary>
		/// Delegado para el evento ImportReportProgress.
		/// </summary>
		public delegate void ImportReportProgressHandler(object sender, ADDManager.ProgressEventArgs args);

		/// <summary>
		/// Delegado para el evento ImportComplete.
		/// </summary>
		public delegate void ImportCompleteHandler(object sender, ImportCompleteEventArgs args);

		/// <summary>
		/// Delegado para el evento SesionCaduced.
		/// </summary>
		public delegate void SesionCaducedHandler(object sender, EventArgs args);

		/// <summary>
		/// Delegado para el evento CreateAdvance.
		/// </summary>
		public delegate void CreateAdvanceHandler(object sender, CreateAdvanceArgs args);

		/// <summary>
		/// Delegado para el evento Advance.
		/// </summary>
		public delegate void AdvanceHandler(object sender, AdvanceArgs args);

		/// <summary>
		/// Eveno que se lanza cuando se ha descargado un CFD.
		/// </summary>
		public event ItemDownloadHandler OnItemDownloaded;

		/// <summary>
		/// Eveno que se lanza cuando se han descargado todos los CFD's.
		/// </summary>
		public event DownloadCompleteHandler OnDownloadComplete;

		/// <summary>
		/// Eveno que se lanza cuando se ha producido un error.
		/// </summary>
		public event DownloadErrorHandler OnDownLoadError;

		/// <summary>
		/// Eveno que se lanza cuando se produce un error al importar.
		/// </summary>
		public event ImportErrorHandler OnImportError;

		/// <summary>
		/// Eveno que se lanza para reportar el progrso de la importación del batch actual.
		/// </summary>
		public event ImportReportProgressHandler OnImportProgress;

		/// <summary>
		/// Eveno que se lanza al concluir una operación de importación.
		/// </summary>
		public event ImportCompleteHandler OnImportComplete;

		/// <summary>
		/// Evento que se lanza cuando la sesión ha caducado.
		/// </summary>
		public event SesionCaducedHandler OnSessionCaduced;

		/// <summary>
		/// Evento que se lanza para reportar el avance de la consulta.
		/// </summary>
		public event CreateAdvanceHandler OnCreateAdvance;

		/// <summary>
		/// Evento que se lanza para reportar un avance.
		/// </summary>
		public event AdvanceHandler OnAdvance;

		/// <summary>
		/// Constructor que recibe la configuración para buscar elementos por media
		/// </summary>
		/// <param name="config">Lista con la configuración para de elementos del portal por media</param>
		public SATRetriever(List<Configuration> config)
		{
			// The import manager's progress is forwarded through ImportProgressHandler, so
			// OnImportProgress subscribers see it with this retriever as the sender.
			addManager = new ADDManager();

			addManager.OnImportProgress += new ADDManager.ImportProgressHandler(this.ImportProgressHandler);

			configuration.configuration = config;

			satLogin = new SATLogin(config);

			// This conversion sits outside the try below, so a missing or non-numeric conexionSAT
			// setting makes the constructor throw.
			timeoutSeconds = Convert.ToInt32(configuration.getSingleValueFromConfig("conexionSAT"));

            try
            {
                // Any failure here falls to the catch and sets the limit to 3: a missing key,
                // which fails on ToString of null, a non-numeric value, or a value of 0 or less,
                // which is turned into an exception on purpose.
                NumberOfAttemptsToDownload = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["NumberOfAttemptsToDownload"].ToString());
                if (NumberOfAttemptsToDownload <= 0) throw new Exception();
            }
            catch { NumberOfAttemptsToDownload = 3; }
		}

		/// <summary>
		/// Returns the same list object the last run worked on, with its Retrieved, Error and URL
		/// values as the callbacks left them.
		/// </summary>
		public List<Document> getItemsProcessed()
		{
			return urlsUpload;
		}

		/// <summary>
		/// Evento que controla el paso del status de importación.
		/// </summary>
		/// <param name="sender">Control que envia el evento.</param>
		/// <param name="args">Argumentos recibidos en el evento ProgressHandler.</param>
		private void ImportProgressHandler(object sender, ADDManager.ProgressEventArgs args)
		{
			if (OnImportProgress != null)
				OnImportProgress(this, args);
		}

		/// <summary>
		/// Lanza el evento ItemDownloaded
		/// </summary>
		private void RaiseItemDownloadedEvent()
		{
			
			if (OnItemDownloaded != null)
				OnItemDownloaded(this, new EventArgs());
		}

		/// <summary>
		/// Lanza el evento OnDownLoadError.
		/// </summary>
		private void RaiseDownloadErrorEvent(string message)
		{
			// The message is kept in the error field before the event is raised, so it is stored
			// even when nobody has subscribed.
			error = message;

			if (OnDownLoadError != null)
				OnDownLoadError(this, new DownloadErrorEventArgs(message));
		}

		/// <summary>
		/// Lanza el eveno DownloadCompleteEvent.
		/// </summary>
		private void RaiseDownloadCompleteEvent()
		{
			if (OnDownloadComplete != null)
				OnDownloadComplete(this, new EventArgs());
		}

		/// <summary>
		/// Lanza el evento OnImportError.
		/// </summary>
		private void RaiseImportErrorEvent(string Message)
		{
			if (OnImportError != null)
				OnImportError(this, new ImportErrorArgs( Message ));
		}

		/// <summary>
		/// Lanza el evento OnImportComplete.
		/// </summary>
		private void RaiseImportCompleteEvent(List<string> unloadedDocuments)
		{
			if (OnImportComplete != null)
				OnImportComplete(this, new ImportCompleteEventArgs(unloadedDocuments) );
		}

		/// <summary>
		/// Lanza el evento OnSessionCaduced.
		/// </summary>
		private void RaiseSessionCaducedEvent()
		{
			// Subscribers receive null instead of an EventArgs instance and must not read the
			// argument.
			if (OnSessionCaduced != null)
				OnSessionCaduced(this, null);
		}

		/// <summary>
		/// Lanza el evento OnCreateAdvance.
		/// </summary>
		private void RaiseDownloadCreateAdvanceEvent(int initial, int total)
		{
			// The query methods pass a percentage of the searched time span as initial and always
			// pass 100 as total.
			if (OnCreateAdvance != null)
				OnCreateAdvance(this, new CreateAdvanceArgs(initial,total));
		}

		/// <summary>
		/// Lanza el evento OnAdvance.
		/// </summary>
		private void RaiseDownloadAdvanceEvent(int advance)
		{
			if (OnAdvance != null)
				OnAdvance(this, new AdvanceArgs(advance));
		}
		/// <summary>
		/// Descarga de SAT 
		/// </summary>
		/// <param name="parameters">Parámetros de la consulta de comprobantes recibidos</param>
		public async Task<List<Document>> Retrieve(QueryParameter parameters)
		{
			return await executeTask(parameters);
		}

		public async Task<List<Document>> RetrieveIssued(QueryParameterIssued parameters)
		{
			return await RetrieveIssuedTask(parameters);
		}

		/// <summary>
		/// Clears the shared list and searches a single day, or a whole month or year when Day or
		/// Month is 0, from 00:00:00 to 23:59:59 of each day.
		/// </summary>
		private async Task<List<Document>> executeTask(QueryParameter parameters)
		{
            documents.Clear();
            return  await createParamsToQuery(parameters.Year.ToString(), parameters.Month.ToString(), parameters.Day.ToString("00"), parameters.State.ToString(), parameters.Type.ToString(), parameters.Issuer.ToString(), 0, 0, 0, 23, 59, 59, parameters.ForzarDescargaPorDia);

		}

		private async Task<List<Document>> RetrieveIssuedTask(QueryParameterIssued parameters)
		{
			documents.Clear();
			return await createParamsToQueryIssued(parameters.YearInitial.ToString(), parameters.MonthInitial.ToString(), parameters.DayInitial.ToString("00"), parameters.YearEnd.ToString(), parameters.MonthEnd.ToString(), parameters.DayEnd.ToString("00"), parameters.State.ToString(), parameters.Receipt.ToString(), parameters.Complement.ToString(), 0, 0, 0, 23, 59, 59, parameters.ForzarDescargaPorDia);

		}

		/// <summary>
		/// Searches received invoices one day at a time, splitting each day into smaller windows as
		/// needed. It returns the rows with duplicate UUIDs merged, or null when the portal does
		/// not respond in time (after raising OnSessionCaduced) or when an exception occurs (after
		/// raising OnDownLoadError).
		/// </summary>
		private async Task<List<Document>> createParamsToQuery(string Year, string Month, string Day, string State, string Type, string Issuer, int HourI = 0, int MinI = 0, int SecI = 0, int HourE = 23, int MinE = 59, int SecE = 59, bool aForzarDescargaPorDia = false)
        {
			documents = new List<Document>();
			WebBrowser webBrowserContent = new WebBrowser();
            try
            {
                // Month 0 means the whole year: the month loop below then runs from 1 to 12.
                int Monthf = Convert.ToInt32(Month);
				int MonthG = Monthf;
				if (Monthf == 0)
				{
					Monthf = 1;
					MonthG = 12;
				}
				DateTime lFechaInicial = new DateTime(Convert.ToInt32(Year), (Convert.ToInt32(Month) == 0 ? 1 : Monthf), Convert.ToInt32(Day) == 0 ? 1 : Convert.ToInt32(Day), HourI, MinI, SecI);
				// Total span in ticks, used only to turn progress into a percentage. With Month 0
				// and Day 0 it runs from the first day of month 1 at 00:00:00 to the 31st of month
				// 12 at 23:59:59. With a month given and Day 0, it ends on the last day of that
				// month.
				long lTicksFinal = new DateTime(Convert.ToInt32(Year), (Convert.ToInt32(Month) == 0 ? 12 : Monthf), Convert.ToInt32(Day) == 0 ? DateTime.DaysInMonth(Convert.ToInt32(Year), Convert.ToInt32(MonthG)) : Convert.ToInt32(Day), HourE, MinE, SecE).Ticks - lFechaInicial.Ticks;
				
				for (int Monthi = Monthf; Monthi <= MonthG; Monthi++)
				{
					// Day 0 means the whole month: the day loop then runs from 1 to the number of
					// days in that month, for example 1 to 30 for a 30-day month.
					int lDiaIni = Convert.ToInt32(Day);
					int lDiaFin = lDiaIni;

					if (lDiaIni == 0)
					{
						lDiaIni = 1;
						lDiaFin = DateTime.DaysInMonth(Convert.ToInt32(Year), Convert.ToInt32(Monthi));
					}

					for (int lDiaActual = lDiaIni; lDiaActual <= lDiaFin; lDiaActual++ )
					{
						
						DateTime fechaIniDia = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Monthi), Convert.ToInt32(lDiaActual), HourI, MinI, SecI);
						DateTime fechaFinDia = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Monthi), Convert.ToInt32(lDiaActual), HourE, MinE, SecE);
						DateTime fechaFinDiaTemp = fechaFinDia;

						// Each pass searches the window from fechaIniDia to fechaFinDiaTemp. The
						// pass either shortens the window or reads it and moves the start past it,
						// until the start reaches the end of the day.
						do
						{
							// A new browser is created for every window, so each search starts
							// from a freshly loaded query page.
							webBrowserContent.Stop();
							webBrowserContent.Dispose();
							webBrowserContent = null;
							webBrowserContent = new WebBrowser();

							webBrowserContent.Navigate(configuration.getSingleValueFromConfig("urlConsulta"));
							int seconds = 0;
							// Waits for the date-search button to be usable, one second at a time.
							// With timeoutSeconds 30 the check runs after each of up to 32 waits
							// before OnSessionCaduced is raised and null is returned. The finally
							// block still disposes the browser.
							while (!satLogin.validateBrowser(configuration.getSingleValueFromConfig("botonFechas"), webBrowserContent))
							{
								await Task.Delay(1000);
								if (seconds > timeoutSeconds)
								{
									RaiseSessionCaducedEvent();
									return null;
								}
								seconds++;
							}


							// The date-search button is clicked and the configured script invoked,
							// then the loop pumps Windows messages until the page reports it has
							// finished loading.
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonFechas")).InvokeMember("click");
							webBrowserContent.Document.InvokeScript(configuration.getSingleValueFromConfig("scriptFechas"));
							while (webBrowserContent.ReadyState != WebBrowserReadyState.Complete)
							{
								Application.DoEvents();
							}
							seconds = 0;
							// The form fields are set only after the year field exists and is
							// enabled, using the same one-second timeout rule as the page load.
							while (!checkifZoneDateIsEnabled(webBrowserContent))
							{
								await Task.Delay(1000);
								if (seconds > timeoutSeconds)
								{
									RaiseSessionCaducedEvent();
									return null;
								}
								seconds++;
							}

							// The fields are filled from the current window: Year and the loop's
							// month and day, state, receiver RFC, complement type and both times,
							// then the search is started.
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonFechas")).InvokeMember("CLICK");
							await Task.Delay(500);
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlAnioVar")).SetAttribute("value", Year.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlMes")).SetAttribute("value", Monthi.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlDia")).SetAttribute("value", lDiaActual.ToString("00"));
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlEstadoComprobante")).SetAttribute("value", State);
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("TxtRfcReceptor")).SetAttribute("value", Issuer != "" ? Issuer.ToString() : "");
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("ddlComplementos")).SetAttribute("value", Type.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlHora")).SetAttribute("value", HourI.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlMinuto")).SetAttribute("value", MinI.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlSegundo")).SetAttribute("value", SecI.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlHoraFin")).SetAttribute("value", HourE.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlMinutoFin")).SetAttribute("value", MinE.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlSegundoFin")).SetAttribute("value", SecE.ToString());
							webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonBuscar")).InvokeMember("click");
							seconds = 0;
							// Waits until validateNodes sees result rows or the visible no-results
							// panel; if neither shows up in time, the session is treated as
							// expired.
							while (!validateNodes(webBrowserContent))
							{
								await Task.Delay(1000);
								if (seconds > timeoutSeconds)
								{
									RaiseSessionCaducedEvent();
									return null;
								}
								seconds++;
							}
							HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
							// Only the outer HTML of the Paginas element is parsed, and the same
							// string is passed on to ReadDocumentsAll.
							string lHtmlDivPaginas = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("Paginas")).OuterHtml;
							doc.LoadHtml(lHtmlDivPaginas);
							HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(configuration.getSingleValueFromConfig("divPaginas"));
							if (nodes != null)
							{
								// At 500 or more matching rows the window is not read; it is
								// halved and searched again, unless it is already one second or
								// shorter.
								if (nodes.Count >= 500)
								{
									TimeSpan lDifference = fechaFinDiaTemp.Subtract(fechaIniDia);
									double HourTemp = lDifference.TotalHours / 2;
									double secondsDifference = lDifference.TotalSeconds;
									// When the window cannot shrink any further, its rows are kept
									// as they are and the start moves on by one second. The end
									// goes back to the end of the day.
									if (secondsDifference <= 1)
									{
										documents.AddRange(ReadDocumentsAll(lHtmlDivPaginas));
										fechaIniDia = fechaIniDia.AddSeconds(1);
										Year = fechaIniDia.Year.ToString();
										Month = fechaIniDia.Month.ToString("00");
										HourI = fechaIniDia.Hour;
										MinI = fechaIniDia.Minute;
										SecI = fechaIniDia.Second;
										fechaFinDiaTemp = fechaFinDia;
										HourE = fechaFinDiaTemp.Hour;
										MinE = fechaFinDiaTemp.Minute;
										SecE = fechaFinDiaTemp.Second;
										// Percentage of the whole span reached by the new start.
										// For a 30-day month, finishing day 1 moves the start one
										// day on, and 86400 seconds out of 2591999 gives 3.
										RaiseDownloadCreateAdvanceEvent((int)((fechaIniDia.Ticks - lFechaInicial.Ticks) * 100 / lTicksFinal), 100);
									}
									else
									{
										// The window end moves back by half the span. For a full
										// day from 00:00:00 to 23:59:59 (86399 seconds), the end
										// moves back 43199.5 seconds to 11:59:59.5, and the form
										// receives 11:59:59.
										fechaFinDiaTemp = fechaFinDiaTemp.AddHours(-HourTemp);
										HourE = fechaFinDiaTemp.Hour;
										MinE = fechaFinDiaTemp.Minute;
										SecE = fechaFinDiaTemp.Second;
									}
								}
								else
								{
									// Fewer than 500 rows: they are all kept, the next window
									// starts one second after this one's end, and it reaches back
									// to the end of the day.
									documents.AddRange(ReadDocumentsAll(lHtmlDivPaginas));
									fechaIniDia = fechaFinDiaTemp.AddSeconds(1);
									Year = fechaIniDia.Year.ToString();
									Month = fechaIniDia.Month.ToString("00");
									HourI = fechaIniDia.Hour;
									MinI = fechaIniDia.Minute;
									SecI = fechaIniDia.Second;
									fechaFinDiaTemp = fechaFinDia;
									HourE = fechaFinDiaTemp.Hour;
									MinE = fechaFinDiaTemp.Minute;
									SecE = fechaFinDiaTemp.Second;
									RaiseDownloadCreateAdvanceEvent((int)((fechaIniDia.Ticks - lFechaInicial.Ticks) * 100 / lTicksFinal), 100);
								}
							}
							else
							{
								// No matching rows: nothing is read and the window is skipped the
								// same way.
								fechaIniDia = fechaFinDiaTemp.AddSeconds(1);
								Year = fechaIniDia.Year.ToString();
								Month = fechaIniDia.Month.ToString("00");
								HourI = fechaIniDia.Hour;
								MinI = fechaIniDia.Minute;
								SecI = fechaIniDia.Second;
								fechaFinDiaTemp = fechaFinDia;
								HourE = fechaFinDiaTemp.Hour;
								MinE = fechaFinDiaTemp.Minute;
								SecE = fechaFinDiaTemp.Second;
							}
						} while (fechaIniDia.CompareTo(fechaFinDia) < 0);
					}
				}
				// Adjacent windows and the one-second fallback can list the same invoice more than
				// once, so only the first row per UUID is kept. A cancelled row with a download
				// button is listed twice: its first entry keeps the XML link of the second.
				return (from document in documents
							group document by document.UUID into uuidGroup
							select uuidGroup.Aggregate((kept, next) => { if (kept.URL == "") kept.URL = next.URL; return kept; })).ToList();

                
            }
			catch (Exception error)
            {
				// The error message is raised through OnDownLoadError and the method falls through
				// to return null.
				RaiseDownloadErrorEvent(error.Message);
            }
			finally
			{
				if (webBrowserContent != null)
					webBrowserContent.Dispose();
			}
			return null;

        }

		/// <summary>
		/// Searches issued invoices over a single start-to-end range instead of day by day,
		/// shrinking and advancing the window the same way as the received query. It returns the
		/// first row per UUID, or null on timeout or error.
		/// </summary>
		private async Task<List<Document>> createParamsToQueryIssued(string Year, string Month, string Day, string YearEnd, string MonthEnd, string DayEnd, string State, string Receipt, string Complement, int HourI = 0, int MinI = 0, int SecI = 0, int HourE = 23, int MinE = 59, int SecE = 59, bool aForzarDescargaPorDia = false)
		{

			documents = new List<Document>();
			// The start is copied into lFechaIncialRecibida, so progress is measured from the
			// range the caller asked for even after lFechaInicialTemp moves.
			DateTime lFechaInicial = new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), Convert.ToInt32(Day), HourI, MinI, SecI);
			DateTime lFechaIncialRecibida = new DateTime(lFechaInicial.Ticks);
			DateTime lFechaFinal = new DateTime(Convert.ToInt32(YearEnd), Convert.ToInt32(MonthEnd), Convert.ToInt32(DayEnd), HourE, MinE, SecE);
			long lTicksFinal = lFechaFinal.Ticks - lFechaInicial.Ticks;
			DateTime lFechaInicialTemp = lFechaInicial;
			DateTime lFechaFinalTemp = lFechaFinal;

			do
			{
				WebBrowser webBrowserContent = new WebBrowser();
				// The issued query page is opened by a fixed address, not by a configuration key.
				webBrowserContent.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaEmisor.aspx");
				int seconds = 0;
				while (!satLogin.validateBrowser(configuration.getSingleValueFromConfig("botonFechas"), webBrowserContent))
				{
					await Task.Delay(1000);
					if (seconds > timeoutSeconds)
					{
						RaiseSessionCaducedEvent();
						webBrowserContent.Dispose();
						return null;
					}
					seconds++;
				}


				webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonFechas")).InvokeMember("click");
				webBrowserContent.Document.InvokeScript(configuration.getSingleValueFromConfig("scriptFechas"));
				while (webBrowserContent.ReadyState != WebBrowserReadyState.Complete)
				{
					Application.DoEvents();
				}
				seconds = 0;
				// Readiness is judged by the start-hour field being enabled, since this page's
				// form differs from the received one.
				while (!checkifZoneDateIsEnabledIssued(webBrowserContent))
				{
					await Task.Delay(1000);
					if (seconds > timeoutSeconds)
					{
						RaiseSessionCaducedEvent();
						webBrowserContent.Dispose();
						return null;
					}
					seconds++;
				}
				// An error in one window is reported through OnDownLoadError and ends the query,
				// since the next pass would repeat the same window.
				try
				{
					// The dates are sent as day/month/year text. The first pass uses the month as
					// the caller gave it; later passes use two-digit values taken from the moved
					// window.
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechainicial")).SetAttribute("value", Day + "/" + Month + "/" + Year);
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaFinal")).SetAttribute("value", DayEnd + "/" + MonthEnd + "/" + YearEnd);
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaInicialHora")).SetAttribute("value", HourI.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaInicialMinuto")).SetAttribute("value", MinI.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaInicialSegundo")).SetAttribute("value", SecI.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaFinalHora")).SetAttribute("value", HourE.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaFinalMinuto")).SetAttribute("value", MinE.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vfechaFinalSegundo")).SetAttribute("value", SecE.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("TxtRfcReceptor")).SetAttribute("value", Receipt.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlEstadoComprobante")).SetAttribute("value", State.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("ddlComplementos")).SetAttribute("value", Complement.ToString());
					webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonBuscar")).InvokeMember("click");
					seconds = 0;
					while (!validateNodes(webBrowserContent))
					{
						await Task.Delay(1000);
						if (seconds > timeoutSeconds)
						{
							RaiseSessionCaducedEvent();
							return null;
						}
						seconds++;
					}
					HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
					string lHtmlDivPaginas = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("Paginas")).OuterHtml;
					doc.LoadHtml(lHtmlDivPaginas);
					HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(configuration.getSingleValueFromConfig("divPaginas"));
					// The first else belongs to the 500-row test and the second to the null test,
					// so a page without matching rows skips the window without reading it.
					if(nodes != null)
						if (nodes.Count >= 500)
						{
							TimeSpan lDifference = lFechaFinalTemp.Subtract(lFechaInicialTemp);
							double HourTemp = lDifference.TotalHours / 2;
							double secondsDifference = lDifference.TotalSeconds;
							if (secondsDifference <= 1)
							{
								documents.AddRange(ReadDocumentsAllIssued(lHtmlDivPaginas));
								lFechaInicialTemp = lFechaInicialTemp.AddSeconds(1);
								Year = lFechaInicialTemp.Year.ToString();
								Month = lFechaInicialTemp.Month.ToString("00");
								Day = lFechaInicialTemp.Day.ToString("00");
								HourI = lFechaInicialTemp.Hour;
								MinI = lFechaInicialTemp.Minute;
								SecI = lFechaInicialTemp.Second;
								lFechaFinalTemp = lFechaFinal;
								YearEnd = lFechaFinalTemp.Year.ToString();
								MonthEnd = lFechaFinalTemp.Month.ToString("00");
								DayEnd = lFechaFinalTemp.Day.ToString("00");
								HourE = lFechaFinalTemp.Hour;
								MinE = lFechaFinalTemp.Minute;
								SecE = lFechaFinalTemp.Second;
								// Progress is measured from the original start to the start of the
								// next window.
								RaiseDownloadCreateAdvanceEvent((int)((lFechaInicialTemp.Ticks - lFechaIncialRecibida.Ticks) * 100 / lTicksFinal), 100);
							}
							else
							{
								lFechaFinalTemp = lFechaFinalTemp.AddHours(-HourTemp);
								YearEnd = lFechaFinalTemp.Year.ToString();
								MonthEnd = lFechaFinalTemp.Month.ToString("00");
								DayEnd = lFechaFinalTemp.Day.ToString("00");
								HourE = lFechaFinalTemp.Hour;
								MinE = lFechaFinalTemp.Minute;
								SecE = lFechaFinalTemp.Second;
							}

						}
						else
						{
							documents.AddRange(ReadDocumentsAllIssued(lHtmlDivPaginas));
							lFechaInicialTemp = lFechaFinalTemp.AddSeconds(1);
							Year = lFechaInicialTemp.Year.ToString();
							Month = lFechaInicialTemp.Month.ToString("00");
							Day = lFechaInicialTemp.Day.ToString("00");
							HourI = lFechaInicialTemp.Hour;
							MinI = lFechaInicialTemp.Minute;
							SecI = lFechaInicialTemp.Second;
							lFechaFinalTemp = lFechaFinal;
							YearEnd = lFechaFinalTemp.Year.ToString();
							MonthEnd = lFechaFinalTemp.Month.ToString("00");
							DayEnd = lFechaFinalTemp.Day.ToString("00");
							HourE = lFechaFinalTemp.Hour;
							MinE = lFechaFinalTemp.Minute;
							SecE = lFechaFinalTemp.Second;
							RaiseDownloadCreateAdvanceEvent((int)((lFechaInicialTemp.Ticks - lFechaIncialRecibida.Ticks) * 100 / lTicksFinal), 100);
						}
					else
					{
						lFechaInicialTemp = lFechaFinalTemp.AddSeconds(1);
						Year = lFechaInicialTemp.Year.ToString();
						Month = lFechaInicialTemp.Month.ToString("00");
						Day = lFechaInicialTemp.Day.ToString("00");
						HourI = lFechaInicialTemp.Hour;
						MinI = lFechaInicialTemp.Minute;
						SecI = lFechaInicialTemp.Second;
						lFechaFinalTemp = lFechaFinal;
						YearEnd = lFechaFinalTemp.Year.ToString();
						MonthEnd = lFechaFinalTemp.Month.ToString("00");
						DayEnd = lFechaFinalTemp.Day.ToString("00");
						HourE = lFechaFinalTemp.Hour;
						MinE = lFechaFinalTemp.Minute;
						SecE = lFechaFinalTemp.Second;
					}
				}
				catch (Exception error)
                {
					RaiseDownloadErrorEvent(error.Message);
					return null;
                }
				finally 
                {
					if (webBrowserContent != null)
						webBrowserContent.Dispose();
                }
			} while (lFechaInicialTemp.CompareTo(lFechaFinal) < 0);

			// Only the first row per UUID is kept, and unlike the received query, no URL is
			// carried over from a later duplicate.
			return (from document in documents
													group document by document.UUID into uuidGroup
													select uuidGroup.First()).ToList();
		

	}

		/// <summary>
		/// Validate de nodes 
		/// </summary>
		/// <param name="webBrowserContent">Contenido de el browser</param>
		/// <returns>true si hay resultados o el portal reporta que no los hay</returns>
		public bool validateNodes(WebBrowser webBrowserContent)
		{
			// The whole page is parsed, because the rows may not be there yet. It returns true
			// when more than one node matches the row expression, or when the no-results panel
			// exists and its style does not contain none. With exactly one match and a hidden
			// panel, it returns false and the caller keeps waiting.
			HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
			doc.LoadHtml(webBrowserContent.Document.GetElementsByTagName("HTML")[0].OuterHtml);
			HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(configuration.getSingleValueFromConfig("divPaginas"));
			HtmlElement noResult = webBrowserContent.Document.GetElementById("ctl00_MainContent_PnlNoResultados");
			if (nodes != null && nodes.Count>1)
				return true;
			else if (noResult != null && !noResult.Style.Contains("none"))
				return true;
			else
				return false;
		}

		private static bool checkifZoneDateIsEnabled(WebBrowser webBrowserContent)
		{
			string bodytext = webBrowserContent.Document.GetElementsByTagName("HTML")[0].OuterHtml;
			HtmlElement dateZone = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("DdlAnio"));

			// Reads the disabled attribute through the browser's DOM and compares it with the text
			// False; a missing element counts as not ready.
			if (dateZone != null && dateZone.GetAttribute("disabled") == "False")
				return true;
			else
				return false;
			
		}

		private static bool checkifZoneDateIsEnabledIssued(WebBrowser webBrowserContent)
		{
			string bodytext = webBrowserContent.Document.GetElementsByTagName("HTML")[0].OuterHtml;
			HtmlElement dateZone = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("vFechaInicialHora"));

			if (dateZone != null && dateZone.GetAttribute("disabled") == "False")
				return true;
			else
				return false;

		}
		/// <summary>
		/// Builds a cookie container for the page the browser is on through CookieValidation and
		/// reads back the cookies it holds for that address.
		/// </summary>
		private static CookieContainer getCookies(WebBrowser webBrowserContent)
		{
			Uri currentUri = new Uri(webBrowserContent.Url.AbsoluteUri);
			CookieContainer container = CookieValidation.GetUriCookieContainer(currentUri);
			CookieCollection temp = container.GetCookies(currentUri);
			container.Add(temp);
			return container;
		}

		/// <summary>
		/// Turns each result row into Document objects, taking each column by a child-node index
		/// from configuration. A cancelled row produces one Document without an XML link. A row
		/// with a download button produces a second Document with the link, so one row can yield
		/// two entries that the caller merges by UUID.
		/// </summary>
		private static List<Document> ReadDocumentsAll(String html)
		{
			List<Document> documentos = new List<Document>();
			HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
			doc.LoadHtml(html);
            try
            {
				HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(configuration.getSingleValueFromConfig("divPaginas"));
				if(nodes != null)
					foreach (HtmlNode node in nodes)
					{
						string lUrl = "";
						// A row is treated as cancelled when its HTML contains the word Cancelado
						// anywhere, and its final-receipt link is read from the span with id
						// BtnRecuperaAcuseFinal.
						if (node.InnerHtml.Contains("Cancelado"))
						{
							string lUrlAcuse = string.Empty;
							if (node.InnerHtml.Contains("BtnRecuperaAcuseFinal"))
							{
								if (node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuseFinal']") != null)
								{
									HtmlAttribute attr = node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuseFinal']").Attributes[configuration.getSingleValueFromConfig("urlDescarga")];
									// The link is cut out of a call-like attribute value. For
									// f('abc','x'); the substring runs from the first quote to two
									// characters before the end, giving 'abc','x'. The first
									// comma-separated part, with its quotes removed, is abc. Here
									// the location-assignment prefix is also stripped.
									lUrlAcuse = attr.Value.Substring(attr.Value.IndexOf("('") + 1, attr.Value.Length - attr.Value.IndexOf("('") - 3).Split(',')[0].Replace("'", "").Replace("javascript:window.location.href=", "");
								}
							}

							Document documentCancel = new Document();

							// lUrl is still empty here, so the cancelled entry has no XML link and
							// Selected is set to true regardless.
							documentCancel.URL = lUrl;
							documentCancel.Selected = true;
							documentCancel.UUID = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NodeUUID"))].InnerText;
							documentCancel.IssuerRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCEmisor"))].InnerText;
							documentCancel.IssuerName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameEmisor"))].InnerText;
							documentCancel.ReceiverRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCReceptor"))].InnerText;
							documentCancel.ReceiverName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameReceptor"))].InnerText;
							documentCancel.EmissionDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateEmision"))].InnerText;
							documentCancel.CertificationDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateCertificacion"))].InnerText;
							documentCancel.PAC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("PAC"))].InnerText;
							documentCancel.Total = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Total"))].InnerText;
							documentCancel.Effect = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Effecto"))].InnerText;
							documentCancel.State = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Estado"))].InnerText;
							documentCancel.CancelationDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateCancelacion"))].InnerText;
							documentCancel.EstadoCancelacion = node.ChildNodes[11].InnerText;
							documentCancel.UrlAcuseCancel = lUrlAcuse;
							documentos.Add(documentCancel);
						}
						// Rows with the configured download button get a Document carrying the XML
						// link; Selected is set only when that link is not empty.
						if (node.SelectSingleNode(configuration.getSingleValueFromConfig("btnDescargaRow")) != null)
						{
							HtmlAttribute attr = node.SelectSingleNode(configuration.getSingleValueFromConfig("btnDescargaRow")).Attributes[configuration.getSingleValueFromConfig("urlDescarga")];
							lUrl = attr.Value.Substring(attr.Value.IndexOf("('") + 1, attr.Value.Length - attr.Value.IndexOf("('") - 3).Split(',')[0].Replace("'", "");
						

							Document document = new Document();

							document.URL = lUrl;
							if (document.URL != "") document.Selected = true;
							document.UUID = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NodeUUID"))].InnerText;
							document.IssuerRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCEmisor"))].InnerText;
							document.IssuerName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameEmisor"))].InnerText;
							document.ReceiverRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCReceptor"))].InnerText;
							document.ReceiverName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameReceptor"))].InnerText;
							document.EmissionDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateEmision"))].InnerText;
							document.CertificationDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateCertificacion"))].InnerText;
							document.PAC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("PAC"))].InnerText;
							document.Total = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Total"))].InnerText;
							document.Effect = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Effecto"))].InnerText;
							document.State = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Estado"))].InnerText;
							document.CancelationDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateCancelacion"))].InnerText;
							document.EstadoCancelacion = node.ChildNodes[13].InnerText;
							documentos.Add(document);

						}
					}
            }
            catch { }

		// Any exception while reading rows ends the loop silently, and the rows read up to that
		// point are returned.
		return documentos;

        }

		/// <summary>
		/// Crear lista de documentos para descargas
		/// </summary>
		/// <param name="html">Html con los resultados de la consulta</param>
		/// <returns></returns>
		private static List<Document> ReadDocumentsAllIssued(String html)
		{
			// Same row parsing for the issued query, but only rows with a download button are
			// kept, each as a single Document that carries both receipt links.
			List<Document> documentos = new List<Document>();
			HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
			doc.LoadHtml(html);
			try
			{
				HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(configuration.getSingleValueFromConfig("divPaginas"));
				if(nodes != null)
					foreach (HtmlNode node in nodes)
					{
						if (node.SelectSingleNode(configuration.getSingleValueFromConfig("btnDescargaRow")) != null)
						{
							HtmlAttribute attr = node.SelectSingleNode(configuration.getSingleValueFromConfig("btnDescargaRow")).Attributes[configuration.getSingleValueFromConfig("urlDescarga")];
							string lUrl = attr.Value.Substring(attr.Value.IndexOf("('") + 1, attr.Value.Length - attr.Value.IndexOf("('") - 3).Split(',')[0].Replace("'", "");
							string lUrlCancel = string.Empty, lUrlAcuseCancel = string.Empty;
							// The Contains test also matches BtnRecuperaAcuseFinal, but the XPath
							// asks for the exact id BtnRecuperaAcuse, so a row with only the final
							// button leaves UrlCancel empty.
							if (node.OuterHtml.Contains("BtnRecuperaAcuse"))
							{
								if (node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuse']") != null)
								{
									HtmlAttribute attrCancel = node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuse']").Attributes[configuration.getSingleValueFromConfig("urlDescarga")];
									lUrlCancel = attrCancel.Value.Substring(attrCancel.Value.IndexOf("('") + 1, attrCancel.Value.Length - attrCancel.Value.IndexOf("('") - 3).Split(',')[0].Replace("'", "");
								}
							}
							lUrlAcuseCancel = string.Empty;
							if (node.OuterHtml.Contains("BtnRecuperaAcuseFinal"))
							{
								if (node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuseFinal']") != null)
								{
									HtmlAttribute attrCancel = node.SelectSingleNode("td//div//span[@id='BtnRecuperaAcuseFinal']").Attributes[configuration.getSingleValueFromConfig("urlDescarga")];
									lUrlAcuseCancel = attrCancel.Value.Substring(attrCancel.Value.IndexOf("('") + 1, attrCancel.Value.Length - attrCancel.Value.IndexOf("('") - 3).Split(',')[0].Replace("'", "").Replace("javascript:window.location.href=", "");
								}
							}

							Document document = new Document();

							document.URL = lUrl;
							if (document.URL != "") document.Selected = true;
							document.UUID = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NodeUUID"))].InnerText;
							document.IssuerRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCEmisor"))].InnerText;
							document.IssuerName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameEmisor"))].InnerText;
							document.ReceiverRFC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("RFCReceptor"))].InnerText;
							document.ReceiverName = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("NameReceptor"))].InnerText;
							document.EmissionDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateEmision"))].InnerText;
							document.CertificationDate = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("DateCertificacion"))].InnerText;
							document.PAC = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("PAC"))].InnerText;
							document.Total = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Total"))].InnerText;
							document.Effect = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Effecto"))].InnerText;
							document.State = node.ChildNodes[Convert.ToInt32(configuration.getSingleValueFromConfig("Estado"))].InnerText;
							document.UrlCancel = lUrlCancel;
							document.CancelationDate = node.ChildNodes[14].InnerText;
							document.EstadoCancelacion = node.ChildNodes[13].InnerText;
							document.UrlAcuseCancel = lUrlAcuseCancel;
							documentos.Add(document);

						}
					}
			}
			catch (Exception)
			{

			}

			return documentos;
		}
		/// <summary>
		/// Re login al sat si se invalidó la sesión
		/// </summary>
		/// <returns></returns>
		public bool reLogin(LoginData aDatosLoginSAT)
		{
			// Logs in again in a new browser with either the certificate-and-key form or the
			// RFC-and-password form, chosen by the runtime type of the login data. It returns true
			// when the browser leaves a page whose path contains LOGIN before the pass limit.
			WebBrowser webBrowserContent = new WebBrowser();
			string lUrlLogin = aDatosLoginSAT.GetType() == typeof(FIELLoginData) ? configuration.getSingleValueFromConfig("urlLoginFiel") : configuration.getSingleValueFromConfig("urlLogin");
			bool continueLogin;
            int seconds = 0;
            do
            {
				webBrowserContent.Navigate(lUrlLogin);
				while (webBrowserContent.ReadyState != WebBrowserReadyState.Complete)
				{
					Thread.Sleep(500);	//Just To Give The Browser Few Seconds Time to Load the WebPage.
					Application.DoEvents();
				}


				if (aDatosLoginSAT.GetType() == typeof(FIELLoginData))
				{
					HtmlElement certificateSat = webBrowserContent.Document.GetElementById("certificate");
					HtmlElement privateKeySat = webBrowserContent.Document.GetElementById("privateKey");
					HtmlElement paswwordSAT = webBrowserContent.Document.GetElementById("privateKeyPassword");

					HtmlElement submitButton = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonSubmit"));

					// The fields are filled and submitted only when every one of them was found;
					// otherwise the pass just reloads the page.
					if (certificateSat != null && privateKeySat != null && paswwordSAT != null && submitButton != null)
					{
						certificateSat.InnerText = ((FIELLoginData)aDatosLoginSAT).Cer;
						privateKeySat.InnerText = ((FIELLoginData)aDatosLoginSAT).Key;
						paswwordSAT.InnerText = aDatosLoginSAT.Password;
						submitButton.InvokeMember("click");
					}
				}
				else
				{
					HtmlElement rfcLogin = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("rfcLogin"));
					HtmlElement rfcPasswordLogin = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("rfcPassword"));

					HtmlElement submitButton = webBrowserContent.Document.GetElementById(configuration.getSingleValueFromConfig("botonSubmit"));

					if (rfcLogin != null && rfcPasswordLogin != null && submitButton != null)
					{
						rfcLogin.InnerText = ((PasswordLoginData)aDatosLoginSAT).RFC;
						rfcPasswordLogin.InnerText = aDatosLoginSAT.Password;
						submitButton.InvokeMember("click");
					}
				}
				while (webBrowserContent.ReadyState != WebBrowserReadyState.Complete)
				{
					Thread.Sleep(500);	//Just To Give The Browser Few Seconds Time to Load the WebPage.
					Application.DoEvents();
				}
				// Counts submit passes, not seconds. With timeoutSeconds 30, a browser still on
				// the login page after 30 passes stops the loop, and the method returns false.
				seconds++;
				continueLogin = webBrowserContent.Url.AbsolutePath.ToUpper().Contains("LOGIN") && (seconds < timeoutSeconds);
			} while (continueLogin);
			webBrowserContent.Dispose();
			
			return (seconds < timeoutSeconds);
		}

		/// <summary>
		/// descarga de comprobantes
		/// </summary>
		/// <param name="urls">Url de los comprobantes a descargar </param>
		/// <param name="path">Ruta donde se guardan los comprobantes para poder realizar la importación</param>
		public async void DownloadComprobantes(List<Document> urls, string path, LoginData aDatosLoginSAT)
        {
            // Downloads the given documents in two phases: valid ones first, by their XML link,
            // then cancelled ones, by their XML link when present and their receipt PDFs. Each
            // phase runs batches of at most 500 and waits for every started request before the
            // next batch. It returns at once to the caller as an async void, and results arrive
            // through the events and the Retrieved and Error fields of the list.
            downloadItems = urls.Count;
            downloadedItems = 0;
            urlsUpload = urls;
			topDownloadItems = false;
			List<Document> errors = new List<Document>();

			Uri lUri = new Uri(configuration.getSingleValueFromConfig("urlConsulta"));
			// Keeps only the scheme and host of the query page address, followed by a slash, so
			// the relative links read from the rows can be appended.
			string pathDownload = lUri.AbsoluteUri.Replace(lUri.AbsolutePath, "/");

			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}


			// lDescargasEnProceso works as a set of UUIDs whose request was started and has not
			// finished. The callback removes a UUID when its response arrives, so a failed one can
			// be started again in a later batch. lDescargasConError collects UUIDs from failed
			// responses in the current batch.
			Dictionary<string, string> lDescargasEnProceso = new Dictionary<string, string>();
			List<string> lDescargasConError = new List<string>();
			do
			{
				// After a batch with failed responses, the login is redone first, and the phase
				// ends if it does not succeed.
				if (lDescargasConError.Count > 0)
				{
					if (!reLogin(aDatosLoginSAT))
						break;
					lDescargasConError.Clear();
				}

				if (topDownloadItems)
					break;
				// A batch holds up to 500 valid documents that are not retrieved yet and have not
				// used up their attempts.
				List<Document> documentos = (from x in urlsUpload where x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && ( x.State == "Vigente") select x).Take(500).ToList();

				if (documentos == null || documentos.Count == 0)
					break;

				// The cookie header is taken again for every batch, so a batch after a new login
				// sends the new session.
				string lCookie = getCookieDePagina(configuration.getSingleValueFromConfig("urlConsulta"));

				documentos.ForEach(item =>
				{
					// Attempts are counted even when no request is started. A valid document with
					// no XML link is recorded as an error once and then stays in the in-process
					// set; with the default limit of 3, it keeps the loop going for three passes
					// and is then no longer picked.
					item.NumberOfAttemptsToDownload++;
					if (!lDescargasEnProceso.ContainsKey(item.UUID))
					{
						lDescargasEnProceso.Add(item.UUID, item.UUID);
						if (item.URL != "")
						{
							using (WebClient wc = new WebClient())
							{
								wc.Encoding = Encoding.UTF8;
								wc.Headers.Add(HttpRequestHeader.Cookie, lCookie);
								wc.DownloadStringCompleted +=
								   (sender, e) => wc_DownloadStringCompleted(sender, e, path, item.UUID, lDescargasEnProceso, lDescargasConError);
								wc.DownloadStringAsync(new Uri(pathDownload + item.URL));
							}
						}
						else
                        {
							item.Error = "Documento no disponible para la descarga";
							errors.Add(item);
                        }

					}
				});


				if (topDownloadItems)
					break;

				// Entries that never started a request stay in the in-process set, so the error
				// count is subtracted. The loop then polls every three seconds until only those
				// remain.
				while (lDescargasEnProceso.Count - errors.Count > 0)
				{
					await Task.Delay(3000);
				}

			} while (urlsUpload.Where(x => x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && (x.State == "Vigente") && !topDownloadItems).ToList().Count > 0);

			do
			{
				if (topDownloadItems)
					break;
				if (lDescargasConError.Count > 0)
				{
					if (!reLogin(aDatosLoginSAT))
						break;
					lDescargasConError.Clear();
				}

				// Second phase: cancelled documents, batched and retried the same way as the valid
				// ones.
				List<Document> documentosCancelados = (from x in urlsUpload where x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && (x.State == "Cancelado") select x).Take(500).ToList();

				if (documentosCancelados == null || documentosCancelados.Count == 0)
					break;

				string lCookie = getCookieDePagina(configuration.getSingleValueFromConfig("urlConsulta"));

				documentosCancelados.ForEach(item =>
				{
					item.NumberOfAttemptsToDownload++;
					if (!lDescargasEnProceso.ContainsKey(item.UUID))
					{
						lDescargasEnProceso.Add(item.UUID, item.UUID);
						if (item.UrlAcuseCancel != "" || item.UrlCancel != "")
						{
							using (WebClient wc = new WebClient())
							{
								wc.Encoding = Encoding.UTF8;
								wc.Headers.Add(HttpRequestHeader.Cookie, lCookie);
								if (item.URL != "")
								{
									wc.DownloadStringCompleted +=
                                   (sender, e) => wc_DownloadStringCompleted(sender, e, path, item.UUID, lDescargasEnProceso, lDescargasConError);
									wc.DownloadStringAsync(new Uri(pathDownload + item.URL));
								}

								if (!string.IsNullOrEmpty(item.UrlCancel))
								{
									try
									{
										// The synchronous PDF download is not started while the
										// same WebClient still has the XML request running, so the
										// loop waits until it is idle.
										while (wc.IsBusy) { }
										wc.DownloadFile(new Uri(pathDownload + item.UrlCancel), path + "acusesolcan_" + item.UUID + ".pdf");
									}
									catch (Exception exc)
									{
										System.Windows.Forms.MessageBox.Show(exc.Message);
									}
								}
								if (!string.IsNullOrEmpty(item.UrlAcuseCancel))
								{
									try
									{
										while (wc.IsBusy) { }
										wc.DownloadFile(new Uri(pathDownload + item.UrlAcuseCancel), path + "acusecan_" + item.UUID + ".pdf");
									}
									catch (Exception exc)
									{
										System.Windows.Forms.MessageBox.Show(exc.Message);
									}
								}
								// A cancelled document with a receipt but no XML is counted as
								// handled so the completion count can still be reached, and it is
								// recorded with an explanatory error that the wait below offsets.
								if (item.URL == "")
                                {
									downloadedItems++;
									item.Error = "Comprobante Recibido - Cancelado. Documento no disponible para la descarga";
									errors.Add(item);
									if (downloadedItems >= downloadItems)
									{
										RaiseDownloadCompleteEvent();
									}
								}
							}

						}
						else
						{
							item.Error = "Documento no disponible para la descarga";
							errors.Add(item);
						}

					}
				});

				while (lDescargasEnProceso.Count - errors.Count > 0)
				{
					await Task.Delay(3000);
				}

			} while (urlsUpload.Where(x => x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && (x.State == "Cancelado") && !topDownloadItems).ToList().Count > 0);

			// The callback raises completion when the count reaches the total, so it is raised
			// here only when that count was not reached, for example when some downloads failed or
			// a phase stopped early.
			if (downloadedItems < downloadItems)
			{
				RaiseDownloadCompleteEvent();
			}
		}

		/// <summary>
		/// descarga de comprobantes
		/// </summary>
		/// <param name="urls">Url de los comprobantes a descargar </param>
		/// <param name="path">Ruta donde se guardan los comprobantes para poder realizar la importación</param>
		public async void Download(List<Document> urls, string path, LoginData aDatosLoginSAT)
		{
			// Like DownloadComprobantes, but documents are split by whether they carry a
			// cancellation link instead of by state, both groups are started in the same batch,
			// and the loop does not stop on the daily-limit flag.
			downloadItems = urls.Count;
			downloadedItems = 0;
			urlsUpload = urls;

			List<Document> errors = new List<Document>();

			Uri lUri = new Uri(configuration.getSingleValueFromConfig("urlConsulta"));
			string pathDownload = lUri.AbsoluteUri.Replace(lUri.AbsolutePath, "/");

			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}


			Dictionary<string, string> lDescargasEnProceso = new Dictionary<string, string>();
			List<string> lDescargasConError = new List<string>();
			do
			{
				if (lDescargasConError.Count > 0)
				{
					if (!reLogin(aDatosLoginSAT))
						break;
					lDescargasConError.Clear();
				}
				// Rows without any cancellation link go to the plain XML batch, rows with either
				// link to the cancelled batch.
				List<Document> documentos = (from x in urlsUpload where x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && string.IsNullOrEmpty(x.UrlAcuseCancel) && string.IsNullOrEmpty(x.UrlCancel) select x).Take(500).ToList();

				List<Document> documentosCancelados = (from x in urlsUpload where x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload && (!string.IsNullOrEmpty(x.UrlAcuseCancel) || !string.IsNullOrEmpty(x.UrlCancel)) select x).Take(500).ToList();

				if ((documentos == null || documentos.Count == 0) && (documentosCancelados == null || documentosCancelados.Count == 0))
					break;

				string lCookie = getCookieDePagina(configuration.getSingleValueFromConfig("urlConsulta"));

				// Documents without either cancellation link only get their XML requested; those
				// without an XML link go straight to the error list.
				documentos.ForEach(item =>
				{
					item.NumberOfAttemptsToDownload++;
					if (!lDescargasEnProceso.ContainsKey(item.UUID))
					{
						lDescargasEnProceso.Add(item.UUID, item.UUID);
						if (item.URL != "")
						{
							WebClient wc = new WebClient();
							wc.Encoding = Encoding.UTF8;
							wc.Headers.Add(HttpRequestHeader.Cookie, lCookie);
							wc.DownloadStringCompleted +=
							   (sender, e) => wc_DownloadStringCompleted(sender, e, path, item.UUID, lDescargasEnProceso, lDescargasConError);
							wc.DownloadStringAsync(new Uri(pathDownload + item.URL));
						}
						else
							errors.Add(item);
					}
				});
				// Documents with a cancellation link get their XML requested when they have one,
				// then each available receipt PDF is downloaded with the same client.
				documentosCancelados.ForEach(itemCanceled =>
				{
					itemCanceled.NumberOfAttemptsToDownload++;
					if (!lDescargasEnProceso.ContainsKey(itemCanceled.UUID))
					{
						lDescargasEnProceso.Add(itemCanceled.UUID, itemCanceled.UUID);
						if (itemCanceled.UrlAcuseCancel != "" || itemCanceled.UrlCancel != "")
						{
							WebClient wc = new WebClient();
							wc.Encoding = Encoding.UTF8;
							wc.Headers.Add(HttpRequestHeader.Cookie, lCookie);
							if (itemCanceled.URL != "")
							{
								wc.DownloadStringCompleted +=
							   (sender, e) => wc_DownloadStringCompleted(sender, e, path, itemCanceled.UUID, lDescargasEnProceso, lDescargasConError);
								wc.DownloadStringAsync(new Uri(pathDownload + itemCanceled.URL));
							}
							if (itemCanceled.UrlCancel != "")
							{
								try
								{
									while (wc.IsBusy) { }
									wc.DownloadFile(new Uri(pathDownload + itemCanceled.UrlCancel), path + "acusesolcan_" + itemCanceled.UUID + ".pdf");
								}
								catch (Exception exc)
								{
									System.Windows.Forms.MessageBox.Show(exc.Message);
								}
							}
							if (itemCanceled.UrlAcuseCancel != "")
							{
								try
								{
									while (wc.IsBusy) { }
									wc.DownloadFile(new Uri(pathDownload + itemCanceled.UrlAcuseCancel), path + "acusecan_" + itemCanceled.UUID + ".pdf");
								}
								catch (Exception exc)
								{
									System.Windows.Forms.MessageBox.Show(exc.Message);
								}
							}

							if (itemCanceled.URL == "")
                            {
								errors.Add(itemCanceled);
								downloadedItems++;
								if (downloadedItems >= downloadItems)
								{
									RaiseDownloadCompleteEvent();
								}
							}
						}
						else
							errors.Add(itemCanceled);
					}
				});

				// Same wait as in DownloadComprobantes: entries that never started a request are
				// offset by the error count.
				while (lDescargasEnProceso.Count - errors.Count > 0)
				{
					await Task.Delay(3000);
				}

			} while (urlsUpload.Where(x => x.Retrieved == false && x.NumberOfAttemptsToDownload < NumberOfAttemptsToDownload).ToList().Count > 0);

			if (downloadedItems < downloadItems)
			{
				RaiseDownloadCompleteEvent();
			}
		}

		/// <summary>
		/// Aumento de de barra de proceso total 
		/// </summary>
		/// <param name="sender">Quien envía el evento</param>
		/// <param name="e">Argumentos de la descarga</param>
		private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// Counts a finished file download toward the same total as the XML callback and raises
			// completion once the total is reached.
			downloadedItems++;
			if (downloadedItems >= downloadItems)
			{
				RaiseDownloadCompleteEvent();
			}
		}

		/// <summary>
		/// Obtiene el contenido de cookies de pagina que se mande
		/// </summary>
		/// <param name="aUrl">Pagina a consultar</param>
		/// <returns>Cookies recuperadas</returns>
		private string getCookieDePagina(string aUrl)
		{
			// Loads the page in a new browser, waiting a second at a time while pumping Windows
			// messages, and returns the cookie header for the address the browser ended on.
			WebBrowser webBrowserContent = new WebBrowser();
			CookieContainer cookieContainer = new CookieContainer();
			string lCookie = "";
			webBrowserContent.Navigate(aUrl);
			while (webBrowserContent.ReadyState != WebBrowserReadyState.Complete)
			{
				Thread.Sleep(1000);	//Just To Give The Browser Few Seconds Time to Load the WebPage.
				Application.DoEvents();
			}
			cookieContainer = getCookies(webBrowserContent);
			lCookie = cookieContainer.GetCookieHeader(webBrowserContent.Url);
			webBrowserContent.Dispose();
			return lCookie;
		}
		/// <summary>
		/// Completa la descarga de documento segun el header de webclient
		/// </summary>
		/// <param name="sender">Quien envia la petición del comprobante</param>
		/// <param name="e">respuesta de la webclient </param>
		/// <param name="path">ruta donde se almacena el documento</param>
		/// <param name="uuid">uuid del comprobante</param>
		/// <param name="aDescargasEnProceso">Descargas en proceso</param>
		/// <param name="aDescargasConError">Descargas con error</param>
		private void wc_DownloadStringCompleted(Object sender, DownloadStringCompletedEventArgs e, String path, String uuid, Dictionary<string, string> aDescargasEnProceso, List<string> aDescargasConError)
		{
			// A failed or cancelled request has no result to read.
			string result = e.Error == null && !e.Cancelled ? e.Result : null;

			((WebClient)sender).Dispose();
			// Looks the document up by UUID in the current list; when UUIDs repeat, the first
			// match is the one updated.
			Document lDocumento = urlsUpload.FirstOrDefault(x => x.UUID == uuid);
			// A failed request, or a response that is the portal's HTML error or expired-session
			// page, is recorded as an error so the next batch logs in again first.
			if (result == null || this.validateDocument(result))
			{
				urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = false;
				lDocumento.Error = "La sesión ha expirado o se experimenta lentitud en la descarga";
				aDescargasEnProceso.Remove(uuid);
				aDescargasConError.Add(uuid);
			}
			else
			{
				try
				{
                    try
                    {
						Comprobante lComprobante = Serializer.DeserializeObject<Comprobante>(result);
					}
					catch (Exception ex)
                    {
						// Any response that does not deserialize as a Comprobante is treated as
						// the daily-limit case. It sets topDownloadItems and marks the document as
						// failed, so DownloadComprobantes logs in again and then stops picking new
						// batches.
						topDownloadItems = true;
						urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = false;
						lDocumento.Error = "Se llegó al tope de 2,000 comprobantes descargados por día de hoy";
						lDocumento.topDownload = true;
						aDescargasEnProceso.Remove(uuid);
						aDescargasConError.Add(uuid);
						return;		
					}

					// The text is passed through FixXMLDocument.fixCFDEnums before saving, so the
					// file holds the adjusted XML, not the raw response.
					result = FixXMLDocument.fixCFDEnums(result);

					// Files are named after the UUID inside path, so downloading the same UUID
					// again overwrites the earlier file.
					string lPathFile = path + "\\" + uuid + ".xml";

					FileStream lFs = new FileStream(lPathFile, FileMode.Create);
					StreamWriter writer = new StreamWriter(lFs, Encoding.UTF8);
					writer.WriteLine(result);					

					RaiseItemDownloadedEvent();
					writer.Flush();
					writer.Dispose();
					lFs.Dispose();
					// On success the document's URL is replaced by the local file path, so the
					// portal link is no longer kept on that object.
					urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = true;
					urlsUpload.FirstOrDefault(x => x.UUID == uuid).URL = lPathFile;
					aDescargasEnProceso.Remove(uuid);
				}
				catch (Exception ex)
				{
					urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = false;
					var lMessageError = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
					lDocumento.Error = "Error al tratar de descargar el CFDI con UUID " + lDocumento.UUID + ". Detalle: " + lMessageError;
					aDescargasEnProceso.Remove(uuid);
					aDescargasConError.Add(uuid);
					return;
				}

				// Only successful saves and cancelled documents without an XML link count toward
				// downloadItems. Failed responses do not count, which leaves the final completion
				// event to the download methods.
				downloadedItems++;
				downloadedItemsValidos++;
				if (downloadedItems >= downloadItems)
				{
					RaiseDownloadCompleteEvent();
				}
			}
		}

		/// <summary>
		/// Valida que el contenido no sea la página de error del sat
		/// </summary>
		/// <param name="content">Texto de la descarga</param>
		/// <returns>bool</returns>
		public bool validateDocument(string content)
		{
			// Returns true when the text is one of the portal's HTML pages instead of an XML: a
			// page with the expires-0 meta tag (matched case-sensitively), one with the no-cache
			// meta tag (matched on the upper-cased text), or the global message reporting that the
			// session has ended.
			if (content.Contains("<META HTTP-EQUIV=\"expires\" CONTENT=\"0\">") || content.ToUpper().Contains("<META HTTP-EQUIV=\"CACHE-CONTROL\" CONTENT=\"NO-CACHE\"") )
				return true;
			else if (content.Contains("id=\"globalMessage\"") && content.Contains("terminado la sesión"))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Escribe el log de descargas
		/// </summary>
		/// <param name="path">Ruta donde se guardará el log</param>
		public void writeDownloadLog(string path)
		{
			// Serializes the current list, with its Retrieved, Error and URL values, and appends
			// it to logs.xml inside path. Each call adds another complete XML document to the same
			// file.
			XmlSerializer serializer = new XmlSerializer(typeof(List<Document>));
			StringWriter stringWriter = new StringWriter();
			XmlWriter xmlWriter = XmlWriter.Create(stringWriter);
			serializer.Serialize(xmlWriter, urlsUpload);
			string xml = stringWriter.ToString();
			StreamWriter logXml = new StreamWriter(path + @"\logs.xml", true);
			logXml.Write(xml);
			logXml.Close();
			xmlWriter.Close();
		}

		/// <summary>
		/// Carga los documentos no importados por 
		/// </summary>
		/// <param name="urls">Lista de los documentos que no se han importado</param>
		/// <param name="uuidCompany">Uuid de la empresa a la que se van a subir los archivos</param>
		public async void Upload(List<Document> urls, String uuidCompany)
        {
			
			// Fetches every document's XML into memory in one go, without batches, using the
			// cookies of the open query page. When every response has arrived, the retrieved
			// documents are imported. It returns without doing anything more if the query page is
			// not ready in time.
			downloadItems = urls.Count;
			downloadedItems = 0;
			urlsUpload = urls;

			WebBrowser webBrowserContent = new WebBrowser();
			webBrowserContent.Navigate(configuration.getSingleValueFromConfig("urlConsulta"));
			int seconds = 0;
			while (!satLogin.validateBrowser(configuration.getSingleValueFromConfig("botonFechas"), webBrowserContent))
			{
				await Task.Delay(1000);
				if (seconds > timeoutSeconds)
				{
					RaiseSessionCaducedEvent();
					return;
				}
				seconds++;
			}

			CookieContainer container = getCookies(webBrowserContent);

			// Scheme and host of the loaded page, followed by a slash, used as the base for each
			// row's relative link.
			string pathDownload = webBrowserContent.Url.AbsoluteUri.Replace(webBrowserContent.Url.AbsolutePath, "/");
			urlsUpload.ForEach(item =>
			{
				WebClient wc = new WebClient();
				wc.Encoding = Encoding.UTF8;
				wc.Headers.Add(HttpRequestHeader.Cookie, container.GetCookieHeader(webBrowserContent.Url));
				wc.DownloadStringCompleted +=
					  (sender, e) => wc_UploadStringCompleted(sender, e, uuidCompany, item.UUID);
				wc.DownloadStringAsync(new Uri(pathDownload + item.URL));
			});
		}

		private void wc_UploadStringCompleted(Object sender, DownloadStringCompletedEventArgs e, String uuidCompany, String uuid)
		{
			// A portal error page leaves the document not retrieved; any other response is stored
			// in its XML field and marks it retrieved.
			if (validateDocument(e.Result))
			{
				urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = false;
			}
			else
			{
				urlsUpload.FirstOrDefault(x => x.UUID == uuid).XML = e.Result;
				urlsUpload.FirstOrDefault(x => x.UUID == uuid).Retrieved = true;
			}

			RaiseItemDownloadedEvent();
			downloadedItems++;

			// Every response counts, good or not, so the import starts once the last request has
			// answered.
			if (downloadedItems >= downloadItems)
			{
				uploadAdd(uuidCompany);

			}
		}

		/// <summary>
		/// Descarga los archivos al cfdi admin 
		/// </summary>
		/// <param name="uuidCompany">Id de la compañía a la que se asignarán los descargados</param>
		private void uploadAdd(string uuidCompany)
        {
			try
			{
				List<string> unloadedDocuments = new List<string>();
                // Only documents marked retrieved are imported. Those the manager returns with
                // Uploaded false are listed as UUID, issuer, date and total strings in
                // OnImportComplete, and an exception here is raised through OnImportError instead.
                List<Document> documentsUpload = addManager.ImportByOne((from document in urlsUpload
                                      where document.Retrieved == true
                                      select document).ToList(), uuidCompany);

				(from documentToImportError in documentsUpload
				 where documentToImportError.Uploaded == false
				 select documentToImportError).ToList().ForEach(documentError =>
				 {
					 unloadedDocuments.Add("UUID:" + documentError.UUID + " Emisor: " + documentError.IssuerRFC + " Fecha: " + documentError.EmissionDate + " Monto: " + documentError.Total);
				 }
				);
				RaiseImportCompleteEvent(unloadedDocuments);
			}
			catch (Exception ex)
			{
				RaiseImportErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Clase para runear el error de importación.
		/// </summary>
		public class ImportErrorArgs : EventArgs
		{
			public string Message
			{
				get; set;
			}

			public ImportErrorArgs(string message)
			{
				this.Message = message;
			}
		}

		/// <summary>
		/// Clase para lanzar el error de descarga.
		/// </summary>
		public class DownloadErrorEventArgs : EventArgs
		{
			public string Message
			{
				get; set;
			}

			public DownloadErrorEventArgs(string message)
			{
				this.Message = message;
			}
		}

		/// <summary>
		/// Argumentos con el UUID de un comprobante descargado.
		/// </summary>
		public class DownloadItemArgs : EventArgs
		{
			public string UUID;

			public DownloadItemArgs(string uuid)
			{
				this.UUID = uuid;
			}
		}

		/// <summary>
		/// Clase para ejecutar el evento de Importación completa.
		/// </summary>
		public class ImportCompleteEventArgs: EventArgs
		{
			public List<string> UnloadedDocuments;
			public ImportCompleteEventArgs(List<string> unloadedDocuments)
			{
				this.UnloadedDocuments = unloadedDocuments;
			}
		}

		public class CreateAdvanceArgs : EventArgs
		{
			/// <summary>
			/// initial carries the percentage of the searched span covered so far, and total is 100
			/// from every caller in this class.
			/// </summary>
			public int initial;
			public int total;
			public CreateAdvanceArgs(int initial, int total)
			{
				this.initial = initial;
				this.total = total;
			}
		}

		/// <summary>
		/// Carries a single progress value for OnAdvance.
		/// </summary>
		public class AdvanceArgs : EventArgs
		{
			public int advance;
			public AdvanceArgs(int advance)
			{
				this.advance = advance;
			}
		}
	}
}
