/*
 * Tests ADDManager's upload, metadata, company and version calls against an AddServer that is
 * started for each test and that knows two companies: one issues the generated CFDI and the other
 * receives them. Load writes the CFDI and the manual-load list that GetSATReceipts then reads.
 * OnWindowThread runs a test's calls inside a WinForms message loop and rethrows any failure on
 * the test thread once the window closes. Each server is disposed when its using block ends, so
 * the next Start gives a store that remembers nothing of the last one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Entities;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.Add.Client;
using DownloadCfdi.SATWebServices;
using DownloadCfdi.UserInterface;
using StandInServers;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class AddServerTests
    {
        // The test CFDI are issued by AAA010101AAA to BBB010101BBB: company A issues them, B receives them.
        const string CompanyA = "5c1f4f0e-8a5b-4c2d-9e61-3b7d2a9c4e10", CompanyB = "0d9e3b52-7c41-4f6a-8b2e-9a1c5d7e3f20";
        /// <summary>
        /// Read once per test class from the app settings; the store and its REST service both hang
        /// off this base address.
        /// </summary>
        static readonly string Endpoint = ConfigurationManager.AppSettings["AddEndpoint"];

        /// <summary>
        /// Must be called before any manager call, and the result disposed, because each test gets
        /// its own store with the two companies and the given reported version.
        /// </summary>
        static AddServer Start(string version = "3.1.0.0")
        {
            // Companies are separated by ';' and each one is guid|RFC|name, so this store knows
            // exactly two companies in this order, which GetCompanies later returns.
            var server = new AddServer(Endpoint, $"{CompanyA}|AAA010101AAA|EMISORA;{CompanyB}|BBB010101BBB|RECEPTORA", version);
            // Runs only after the server exists, so the manager's refreshed company data comes
            // from this store's list.
            new ADDManager().UpdateCompanies();
            return server;
        }

        /// <summary>
        /// Writes two CFDI and their list for the manual load of the type (3 issued, 4 received), as
        /// the load does.
        /// </summary>
        static ADDManager Load(int type, out string[] uuids)
        {
            // A fresh folder per call keeps one load's CFDI files apart from another's, even when
            // a test loads twice.
            var folder = TestSettings.NewFolder();
            // Upper case matters: the store's guid for a document is the lower-case UUID, as the
            // first test checks with ToLower.
            uuids = new[] { Guid.NewGuid().ToString().ToUpper(), Guid.NewGuid().ToString().ToUpper() };
            // Each file is named after its UUID and is written as a version 4.0 CFDI, so files and
            // receipts line up one to one.
            var files = uuids.Select(u => AddManagerTests.Cfdi(folder, u + ".xml", "http://www.sat.gob.mx/cfd/4", "4.0", u)).ToList();
            var manager = new ADDManager { DocumentsType = type };
            // The list file's name follows the type: 3 gives the issued list, and any other value
            // gives the received list.
            Serializer.SerializeObjectToFile(manager.ConvertXMLToDocuments(files, null),
                Path.Combine(manager.GetTempDirectory(), type == 3 ? "DocumentosManualEmitidos.xml" : "DocumentosManualRecibidos.xml"));
            // The manager's DocumentsType matches the list just written, which is what makes
            // GetSATReceipts read it.
            return manager;
        }

        /// <summary>
        /// Runs the calls where the program makes them: in a window's message loop, on a thread whose
        /// synchronization context is the window's. A call that hangs there until WCF's one-minute
        /// timeout fails the test, whatever it returned.
        /// </summary>
        internal static void OnWindowThread(Action calls)
        {
            // An exception thrown inside Shown would reach the message loop rather than the test,
            // so it is kept here and rethrown after Run returns.
            Exception error = null;
            // Started only inside the handler, so creating and showing the window does not count
            // against the limit.
            var watch = new Stopwatch();
            using (var window = new Form())
            {
                window.Shown += (s, e) =>
                {
                    try
                    {
                        // The message loop installs this context; checking it proves the calls
                        // really run where the program makes them.
                        Assert.IsType<WindowsFormsSynchronizationContext>(SynchronizationContext.Current);
                        watch.Start();
                        calls();
                        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(45), $"The calls took {watch.Elapsed}.");
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // Runs on success and on failure alike; without it Application.Run would never
                    // return and the test would hang.
                    window.Close();
                };
                Application.Run(window);
            }
            // Capture and Throw keep the original stack trace rather than starting a new one here.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        [Fact]
        public void UploadedCfdiLeaveThePendingListAndTheRestApiFindsThem()
        {
            using (Start())
                OnWindowThread(() =>
                {
                    var manager = Load(3, out var uuids);
                    var summary = new LoadingSummary();
                    // Type 3 lists issued CFDI, so they are read for the issuing company; the
                    // summary is passed by ref and reused by later calls.
                    var pending = manager.GetSATReceipts(CompanyA, ref summary).SATReceipts;
                    // Compared in order: the pending receipts come back in the same order as the
                    // generated UUIDs.
                    Assert.Equal(uuids, pending.Select(r => r.UUID));

                    manager.SaveDocumentADD(ref pending, CompanyA);

                    var again = manager.GetSATReceipts(CompanyA, ref summary);
                    Assert.Empty(again.SATReceipts);
                    // Both uploaded CFDI are now counted as existing, and the message gives that
                    // count of 2.
                    Assert.Equal(2, again.ExistsDocuments);
                    Assert.Equal("2 comprobantes ya existen en el ADD y no serán mostrados en esta aplicación.", again.Message.ToString());

                    // A REST client bound to the issuing company, at the store's address plus
                    // "/storageRestServices".
                    var rest = new storageRestServices(CompanyA, Endpoint + "/storageRestServices");
                    // Lookup by UUID gives exactly one match, and its document guid is the UUID in
                    // lower case.
                    var guid = Assert.Single(rest.GetDocumentGUID(uuids[0])).guiddocument;
                    Assert.Equal(uuids[0].ToLower(), guid);
                    var info = Assert.Single(rest.GetDocumentInfo(guid));
                    Assert.Equal(("AAA010101AAA", "Timbrado"), (info.rfcemisor, info.metadataestatusapp));
                    // The same UUID is not found under the receiving company, so the store keeps
                    // each company's documents apart.
                    Assert.Empty(new storageRestServices(CompanyB, Endpoint + "/storageRestServices").GetDocumentGUID(uuids[0]));
                    var storage = rest.GetStorageInfo();
                    // The store reports the guid and version that Start gave it.
                    Assert.Equal((CompanyA, "3.1.0.0"), (storage.guid, storage.addversion));
                });
        }

        [Fact]
        public void MetadataSetOnUploadedCfdiIsReadBack()
        {
            using (Start())
                OnWindowThread(() =>
                {
                    // Type 4 reads the received list, so these CFDI are uploaded for the receiving
                    // company.
                    var manager = Load(4, out var uuids);
                    var summary = new LoadingSummary();
                    var pending = manager.GetSATReceipts(CompanyB, ref summary).SATReceipts;
                    manager.SaveDocumentADD(ref pending, CompanyB);
                    // The four metadata fields are set only on the local receipts; nothing reaches
                    // the store until SaveMetadataADD.
                    pending.ForEach(r => { r.Responsable = "LUIS"; r.Process = "GASTOS"; r.Reference = "REF-1"; r.Observations = "Pagada"; });

                    manager.SaveMetadataADD(pending, CompanyB);
                    // An empty selection is refused with a message, not taken as a save of
                    // nothing.
                    Assert.Equal("<br>Es necesario seleccionar los documentos que se desean cargar al ADD.",
                        Assert.ThrowsAny<Exception>(() => manager.SaveMetadataADD(new List<SATReceipt>(), CompanyB)).Message);

                    // The lower-case UUID serves directly as the document guid here, as the first
                    // test showed.
                    var info = new storageRestServices(CompanyB, Endpoint + "/storageRestServices").GetDocumentInfo(uuids[1].ToLower()).Single();
                    Assert.Equal(("REF-1", "Pagada"), (info.referenceapp, info.notesapp));
                    // The first entry is the "- - -" placeholder and the second is the one
                    // responsible used so far.
                    Assert.Equal(new[] { "- - -", "LUIS" }, manager.GetResponsables(CompanyB).Select(i => i.Text));
                    // A new CFDI of the same issuer comes with the responsible and process already used.
                    var next = Load(4, out _).GetSATReceipts(CompanyB, ref summary).SATReceipts;
                    // The second load creates new UUIDs from the same issuer, and both come back
                    // with the earlier responsible and process already filled in.
                    Assert.All(next, r => Assert.Equal(("LUIS", "GASTOS"), (r.Responsable, r.Process)));
                });
        }

        [Fact]
        public void ACfdiThatFailsToUploadIsReportedAndStaysPending()
        {
            using (Start())
                OnWindowThread(() =>
                {
                    var manager = Load(3, out var uuids);
                    var summary = new LoadingSummary();
                    var pending = manager.GetSATReceipts(CompanyA, ref summary).SATReceipts;
                    // Removing the first receipt's file makes its upload fail while the second one
                    // can still succeed.
                    File.Delete(pending[0].PathDocument);

                    Assert.StartsWith("<br>No se pudieron cargar los comprobantes al ADD", Assert.ThrowsAny<Exception>(() => manager.SaveDocumentADD(ref pending, CompanyA)).Message);
                    // Only the failed CFDI stays pending, so the other one was stored despite the
                    // error.
                    Assert.Equal(uuids[0], Assert.Single(manager.GetSATReceipts(CompanyA, ref summary).SATReceipts).UUID);
                });
        }

        [Fact]
        public void AFailedExistenceCheckTakesNoCfdiAsStored()
        {
            // The manager is made outside both servers so that it outlives the first one and keeps
            // its session.
            var manager = Load(3, out _);
            using (Start())
                OnWindowThread(() => manager.GetSession(CompanyA));
            // The store starts again and no longer knows the session the manager keeps, so its
            // existence check fails.
            using (Start())
                OnWindowThread(() =>
                {
                    var summary = new LoadingSummary();
                    // The check throws rather than returning an empty list, which would have
                    // treated every CFDI as already stored.
                    Assert.ThrowsAny<Exception>(() => manager.GetSATReceipts(CompanyA, ref summary));
                });
        }

        [Fact]
        public void CompaniesComeFromTheStoreAndAnUnknownGuidHasNone()
        {
            using (Start())
                OnWindowThread(() =>
                {
                    var manager = new ADDManager();
                    // Names come back in the order of the companies string that Start passed.
                    Assert.Equal(new[] { "EMISORA", "RECEPTORA" }, manager.GetCompanies().Select(c => c.Name));
                    Assert.Equal("RECEPTORA", manager.GetCompanyInfo(CompanyB).Name);
                    Assert.Equal("BBB010101BBB", manager.GetCompanyData(CompanyB).RFC);
                    // The program's start with a company guid asks the store for its RFC.
                    using (new frmMain(CompanyA))
                        Assert.Equal("AAA010101AAA", Manager.Instance.AddRfc);

                    var unknown = Guid.NewGuid().ToString();
                    // A guid the store does not know leaves the RFC null rather than failing the
                    // form's construction.
                    using (new frmMain(unknown))
                        Assert.Null(Manager.Instance.AddRfc);
                    Assert.Null(manager.GetCompanyInfo(unknown));
                    var summary = new LoadingSummary();
                    // The failure message ends with the unknown guid itself.
                    Assert.Equal("No existe la empresa " + unknown, Assert.ThrowsAny<Exception>(() => Load(3, out _).GetSATReceipts(unknown, ref summary)).Message);
                });
        }

        [Fact]
        public void OnlyTheCompanysOwnRfcOwnsTheReceipts()
        {
            using (Start())
                OnWindowThread(() =>
                {
                    var receipts = new List<SATReceipt> { new SATReceipt { RFC = "AAA010101AAA", RFCReceptor = "BBB010101BBB" } };
                    // For type 3 the issuer RFC must be the company's, so the issuing company owns
                    // the receipt and the receiving one does not.
                    Assert.True(new ADDManager { DocumentsType = 3 }.ValidateRFCOwnership(receipts, CompanyA));
                    Assert.False(new ADDManager { DocumentsType = 3 }.ValidateRFCOwnership(receipts, CompanyB));
                    // For type 4 the receiver RFC is compared instead, so the receiving company
                    // owns the same receipt.
                    Assert.True(new ADDManager { DocumentsType = 4 }.ValidateRFCOwnership(receipts, CompanyB));
                });
        }

        [Fact]
        public void AStoreBelowTheRequiredVersionFailsTheCheck()
        {
            foreach (var (version, valid) in new[] { ("3.0.9.0", false), ("3.1.0.0", true) })
                using (Start(version))
                    OnWindowThread(() => Assert.Equal(valid, new ADDManager().ValidateDalrirenVersion()));
        }
    }
}
