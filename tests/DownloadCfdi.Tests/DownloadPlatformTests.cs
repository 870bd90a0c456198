/*
 * Drives the download jobs end to end: requests are sent to a PlatformServer, tracked as rows in
 * Manager.Instance, shown in the detail form, and downloaded into each row's folder. The
 * constructor makes sure a FIEL for the test RFC is registered, and it starts the platform and
 * cloud servers from the program's settings. xUnit builds a new instance for each test and
 * disposes it afterwards, so every test gets fresh servers. Tests that go through the forms let
 * FielTests.WhenShown drive the window and AddManagerTests.PickFiles collect the message texts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.SATWebServices.Comm;
using DownloadCfdi.SATWebServices.Events;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.UserInterface;
using DownloadCfdi.UserInterface.SATWebServices;
using DownloadCfdi.Utils;
using DownloadCfdi.WF.Entities;
using IxreNex.SATWS.CfdiDownload;
using StandInServers;
using Xunit;

namespace DownloadCfdi.Tests
{
    /// <summary>
    /// The download jobs against the stand-in platform, crypto gateway and cloud services,
    /// started on the ports that the program's settings name.
    /// </summary>
    public class DownloadPlatformTests : IDisposable
    {
        const string Rfc = "AAA010101AAA";
        /// <summary>
        /// CFDI written here are the ones the platform hands out for a finished request.
        /// </summary>
        readonly string _cfdiFolder = TestSettings.NewFolder();
        readonly PlatformServer _platform;
        readonly CloudServer _cloud;
        readonly FielRow _fiel;

        public DownloadPlatformTests()
        {
            // The FIEL from an earlier run is reused; a new one is created and registered only
            // when none exists for the RFC.
            _fiel = Manager.Instance.GetDataFiel(Rfc);
            if (_fiel == null)
            {
                _fiel = FielTests.FielFiles(Rfc, "clave123");
                Manager.Instance.AddNewFiel(_fiel);
            }
            // The RFC is set on the shared Manager, so every test in this class downloads for this
            // RFC.
            Manager.Instance.RfcForDownloads = Rfc;
            // The platform gets the CFDI and certificate URLs, the token from the settings, and
            // the folder it serves CFDI from.
            _platform = new PlatformServer(Setting("urlplatformservicescfdi"), Setting("urlplatformservicescertificate"), Setting("PlatformToken"), _cfdiFolder);
            // The auth URL gets a trailing '/' here; the user and password are the ones the cloud
            // test logs in with.
            _cloud = new CloudServer(Setting("urlAuthenticationService") + "/", "usuario@demo.mx", "demo");
        }

        public void Dispose()
        {
            _platform.Dispose();
            _cloud.Dispose();
        }

        static string Setting(string key) => ConfigurationManager.AppSettings[key];

        /// <summary>
        /// Type 1 is used for issued requests and type 2 for received ones; the password and RFC
        /// can be overridden to test refusals.
        /// </summary>
        RequestServiceParameters Request(int type, string rfc = Rfc, string password = "clave123") => new RequestServiceParameters
        {
            StartDate = new DateTime(2024, 2, 1), EndDate = new DateTime(2024, 3, 31), TypeRequest = type,
            PathCert = _fiel.CertificateB64, PathKey = _fiel.KeyB64, Password = password, Rfc = rfc
        };

        /// <summary>
        /// Single throws when no row or more than one row has the guid, so each lookup also checks
        /// that the guid is unique.
        /// </summary>
        RequestRow Row(string guid) => Manager.Instance.GetAllRequestData().Single(r => r.DownloadGUID == guid);

        [Fact]
        public void ANewRequestIsShownThenDownloadedIntoItsFolderOnceFinished()
        {
            var uuids = new[] { Guid.NewGuid().ToString().ToUpper(), Guid.NewGuid().ToString().ToUpper() };
            AddManagerTests.Cfdi(_cfdiFolder, "a.xml", "http://www.sat.gob.mx/cfd/4", "4.0", uuids[0]);
            AddManagerTests.Cfdi(_cfdiFolder, "b.xml", "http://www.sat.gob.mx/cfd/3", "3.3", uuids[1]);
            var destination = TestSettings.NewFolder();
            // An empty company guid starts the main form without any store lookup of an RFC.
            var main = new frmMain(string.Empty);

            frmIssuedWS window = null;
            FielTests.WhenShown<frmIssuedWS>(form =>
            {
                window = form;
                form.txtRfc.SelectedItem = Rfc;
                form.txtDirectory.Text = destination;
                // The first Accept has no password and the second has reversed dates; each one
                // shows one message and only the third goes through.
                form.btnAceptar.PerformClick();
                form.txtPassword.Text = "clave123";
                form.dtpFechaInicial.Value = new DateTime(2024, 3, 31);
                form.dtpFechaFinal.Value = new DateTime(2024, 2, 1);
                form.btnAceptar.PerformClick();
                form.dtpFechaInicial.Value = new DateTime(2024, 2, 1);
                form.dtpFechaFinal.Value = new DateTime(2024, 3, 31);
                form.btnAceptar.PerformClick();
            });
            var messages = new List<string>();
            ExecuteProcessResult requested;
            using (AddManagerTests.PickFiles(messages))
            {
                // The form is modal, so ExecuteProcess returns only after the WhenShown handler
                // has finished.
                requested = main.ExecuteProcess("IType", "Emitido");
                // The process's error handlers went with it: a later error shows no message of its own.
                Manager.Instance.OnServicesError(this, new ManagerErrorEventArgs { Error = "Sin servicio" });
            }
            // The newest row, the one with the highest Id, is the request just made.
            var row = Manager.Instance.GetAllRequestData().OrderBy(r => r.Id).Last();
            Assert.Equal(new[] { "Indique la contraseña de la FIEL.", "La fecha inicial debe ser anterior a la final." }, messages);
            // Its message boxes went with the window: Mono's finalizer would otherwise lay the window out
            // at exit, after its fonts are gone, and end the program with a crash.
            Assert.Empty(window.OwnedForms);
            // typeDocuments is 1 after a request and 5 after a download.
            Assert.Equal(1, requested.typeDocuments);
            Assert.Equal(("Pendiente", "Emitido", destination), (row.Estado, row.TipoDocumento, row.Directorio));
            // The row's download guid is the platform's operation id, which is a GUID.
            Assert.True(Guid.TryParse(row.DownloadGUID, out _));

            // The detail asks for the status: the platform still has the request pending.
            FielTests.WhenShown<frmDownloadDetail>(form => form.Close());
            // The first status query finds the request still pending, so the panel needs no
            // refresh.
            var shown = main.ExecuteProcess("DisplayRequestService", row.Id.ToString());
            Assert.False(shown.RefreshRequestPanel);
            Assert.Equal("Pendiente", Row(row.DownloadGUID).Estado);

            // Once the platform has finished it, the detail stores "Terminado", the state the panel
            // offers its download for, and downloads nothing by itself.
            FielTests.WhenShown<frmDownloadDetail>(form => form.Close());
            shown = main.ExecuteProcess("DisplayRequestService", row.Id.ToString());
            Assert.False(shown.RefreshRequestPanel);
            Assert.Equal("Terminado", Row(row.DownloadGUID).Estado);
            // Finishing the request writes the new state but leaves the destination folder empty.
            Assert.Empty(Directory.GetFiles(destination));

            var downloaded = main.ExecuteProcess("DownloadRequestService", row.Id.ToString());

            Assert.Equal("Descargado", Row(row.DownloadGUID).Estado);
            Assert.True(downloaded.RefreshRequestPanel);
            // Both CFDI arrive named after their UUIDs, whatever their CFDI version.
            Assert.Equal(5, downloaded.typeDocuments);
            Assert.True(uuids.All(u => File.Exists(Path.Combine(destination, u + ".xml"))));
            // The log is named after the row Id padded to five digits: Id 7 gives
            // Bitacora_00007.txt.
            Assert.Contains("CFDI descargados:                2", File.ReadAllText(Path.Combine(destination, $"Bitacora_{row.Id:00000}.txt")));
            // The downloaded documents are also listed in the temp directory for type 5, under the
            // issued web-service list name.
            var listed = Serializer.DeserializeObjectFromFile<System.Collections.Generic.List<SATScrapper.Common.Document>>(ADDManager.GetTempDirectory(5) + @"\DocumentosWSEmitidos.xml");
            // Compared after sorting, because the listed order need not match the generated order.
            Assert.Equal(uuids.OrderBy(u => u), listed.Select(d => d.UUID).OrderBy(u => u));
        }

        [Fact]
        public void TheDetailOffersTheDownloadOfAFinishedRequestOnItsButton()
        {
            var uuid = Guid.NewGuid().ToString().ToUpper();
            AddManagerTests.Cfdi(_cfdiFolder, "a.xml", "http://www.sat.gob.mx/cfd/4", "4.0", uuid);
            var destination = TestSettings.NewFolder();
            // The request is sent straight through the Manager, and its row is added by hand with
            // the returned operation id.
            var response = Manager.Instance.SendRequest(Request(1));
            Manager.Instance.AddNewRequestByDynamic(new RequestRow { Rfc = Rfc, DownloadGUID = response.OperationID, Fecha = "2026/12/01", Hora = "10:00", FechaInicial = "01/02/2024", FechaFinal = "31/03/2024", Estado = "Pendiente", TipoDocumento = "Emitido", Error = "", RfcReceptor = "", EstadoComprobante = "", TipoComprobante = "CFDI", Directorio = destination });
            var id = Row(response.OperationID).Id.ToString();
            var main = new frmMain(string.Empty);
            var offered = new List<bool>();

            // The first display finds the request pending, so the download button is hidden.
            FielTests.WhenShown<frmDownloadDetail>(form => { offered.Add(form.btnDescargar.Visible); form.Close(); });
            main.ExecuteProcess("DisplayRequestService", id);
            FielTests.WhenShown<frmDownloadDetail>(form =>
            {
                offered.Add(form.btnDescargar.Visible);
                form.btnDescargar.PerformClick();
                offered.Add(form.btnDescargar.Visible);
                form.Close();
            });
            var result = main.ExecuteProcess("DisplayRequestService", id);

            // The button is hidden while pending, shown once finished, and hidden again after its
            // click downloads.
            Assert.Equal(new[] { false, true, false }, offered);
            Assert.Equal("Descargado", Row(response.OperationID).Estado);
            Assert.True(File.Exists(Path.Combine(destination, uuid + ".xml")));
            Assert.True(result.RefreshRequestPanel);
            Assert.Equal(5, result.typeDocuments);
        }

        [Fact]
        public void ARequestIdThatIsNoNumberIsShownAsAnErrorByTheDownload()
        {
            Manager.Instance.AddNewRequestByDynamic(new RequestRow { Rfc = Rfc, DownloadGUID = Guid.NewGuid().ToString(), Fecha = "2026/12/01", Hora = "10:00", FechaInicial = "01/02/2024", FechaFinal = "31/03/2024", Estado = "Pendiente", TipoDocumento = "Emitido", Error = "", RfcReceptor = "", EstadoComprobante = "", TipoComprobante = "CFDI", Directorio = TestSettings.NewFolder() });
            var main = new frmMain(string.Empty);
            var messages = new List<string>();

            using (AddManagerTests.PickFiles(messages))
                Assert.False(main.ExecuteProcess("DownloadRequestService", "abc").RefreshRequestPanel);

            // The message shown is exactly what int.Parse reports for the same text.
            Assert.Equal(Assert.ThrowsAny<FormatException>(() => int.Parse("abc")).Message, Assert.Single(messages));
        }

        [Fact]
        public void AFinishedRequestWithoutAPackageIsNotAvailable()
        {
            var response = Manager.Instance.SendRequest(Request(2));
            Manager.Instance.AddNewRequestByDynamic(new RequestRow { Rfc = Rfc, DownloadGUID = response.OperationID, Fecha = "2026/12/01", Hora = "10:00", FechaInicial = "01/02/2024", FechaFinal = "31/03/2024", Estado = "Pendiente", TipoDocumento = "Recibido", Error = "", RfcReceptor = "", EstadoComprobante = "", TipoComprobante = "CFDI", Directorio = TestSettings.NewFolder() });
            var id = Row(response.OperationID).Id.ToString();
            var main = new frmMain(string.Empty);

            // A received request: the first call still finds it pending and leaves the state
            // unchanged.
            main.ExecuteProcess("DownloadRequestService", id);
            Assert.Equal("Pendiente", Row(response.OperationID).Estado);
            var result = main.ExecuteProcess("DownloadRequestService", id);

            // On the second call it is finished without a package, so the row is marked not
            // available.
            Assert.Equal("No disponible", Row(response.OperationID).Estado);
            Assert.False(result.RefreshRequestPanel);
        }

        [Fact]
        public void ThePlatformRefusesAWrongTokenPasswordOrRfc()
        {
            // The generator reads the wrong token, and the setting is then put back so that a
            // later read finds the valid one.
            TestSettings.Set("PlatformToken", "otro");
            AppKeyGenerator.UpdateToken();
            TestSettings.Set("PlatformToken", "stand-in-platform-token");
            Assert.Contains("401", Assert.ThrowsAny<Exception>(() => Manager.Instance.SendRequest(Request(1))).Message);
            // After a 401 the Manager reads the token again, and the setting's token is accepted.
            Assert.True(Guid.TryParse(Manager.Instance.SendRequest(Request(1)).OperationID, out _));

            // A wrong key password gives 400 and a foreign RFC gives 403, after the token is
            // accepted again.
            Assert.Contains("400", Assert.ThrowsAny<Exception>(() => Manager.Instance.SendRequest(Request(1, password: "otra"))).Message);
            Assert.Contains("403", Assert.ThrowsAny<Exception>(() => Manager.Instance.SendRequest(Request(1, rfc: "OTR010101AB1"))).Message);
        }

        [Fact]
        public void TwoCallersConfiguredTogetherEachSendWithTheirOwnFiel()
        {
            // Both clients share every field except the password, so any difference in outcome
            // comes only from it.
            CfdiDownloadParameter Parameter(string password) => new CfdiDownloadParameter
            {
                Url = Setting("urlplatformservicescfdi"), UrlCriptoGateway = Setting("urlplatformservicescertificate"), Token = AppKeyGenerator.Token,
                Rfc = Rfc, PathCert = _fiel.CertificateB64, PathKey = _fiel.KeyB64, Password = password
            };
            var request = new CfdiRequestConfig { StartDate = new DateTime(2024, 2, 1), EndDate = new DateTime(2024, 3, 31), TypeRequest = 1 };
            var right = new Client(Parameter("clave123"), LocalClientType.CfdiPlatform);
            // Both clients are built before either one sends, so the first one's success shows the
            // second did not replace its FIEL.
            var wrong = new Client(Parameter("otra"), LocalClientType.CfdiPlatform);

            Assert.NotEqual(Guid.Empty, right.SendRequest(request));
            Assert.Contains("400", Assert.ThrowsAny<Exception>(() => wrong.SendRequest(request)).Message);
        }

        [Fact]
        public void TheCloudCountStopsAtTheLicenceCheck()
        {
            // The login is accepted, but the count fails afterwards on the RFC's missing licence.
            var error = Assert.ThrowsAny<Exception>(() => Manager.Instance.Count(
                new LoginParameters { User = "usuario@demo.mx", Password = "demo" },
                new RequestComplexParameters { Rfc = Rfc, StartDate = new DateTime(2024, 2, 1), EndDate = new DateTime(2024, 3, 31), DocumentType = 1 },
                LocalClientType.DATA_LAKE));

            Assert.Contains("no tiene licencia", error.Message);
        }
    }
}
