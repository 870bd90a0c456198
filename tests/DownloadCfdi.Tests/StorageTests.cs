/*
 * Tests the storage of FIELs (`FIELData`) and download requests (`QueryData`), each test against a
 * database folder of its own. xUnit builds a new instance per test, so the constructor points
 * `DbLocation` at an empty folder and `Dispose` restores the run's value. `Field` reads a property
 * by name from whatever row type the storage returns. `Request` builds a complete request row for
 * a given RFC and GUID.
 */
using System.Linq;
using DownloadCfdi.Schemas.SATWebService;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.Storage;
using Xunit;

namespace DownloadCfdi.Tests
{
    /// <summary>
    /// Each test stores in a database of its own; the run's database comes back afterwards.
    /// </summary>
    public class StorageTests : System.IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the run's value
        /// before it is replaced.
        /// </summary>
        readonly string _runDatabase = System.Configuration.ConfigurationManager.AppSettings["DbLocation"];

        public StorageTests() => TestSettings.Set("DbLocation", TestSettings.NewFolder());

        public void Dispose() => TestSettings.Set("DbLocation", _runDatabase);

        static object Field(object row, string name) => row.GetType().GetProperty(name).GetValue(row);

        static RequestRow Request(string rfc, string guid) => new RequestRow
        {
            Rfc = rfc, DownloadGUID = guid, Fecha = "2026/12/01", Hora = "10:00", FechaInicial = "01/11/2026", FechaFinal = "30/11/2026",
            Estado = "Pendiente", TipoDocumento = "Emitido", Error = "", RfcReceptor = "", EstadoComprobante = "", TipoComprobante = "CFDI", Directorio = "/tmp"
        };

        [Fact]
        public void FielRowsAreStoredListedAndReadWithTheirPassword()
        {
            var storage = new FIELData();

            storage.Save(new FielRow { Id = "AAA010101AAA", CertificateName = "a.cer", CertificateFullPath = "/f/a.cer", CertificateB64 = "Q0VS", KeyName = "a.key", KeyFullPath = "/f/a.key", KeyB64 = "S0VZ", Password = "clave" });

            var row = storage.GetData("AAA010101AAA");
            Assert.Equal("clave", Field(row, "Password"));
            Assert.Equal("S0VZ", Field(row, "KeyB64"));
            // An unknown RFC yields null.
            Assert.Null(storage.GetData("BBB010101BBB"));
            var listed = Assert.Single(storage.GetAllData());
            // The listed rows have no Password property at all, so listing never exposes it.
            Assert.Null(listed.GetType().GetProperty("Password"));
        }

        [Fact]
        public void RequestsGetConsecutiveIdsFromAnEmptyCollectionOn()
        {
            var storage = new QueryData();
            var first = Request("AAA010101AAA", "g-1");
            var second = Request("BBB010101BBB", "g-2");

            storage.Save(first);
            storage.Save(second);

            // `Save` writes the new Id onto the row it was given, starting at 1 in an empty
            // collection.
            Assert.Equal(new[] { 1, 2 }, new[] { first.Id, second.Id });
            Assert.Equal(2, storage.GetAllData().Count);
            // `GetData` takes the Id as a string, and the row it returns exposes the GUID under
            // the name DownloadId.
            Assert.Equal("g-2", Field(storage.GetData("2"), "DownloadId"));
            Assert.Equal(1, Field(storage.GetDataByDownloadGUID("g-1"), "Id"));
            Assert.Equal("g-1", Field(storage.GetAllDataByRfc("AAA010101AAA").Single(), "DownloadGUID"));
        }
    }
}
