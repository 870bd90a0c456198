/*
 * Signs into the SAT web portal by driving WinForms WebBrowser controls, either by filling the RFC
 * and password fields itself or by showing the certificate page in a modal form for the user to
 * complete. Both paths poll a browser once a second until a configured marker string appears in
 * its HTML. They give up after the configured number of seconds, setting timeOut and raising
 * OnErrorLogin. After submission, validateSession treats a changed URL path as success, loads the
 * query page in a third browser, copies that host's cookies into the static container and raises
 * OnLogin.
 */
using System;
using System.Linq;
using HtmlAgilityPack;
using SATScrapper.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using System.Security.Authentication;

namespace SATScrapper.Web
{
    public class SATLogin
    {
        public class LogErrorEventArgs : EventArgs
        {
            public string Message;
            public LogErrorEventArgs(string message)
            {
                Message = message;
            }
        }

        public LoginData DatosLoginSAT { get; set; }

        public delegate void LoginHandler(object sender, EventArgs args);

        public event LoginHandler OnLogin;

        public delegate void ErrorLoginHandler(object sender, LogErrorEventArgs args);

        public event ErrorLoginHandler OnErrorLogin;

        private static int TimeElapsed = 0;

        /// <summary>
        /// Static, so it is shared by every instance; each successful startSession adds that host's
        /// cookies to it.
        /// </summary>
        public static CookieContainer container = new CookieContainer();
        /// <summary>
        /// Static and shared; each constructor call replaces its configuration list, so the most
        /// recently built instance's settings apply to all instances.
        /// </summary>
        public static CatalogsAndConfig configuration = new CatalogsAndConfig();

        /// <summary>
        /// Three separate browsers are used: this one for the certificate page, the next for the
        /// password form, and the last for the query page loaded after login.
        /// </summary>
        WebBrowser webBrowserLoginFiel = new WebBrowser();

        WebBrowser webBrowserLogin = new WebBrowser();

        WebBrowser webBrowserStart = new WebBrowser();

        /// <summary>
        /// Static; WithFiel disposes it and sets it to null when it finishes, and builds a new one
        /// on its next call.
        /// </summary>
        private static Form formLoginFIEL = new Form();

        /// <summary>
        /// Holds the URL captured when the submit button is clicked; WithFiel compares it with the
        /// browser's URL after the dialog closes.
        /// </summary>
        private string actualURL = string.Empty;

        /// <summary>
        /// Becomes true when the submit button is clicked, and false when the certificate button or
        /// the password field is clicked; validateDocument hides the form only while it is true.
        /// </summary>
        bool summit = false;

        /// <summary>
        /// Set only in validateSession; once true, later completed documents neither start another
        /// session nor report bad credentials.
        /// </summary>
        bool validated = false;

        bool timeOut = false;

        private int intento = 0;

        private int intentos = 3;

        /// <summary>
        /// Default used until the constructor replaces it with the "conexionSAT" setting; a
        /// non-numeric value there makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private int timeoutSeconds = 30;

        public SATLogin( List<Configuration> config )
        {
            configuration.configuration = config;

            timeoutSeconds = Convert.ToInt32( configuration.getSingleValueFromConfig( "conexionSAT" ) );
        }

        public bool isValidated()
        {
            return validated;
        }

        public bool isTimeOut()
        {
            return timeOut;
        }

        private void RaiseSucessfullLogin()
        {
            if( OnLogin != null )
            {
                // Subscribers receive null as the event arguments, not EventArgs.Empty.
                this.OnLogin( this, null );
            }
        }

        private void RaiseErrorLogin( string message )
        {
            if( OnErrorLogin != null )
            {
                this.OnErrorLogin( this, new LogErrorEventArgs( message ) );
            }
        }

