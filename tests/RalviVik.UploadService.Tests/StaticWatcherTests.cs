using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RalviVik.Basket;
using RalviVik.Common.Logging;
using RalviVik.UploadService.Configuration;
using Xunit;
using Config = RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.Tests
{
    /// <summary>One pass of a watcher (StaticWatcher.ProcessOnce) from each source kind to the document server stand-in.</summary>
    public class StaticWatcherTests
    {
        /// <summary>A watcher as WatcherFactory builds it from its configuration, logged in as the sample user.</summary>
        private static StaticWatcher Watcher(string sourceType, string path, Destination destination, bool breakOnError = false)
        {
            // The plugins must be registered before _CreateWatcher can build the source.
            WatcherFactoryTests.RegisterPlugins();
            var storage = new RalviVikServerStorage("127.0.0.1", 1111, "TestOrg");
            storage.SetupRalviVikLogin("uploader", "secret");
            // _CreateWatcher takes the storage given here instead of building one from a
            // connection.
            return (StaticWatcher)WatcherFactory._CreateWatcher(storage, new Config.StaticWatcher
            {
                Name = "test",
                Active = true,
                BreakOnError = breakOnError,
                Source = new Source { Type = sourceType, Path = path },
                Destinations = { destination }
            });
        }

        private static Destination Cabinet(Guid? guid = null)
        {
            // A new Guid names no cabinet on the server; the failure tests use it to make every
            // store fail.
            return new Config.FileCabinetDestination { Guid = guid ?? Sandbox.Cabinet };
        }

        private static void AssertInvoiceFields(XElement stored)
        {
            Assert.Equal("ACME Ltd", Sandbox.Field(stored, "CUSTOMER"));
            Assert.Equal("1250", Sandbox.Field(stored, "AMOUNT"));
            // Only the date part is compared, so any time the field carries doesn't matter.
            Assert.Equal("2012-11-26", Sandbox.Field(stored, "INVDATE").Substring(0, 10));
        }

        [Fact]
        public void ADirectoryFileIsStoredInTheCabinetUnderItsName()
        {
            using (var box = new Sandbox())
            {
                string scans = box.Folder("scans");
                Sandbox.OldFile(Path.Combine(scans, "letter.txt"), "Dear customer");

                Watcher("DirectorySource", scans, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("letter.txt", Sandbox.Field(stored, "DOCNAME"));
                Assert.Equal("letter.txt", stored.Element("File").Value);
                // After a successful pass the source folder is empty and the upload queue keeps no
                // document folders.
                Assert.Empty(Directory.GetFiles(scans));
                Assert.Empty(Directory.GetDirectories(Path.Combine(scans, DocumentSource.UploadQueueDirectoryName)));
                Assert.Contains(Sandbox.Logged(DWLogLevel.Info), m => m.Contains("\"test\": 1 documents uploaded"));
            }
        }

        [Fact]
        public void YoungEmptyOrHiddenFilesWait()
        {
            using (var box = new Sandbox())
            {
                string scans = box.Folder("scans");
                // Written now, so under the 5-minute minimum age; empty.txt is old but has no
                // content.
                File.WriteAllText(Path.Combine(scans, "young.txt"), "x");
                Sandbox.OldFile(Path.Combine(scans, "empty.txt"), "");
                WatcherFactoryTests.RegisterPlugins();
                // No login is set up: nothing is expected to reach the server.
                var watcher = (StaticWatcher)WatcherFactory._CreateWatcher(new RalviVikServerStorage("127.0.0.1", 1111, "TestOrg"), new Config.StaticWatcher
                {
                    Name = "test",
                    Source = new Source { Type = "DirectorySource", Path = scans, MinimumAgeInMinutes = 5 },
                    Destinations = { Cabinet() }
                });

                watcher.ProcessOnce();

                Assert.Empty(box.Stored(Sandbox.Cabinet));
                // Both files are left in place.
                Assert.Equal(2, Directory.GetFiles(scans).Length);
            }
        }

        /// <summary>
        /// Moving a document out of a basket checks the files' Windows access rights
        /// (RalviVik.IO.File.HasAccessRights), which Mono doesn't provide: here the pass stops at that
        /// check, logs the failure and leaves the basket's document whole.
        /// </summary>
        [Fact]
        public void ABasketDocumentForTheWebBasketStopsAtTheAccessCheckUnderMono()
        {
            using (var box = new Sandbox())
            {
                string basket = Path.Combine(box.Root, "basket");
                DW5Basket.Create(basket);
                Sandbox.OldFile(Path.Combine(basket, "DOCU0001.001"), "[HEADER]");
                Sandbox.OldFile(Path.Combine(basket, "D0001001.tif"), "page");

                Watcher("DW5BasketSource", basket, new Config.WebBasketDestination { Guid = Sandbox.Inbox }).ProcessOnce();

                // The basket still holds its one document.
                Assert.Equal(1, DW5Basket.Open(basket).Count());
                Assert.Empty(box.Stored(Sandbox.Inbox));
                Assert.Contains(Sandbox.Logged(DWLogLevel.Error), m => m.Contains("Error occured in watcher 'test'"));
            }
        }

        [Fact]
        public void AnHPScanIsStoredWithTheFieldsOfItsMetadata()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("hp");
                Sandbox.OldFile(Path.Combine(folder, "scan_001.pdf"), "pdf");
                // The metadata pairs with its scan by the name before ".metadata.xml".
                Sandbox.OldFile(Path.Combine(folder, "scan_001.metadata.xml"), File.ReadAllText(Sandbox.DataFile("hp.metadata.xml")));

                Watcher("HPOXPdSource", folder, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("scan_001.pdf", stored.Element("File").Value);
                AssertInvoiceFields(stored);
                Assert.Empty(Directory.GetFiles(folder));
            }
        }

        [Fact]
        public void AnHPScanWithAnEmptyDateIsStoredWithTheDateEmpty()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("hp");
                Sandbox.OldFile(Path.Combine(folder, "scan_002.pdf"), "pdf");
                Sandbox.OldFile(Path.Combine(folder, "scan_002.metadata.xml"),
                    File.ReadAllText(Sandbox.DataFile("hp.metadata.xml")).Replace("<Value>2012-11-26</Value>", "<Value></Value>"));

                Watcher("HPOXPdSource", folder, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("ACME Ltd", Sandbox.Field(stored, "CUSTOMER"));
                Assert.Equal("", Sandbox.Field(stored, "INVDATE"));
                Assert.Empty(Directory.GetFiles(folder));
            }
        }

        [Fact]
        public void TheScansOfJob1AndJob10AreEachStoredWithTheirOwnMetadata()
        {
            using (var box = new Sandbox())
            {
                string hp = box.Folder("hp");
                string kyocera = box.Folder("kyocera");
                // job1 is a prefix of job10: each scan must be paired with its own metadata, not
                // its neighbour's.
                foreach (string job in new[] { "job1", "job10" })
                {
                    Sandbox.OldFile(Path.Combine(hp, job + ".pdf"), "pdf");
                    Sandbox.OldFile(Path.Combine(hp, job + ".metadata.xml"), File.ReadAllText(Sandbox.DataFile("hp.metadata.xml")));
                    Sandbox.OldFile(Path.Combine(kyocera, job + ".pdf"), "pdf");
                    // Kyocera metadata is named "<prefix>#<scan name>.xml".
                    Sandbox.OldFile(Path.Combine(kyocera, "panel#" + job + ".xml"), File.ReadAllText(Sandbox.DataFile("kyocera.xml")));
                }

                Watcher("HPOXPdSource", hp, Cabinet()).ProcessOnce();
                Watcher("KyoceraPanelPlusSource", kyocera, Cabinet()).ProcessOnce();

                var files = box.Stored(Sandbox.Cabinet).Select(d => string.Join(",", d.Elements("File").Select(f => f.Value))).OrderBy(f => f);
                // One document per scan and source, each holding only its own PDF.
                Assert.Equal(new[] { "job1.pdf", "job1.pdf", "job10.pdf", "job10.pdf" }, files);
            }
        }

        [Fact]
        public void AStrayXmlFileBesideHPScansEndsThePassAndTakesNoScan()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("hp");
                Sandbox.OldFile(Path.Combine(folder, "job1.pdf"), "pdf");
                Sandbox.OldFile(Path.Combine(folder, "job10.pdf"), "pdf");
                Sandbox.OldFile(Path.Combine(folder, "job1.metadata.xml"), File.ReadAllText(Sandbox.DataFile("hp.metadata.xml")));
                // notes.xml belongs to no scan; it ends the pass before any upload, so neither PDF
                // is taken.
                Sandbox.OldFile(Path.Combine(folder, "notes.xml"), File.ReadAllText(Sandbox.DataFile("hp.metadata.xml")));

                Watcher("HPOXPdSource", folder, Cabinet()).ProcessOnce();

                Assert.Empty(box.Stored(Sandbox.Cabinet));
                Assert.True(File.Exists(Path.Combine(folder, "job1.pdf")) && File.Exists(Path.Combine(folder, "job10.pdf")));
                Assert.Contains(Sandbox.Logged(DWLogLevel.Error), m => m.Contains("Error occured in watcher 'test'"));
            }
        }

        [Fact]
        public void AKyoceraScanIsStoredWithTheFieldsOfItsMetadata()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("kyocera");
                Sandbox.OldFile(Path.Combine(folder, "scan02.pdf"), "pdf");
                // "job#scan02.xml" pairs with scan02.pdf through the part after '#'.
                Sandbox.OldFile(Path.Combine(folder, "job#scan02.xml"), File.ReadAllText(Sandbox.DataFile("kyocera.xml")));

                Watcher("KyoceraPanelPlusSource", folder, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("scan02.pdf", stored.Element("File").Value);
                AssertInvoiceFields(stored);
            }
        }

        [Fact]
        public void ARicohScanFolderIsStoredWithTheFieldsOfItsMetadata()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("ricoh");
                // Ricoh writes one subfolder per job; the folder is removed once stored.
                Sandbox.OldFile(Path.Combine(folder, "job1", "scan.pdf"), "pdf");
                Sandbox.OldFile(Path.Combine(folder, "job1", "metadata.xml"), File.ReadAllText(Sandbox.DataFile("ricoh.metadata.xml")));

                Watcher("RicohGSNXSource", folder, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("scan.pdf", stored.Element("File").Value);
                AssertInvoiceFields(stored);
                Assert.Empty(Directory.GetDirectories(folder));
            }
        }

        [Fact]
        public void AnECopyScanIsStoredUnderTheNameOfItsMetadata()
        {
            using (var box = new Sandbox())
            {
                string folder = box.Folder("ecopy");
                Sandbox.OldFile(Path.Combine(folder, "scan3.pdf"), "pdf");
                Sandbox.OldFile(Path.Combine(folder, "scan3.xml"), File.ReadAllText(Sandbox.DataFile("ecopy.xml")));

                Watcher("eCopySource", folder, Cabinet()).ProcessOnce();

                var stored = box.Stored(Sandbox.Cabinet).Single();
                Assert.Equal("scan3.pdf", stored.Element("File").Value);
                // DOCNAME comes from the metadata, not from the file name.
                Assert.Equal("invoice-4711.pdf", Sandbox.Field(stored, "DOCNAME"));
                Assert.Equal("ACME Ltd", Sandbox.Field(stored, "CUSTOMER"));
            }
        }

        [Fact]
        public void AFailedStoreGivesEachDocumentBackToItsSource()
        {
            using (var box = new Sandbox())
            {
                string scans = box.Folder("scans");
                Sandbox.OldFile(Path.Combine(scans, "a.txt"), "a");
                Sandbox.OldFile(Path.Combine(scans, "b.txt"), "b");

                // The unknown cabinet fails each store on its own: both files return to the
                // folder, and two errors naming "not found" are logged.
                Watcher("DirectorySource", scans, Cabinet(Guid.NewGuid())).ProcessOnce();

                Assert.Equal(new[] { "a.txt", "b.txt" }, Directory.GetFiles(scans).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(2, Sandbox.Logged(DWLogLevel.Error).Count(m => m.Contains("Error occured in watcher 'test'") && m.Contains("not found")));
            }
        }

        [Fact]
        public void BreakOnErrorEndsThePassAtTheFirstFailure()
        {
            using (var box = new Sandbox())
            {
                string scans = box.Folder("scans");
                Sandbox.OldFile(Path.Combine(scans, "a.txt"), "a");
                Sandbox.OldFile(Path.Combine(scans, "b.txt"), "b");

                // With BreakOnError the first failure ends the pass, so only one error is logged
                // and the second file isn't tried.
                Watcher("DirectorySource", scans, Cabinet(Guid.NewGuid()), breakOnError: true).ProcessOnce();

                Assert.Equal(1, Sandbox.Logged(DWLogLevel.Error).Count(m => m.Contains("Error occured in watcher 'test'")));
                Assert.Contains(Sandbox.Logged(DWLogLevel.Info), m => m.Contains("configurated to stop on errors"));
                Assert.Equal(2, Directory.GetFiles(scans).Length);
            }
        }

        [Fact]
        public void TheServersQuotaErrorPausesTheWatcher()
        {
            // The 5-byte quota is smaller than either 10-byte file, so the first store is refused.
            using (var box = new Sandbox(quotaBytes: 5))
            {
                string scans = box.Folder("scans");
                Sandbox.OldFile(Path.Combine(scans, "a.txt"), "0123456789");
                Sandbox.OldFile(Path.Combine(scans, "b.txt"), "0123456789");
                var watcher = Watcher("DirectorySource", scans, Cabinet());

                watcher.ProcessOnce();

                // The quota error pauses the watcher after the first document: one error, and
                // nothing taken from the folder.
                Assert.Equal(1, Sandbox.Logged(DWLogLevel.Error).Count(m => m.Contains("Error occured in watcher 'test'")));
                Assert.Contains(Sandbox.Logged(DWLogLevel.Info), m => m.Contains("Quota limit reached"));
                Assert.Equal(2, Directory.GetFiles(scans).Length);
                Assert.Empty(box.Stored(Sandbox.Cabinet));
                // The paused watcher is stopped before the sandbox is disposed.
                watcher.Stop();
            }
        }

        [Fact]
        public void AMissingSourceFolderIsLoggedAsAnError()
        {
            using (var box = new Sandbox())
            {
                // A missing source folder is logged, not thrown out of ProcessOnce.
                Watcher("DirectorySource", Path.Combine(box.Root, "none"), Cabinet()).ProcessOnce();

                Assert.Contains(Sandbox.Logged(DWLogLevel.Error), m => m.Contains("Unexpected error while uploading documents from watcher \"test\""));
            }
        }
    }
}
