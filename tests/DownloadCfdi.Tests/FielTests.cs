/*
 * Tests that a FIEL made by the test can be registered, refused, edited and deleted through the
 * shared `Manager.Instance`, and registered through the RFC window a user would fill in.
 * `FielFiles` writes a generated certificate and key into a fresh folder and returns a `FielRow`
 * with both paths and both Base64 contents, so tests can compare what was stored. `WhenShown`
 * queues an action for a window before the call that opens it, so a test can act as the user
 * inside a modal step. The tests share the `Manager` singleton's state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.Schemas;
using DownloadCfdi.Schemas.Storage;
using DownloadCfdi.UserInterface;
using DownloadCfdi.UserInterface.SATWebServices;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class FielTests
    {
        /// <summary>
        /// Runs the action on the window of type T once it shows, as a user would.
        /// </summary>
        internal static void WhenShown<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks only while a message loop runs, so the action fires
            // inside the loop of the window opened after this call, polling every 50 ms until it
            // appears.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts. If several are open, the first one wins.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Disposing first stops further ticks, so the action runs exactly once even if it
                // opens other windows or outlasts the interval.
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Writes a FIEL made by the test as .cer and .key files and returns the row that names them.
        /// </summary>
        internal static FielRow FielFiles(string rfc, string password, DateTime? notAfter = null, int keyUsage = KeyUsage.DigitalSignature | KeyUsage.DataEncipherment | KeyUsage.KeyAgreement)
        {
            // A fresh folder per call keeps two FIELs for the same RFC (as in the refused and
            // renewed cases) from overwriting each other's files.
            var folder = TestSettings.NewFolder();
            var fiel = CryptoTests.MakeFiel(rfc, password, notAfter, keyUsage);
            File.WriteAllBytes(Path.Combine(folder, "fiel.cer"), fiel.Cer);
            File.WriteAllBytes(Path.Combine(folder, "fiel.key"), fiel.Key);
            return new FielRow
            {
                Id = rfc, CertificateName = "fiel.cer", CertificateFullPath = Path.Combine(folder, "fiel.cer"), CertificateB64 = Convert.ToBase64String(fiel.Cer),
                KeyName = "fiel.key", KeyFullPath = Path.Combine(folder, "fiel.key"), KeyB64 = Convert.ToBase64String(fiel.Key), Password = password
            };
        }

        [Fact]
        public void ManageRfcServiceStoresAFielAndSelectsItsRfc()
        {
            var fiel = FielFiles("SEL010101AB1", "clave123");
            // Queued before `ExecuteProcess`, so it fills and submits the `frmRFCs` window that
            // opens during that call.
            WhenShown<frmRFCs>(form =>
            {
                form.txtRfc.Text = fiel.Id;
                form.txtCer.Text = fiel.CertificateFullPath;
                form.txtKey.Text = fiel.KeyFullPath;
                form.txtPassword.Text = fiel.Password;
                form.btnAgregar.PerformClick();
                // Selecting the row whose text is the RFC makes the Seleccionar click pick this
                // FIEL.
                form.lvFiels.Items.Cast<ListViewItem>().First(i => i.Text == fiel.Id).Selected = true;
                form.btnSeleccionar.PerformClick();
            });

            var result = new frmMain(string.Empty).ExecuteProcess("ManageRfcService", string.Empty);

            Assert.True(result.RefreshRequestPanel);
            Assert.Equal(fiel.Id, Manager.Instance.RfcForDownloads);
            Assert.Equal(fiel.KeyB64, Manager.Instance.GetDataFiel(fiel.Id).KeyB64);
        }

        [Fact]
        public void AFielThatFailsItsCheckIsRefusedWithItsCode()
        {
            var good = FielFiles("CHK010101AB1", "clave123");
            // Each case pairs an expected error code with a FIEL broken one way: a blank RFC, key
            // usage without encipherment and key agreement, an RFC the certificate doesn't name, a
            // wrong password, and a certificate that expired a day ago.
            var cases = new[]
            {
                (220501, new FielRow { Id = " ", CertificateFullPath = good.CertificateFullPath, KeyFullPath = good.KeyFullPath, Password = good.Password }),
                (220502, FielFiles("CHK010101AB1", "clave123", keyUsage: KeyUsage.DigitalSignature | KeyUsage.NonRepudiation)),
                (220503, new FielRow { Id = "OTR010101AB1", CertificateFullPath = good.CertificateFullPath, KeyFullPath = good.KeyFullPath, Password = good.Password }),
                (220504, new FielRow { Id = good.Id, CertificateFullPath = good.CertificateFullPath, KeyFullPath = good.KeyFullPath, Password = "otra" }),
                (220505, FielFiles("CHK010101AB1", "clave123", DateTime.UtcNow.AddDays(-1))),
            };

            foreach (var (code, fiel) in cases)
            {
                // Each refusal is expected as a `CommonException` carrying the code, with
                // `Message` equal to `Msj`.
                var error = Assert.Throws<CommonException>(() => Manager.Instance.AddNewFiel(fiel));
                Assert.Equal(code, error.Code);
                Assert.Equal(error.Msj, error.Message);
            }
            // None of the refused cases may leave a FIEL stored under the good RFC.
            Assert.Null(Manager.Instance.GetDataFiel(good.Id));
        }

        [Fact]
        public void AStoredFielIsEditedAndDeleted()
        {
            var fiel = FielFiles("EDI010101AB1", "clave123");
            Manager.Instance.AddNewFiel(fiel);
            // Same RFC with new files, a newly generated key and a new password, as a renewed FIEL
            // would be.
            var renewed = FielFiles(fiel.Id, "nueva456");
            // Selecting this RFC first lets the last check prove that deleting the FIEL also
            // clears the download selection.
            Manager.Instance.RfcForDownloads = fiel.Id;

            Manager.Instance.UpdateDataFiel(renewed);
            Assert.Equal("nueva456", Manager.Instance.GetDataFiel(fiel.Id).Password);
            // The listing must reflect the update too, not only the single read.
            Assert.Equal(renewed.CertificateB64, Manager.Instance.GetAllUserData().Single(f => f.Id == fiel.Id).CertificateB64);

            Manager.Instance.DeleteDataFiel(fiel.Id);
            Assert.Null(Manager.Instance.GetDataFiel(fiel.Id));
            Assert.Null(Manager.Instance.RfcForDownloads);
        }
    }
}