        /// <summary>
        /// A timeout or any other failure inside the try is reported through OnErrorLogin.
        /// </summary>
        public async void WithPassword( PasswordLoginData passwordData )
        {
            this.DatosLoginSAT = passwordData;

            this.intento = 0;

            // A fresh control is created for each attempt, so DocumentCompleted handlers attached
            // during an earlier attempt go away with the old one.
            webBrowserLogin.Dispose();
            webBrowserLogin = new WebBrowser();
            webBrowserLogin.Navigate( configuration.getSingleValueFromConfig( "urlLogin" ) );

            int seconds = 0;
            try
            {
                // The loop waits until the page's HTML contains the configured password-field id.
                // seconds is checked after each delay, so with timeoutSeconds 30 the check first
                // passes when seconds is 31, after about 32 one-second waits.
                while (!validateBrowser(configuration.getSingleValueFromConfig("rfcPassword"), webBrowserLogin))
                {
                    await Task.Delay(1000);

                    if (seconds > timeoutSeconds)
                    {
                        this.timeOut = true;
                        RaiseErrorLogin("No se ha podido establecer conexión con la página del SAT");
                        return;
                    }
                    seconds = seconds+1;
                }
                webBrowserLogin.Document.GetElementById( configuration.getSingleValueFromConfig( "rfcLogin" ) ).InnerText = passwordData.RFC;

                webBrowserLogin.Document.GetElementById( configuration.getSingleValueFromConfig( "rfcPassword" ) ).InnerText = passwordData.Password;

                webBrowserLogin.Document.GetElementById( configuration.getSingleValueFromConfig( "botonSubmit" ) ).InvokeMember( "click" );

                // The handler is attached after the click, so validateSession runs for the page
                // that loads in response to the submission.
                this.webBrowserLogin.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler( this.validateSession );
                
                // Pumps window messages until the response has loaded, which lets
                // DocumentCompleted and validateSession run.
                while (webBrowserLogin.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }

            }
            catch (Exception ex)
            {
                RaiseErrorLogin(ex.Message);
            }
        }

        /// <summary>
        /// Does a plain substring test on the outer HTML of the first HTML element. A missing
        /// document or any exception returns false, so the calling loops simply keep polling.
        /// </summary>
        public Boolean validateBrowser(String validateString, WebBrowser webBrowser)
        {
            try
            {
                if (webBrowser.Document != null)
                {
                    return webBrowser.Document.GetElementsByTagName("HTML")[0].OuterHtml.Contains(validateString);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        public async void WithFiel()
        {
            // Starts with empty certificate data so the submit click handler can cast
            // DatosLoginSAT to FIELLoginData and fill it in.
            DatosLoginSAT = new FIELLoginData("", "", "");
            try
            {
                if( formLoginFIEL == null )
                {
                    formLoginFIEL = new Form();
                }

                String urlToGo;

                try
                {
                    urlToGo = configuration.getSingleValueFromConfig("urlLoginFiel");
                }
                catch
                {
                }

                webBrowserLoginFiel = new WebBrowser();
                // navigate blocks while pumping messages until the page reports Complete; the loop
                // below then waits for the configured submit-button id to appear.
                this.navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaReceptor.aspx", webBrowserLoginFiel);

                int seconds = 0;
                while (!validateBrowser(configuration.getSingleValueFromConfig("botonSubmit"), webBrowserLoginFiel))
                {
                    await Task.Delay(1000);

                    if (seconds > timeoutSeconds)
                    {
                        this.timeOut = true;
                        RaiseErrorLogin("No se ha podido establecer conexión con la página del SAT");
                        return;
                    }
                    seconds++;
                }
                // Hooks the current page's buttons now; browser_DocumentCompleted hooks them again
                // on each later load.
                agregarManejadorABotonEnviar( webBrowserLoginFiel.Document );

                webBrowserLoginFiel.Width = 800;
                webBrowserLoginFiel.Height = 700;
                webBrowserLoginFiel.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler( this.browser_DocumentCompleted ); 
                 
                formLoginFIEL.Text = "Descarga de Comprobantes";
                formLoginFIEL.StartPosition = FormStartPosition.CenterParent;
                formLoginFIEL.Width = 800;
                formLoginFIEL.Height = 700;
                formLoginFIEL.Controls.Add( webBrowserLoginFiel );
                // Blocks until the form closes. validateDocument hides the form after a
                // submission, which ends the modal dialog.
                formLoginFIEL.ShowDialog();

                // Runs at most once, since every branch breaks. An empty actualURL means no submit
                // was recorded and nothing is raised. An unchanged URL counts as a failed login,
                // and a different URL counts as a success.
                while( true )
                {
                    if( !string.IsNullOrWhiteSpace( this.actualURL ) )
                    {
                        if( this.actualURL == this.webBrowserLoginFiel.Url.ToString() )
                        {
                            this.RaiseErrorLogin( "Usuario o contraseña incorrectas" );

                            this.actualURL = "";
                            break;
                        }
                        else
                        {
                            this.actualURL = "";
                            Application.DoEvents();
                            this.RaiseSucessfullLogin();
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

            }
            catch( ScrapperException ex )
            {
                // Only ScrapperException is handled here; the finally block still disposes the
                // form afterwards.
                formLoginFIEL.Show();

                RaiseErrorLogin( ex.Message );
            }
            finally
            {
                // The form is disposed on every exit, and the null check at the top of WithFiel
                // creates a new one on the next call.
                formLoginFIEL.Dispose();

                formLoginFIEL = null;
            }
        }

        private void validateDocument(Object sender, EventArgs args)
        {
            // Runs on Navigated. It hides the form only after a submit click, and only once the
            // browser has moved to a URL different from the one recorded at that click.
            if (!webBrowserLoginFiel.IsDisposed && webBrowserLoginFiel != null && this.actualURL.CompareTo(webBrowserLoginFiel.Url.ToString()) != 0 && this.summit)
            {
                formLoginFIEL.Hide();
            }
        }

        private void validatepageSubmit()
        {
            this.actualURL = this.webBrowserLoginFiel.Url.ToString();

            this.summit = true;
        }

        private void agregarManejadorABotonEnviar( System.Windows.Forms.HtmlDocument aDocumentoHTML )
        {
            // The ids used here are written into the code, unlike the configured ids used
            // elsewhere.
            HtmlElement send = aDocumentoHTML.GetElementById( "buttonFiel" );
            HtmlElement p12 = aDocumentoHTML.GetElementById( "contrasena" );
            HtmlElement submit = aDocumentoHTML.GetElementById( "submit" );

            // This method runs on every DocumentCompleted, so the Navigated handler is taken off
            // before it is added again.
            webBrowserLoginFiel.Navigated -= this.validateDocument;
            // Click handlers on page elements are added again on each call. Because the elements
            // come from the newly loaded document, this does not stack handlers on the same
            // element.
            webBrowserLoginFiel.Navigated += this.validateDocument;

            if( p12 != null )
            {
                p12.Click += ( ( e, s ) =>
                {
                    this.summit = false;
                } );
            }

            if (send != null)
            {
                send.Click += ( ( e, s ) =>
                {
                    this.summit = false;
                } );
            }

            if( submit != null )
            {
                HtmlElement pem = aDocumentoHTML.GetElementById( "txtCertificate" );

                if( pem != null )
                {
                    // When the certificate field exists, this handler copies the certificate, key
                    // and password values into DatosLoginSAT before recording the submit. The
                    // handler added below also records it, so validatepageSubmit runs twice per
                    // click.
                    submit.Click += ( ( e, s ) =>
                    {
                        ( (FIELLoginData)DatosLoginSAT ).Cer = aDocumentoHTML.GetElementById( "txtCertificate" ).GetAttribute( "value" );

                        ( (FIELLoginData)DatosLoginSAT ).Key = aDocumentoHTML.GetElementById( "txtPrivateKey" ).GetAttribute( "value" );

                        DatosLoginSAT.Password = aDocumentoHTML.GetElementById( "privateKeyPassword" ).GetAttribute( "value" );

                        this.validatepageSubmit();
                    } );
                }

                submit.Click += ( ( e, s ) =>
                {
                    this.validatepageSubmit();
                } );
            }
        }

        private async void browser_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e )
        {
            // Re-hooks the newly loaded document first, then runs the same success check used by
            // the password login.
            agregarManejadorABotonEnviar( ( (WebBrowser)sender ).Document );

            this.validateSession( sender, e );
        }

        public void validateSession(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Blocks the UI thread for one second before comparing the completed document's path
            // with the browser's current path.
            System.Threading.Thread.Sleep(1000);
            // Different paths count as a successful login and start the session once. Equal paths,
            // while not yet validated, are reported as incorrect credentials.
            if (e.Url.AbsolutePath != (sender as WebBrowser).Url.AbsolutePath)
            {
                if (!validated)
                {
                    // A password login after a certificate login finds no form: WithFiel ends by
                    // setting it to null.
                    formLoginFIEL?.Hide();
                    validated = true;

                    startSession(sender, e);
                }
                
            }
            else
            {
                if (!validated)
                {
                    RaiseErrorLogin("Usuario o contraseña incorrectas");
                }
            }
        }

        private async void startSession(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowserStart.Navigate(
                configuration.getSingleValueFromConfig("urlConsulta")
            );

            int seconds = 0;
            // Waits for the configured date-button id on the query page, using the same one-second
            // polling and limit as the login loops.
            while (!validateBrowser(configuration.getSingleValueFromConfig("botonFechas"), webBrowserStart))
            {
                await Task.Delay(1000);

                if (seconds > timeoutSeconds)
                {
                    this.timeOut = true;
                    RaiseErrorLogin("No se ha podido establecer conexión con la página del SAT");
                    return;
                }
                seconds++;
            }

            // Not awaited: it fills and submits the date search on its own. Because the marker is
            // already present, its wait ends at once.
            getCookies(webBrowserStart);

            Uri hostUri = new
                Uri(webBrowserStart.Url.AbsoluteUri.Replace(webBrowserStart.Url.AbsolutePath, "/"));

            // The session cookies are read from the browser's store into a local container and
            // added to the shared static one.
            CookieContainer container = CookieValidation.GetUriCookieContainer(hostUri);
            // This local container hides the static field of the same name, so the next line names
            // the static one through the class.
            CookieCollection cookieCollection = container.GetCookies(hostUri);
            SATLogin.container.Add(cookieCollection);

            RaiseSucessfullLogin();
        }


        private async void getCookies(WebBrowser webBrowserStart)
        {
            int seconds = 0;
            while (!validateBrowser(configuration.getSingleValueFromConfig("botonFechas"), webBrowserStart))
            {
                await Task.Delay(1000);

                if (seconds > timeoutSeconds)
                {
                    this.timeOut = true;
                    RaiseErrorLogin("No se ha podido establecer conexión con la página del SAT");
                    return;
                }
                seconds++;
            }

            webBrowserStart.Document.GetElementById(configuration.getSingleValueFromConfig("botonFechas")).InvokeMember("CLICK");

            // Sets the configured month field to the fixed value shown before the search button is
            // clicked.
            webBrowserStart.Document.GetElementById(configuration.getSingleValueFromConfig("botonMes")).SetAttribute("value", "02");

            webBrowserStart.Document.GetElementById(configuration.getSingleValueFromConfig("botonBuscar")).InvokeMember("click");
        }


        /// <summary>
        /// Dispose releases the three browsers; the password and session browsers first have
        /// their authentication cache cleared, when they hold a document.
        /// </summary>
        public void Dispose()
        {            
            this.webBrowserLoginFiel.Dispose();

            if (webBrowserLogin.Document != null)
            {
                // ExecCommand needs a loaded document, so the cache is cleared only when one
                // exists.
                webBrowserLogin.Document.ExecCommand("ClearAuthenticationCache", false, null);
            }

            if (webBrowserStart.Document != null)
            {
                webBrowserStart.Document.ExecCommand("ClearAuthenticationCache", false, null);
            }

            webBrowserLogin.Dispose();
            webBrowserStart.Dispose();
        }

        public void navigate(string url, WebBrowser webBrowser)
        {
            webBrowser.Navigate(url);

            // Returns only when ReadyState reaches Complete; this loop has no time limit, and the
            // caller stays blocked while it pumps messages.
            while (webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
        }
        
    }
}
