using System;
using System.IO;
using System.Linq;
using RalviVik.Basket;
using Xunit;

namespace RalviVik.UploadService.Tests
{
    /// <summary>The file basket format (001): DOCUnnnn.sss section headers beside their Dnnnnsss.* content files.</summary>
    public class DW5BasketTests
    {
        private static void WriteDocument(string basket, int id, int sections, string extension = ".tif")
        {
            for (int s = 1; s <= sections; s++)
            {
                // Header DOCU + 4-digit id + "." + 3-digit section, content D + id + section +
                // extension: id 7, section 2 gives DOCU0007.002 and D0007002.tif.
                Sandbox.OldFile(Path.Combine(basket, string.Format("DOCU{0:D4}.{1:D3}", id, s)), "[HEADER]");
                Sandbox.OldFile(Path.Combine(basket, string.Format("D{0:D4}{1:D3}{2}", id, s, extension)), "page " + s);
            }
        }

        [Fact]
        public void CreateMarksANewBasketThatOpenListsWithItsDocuments()
        {
            using (var box = new Sandbox())
            {
                string dir = Path.Combine(box.Root, "basket");
                // Create marks the new directory as a basket, which ValidRalviVik5BasketDirectory
                // then accepts.
                DW5Basket.Create(dir);
                Assert.True(DW5Basket.ValidRalviVik5BasketDirectory(dir));
                WriteDocument(dir, 7, 2);

                var documents = DW5Basket.Open(dir).GetDocuments().ToList();

                Assert.Single(documents);
                Assert.Equal(7, documents[0].GetDocId());
                Assert.Equal(new[] { "D0007001.tif", "D0007002.tif" }, documents[0].Sections.Select(s => Path.GetFileName(s.Item2)));
            }
        }

        [Fact]
        public void AForeignOrMissingDirectoryIsNoBasket()
        {
            using (var box = new Sandbox())
            {
                string foreign = box.Folder("foreign");
                // Create refuses an existing folder that isn't a basket; Open only fails once
                // GetDocuments reads it.
                Assert.Throws<DW5Basket.NotADW5BasketException>(() => DW5Basket.Create(foreign));
                Assert.Throws<DW5Basket.NotADW5BasketException>(() => DW5Basket.Open(foreign).GetDocuments());
                // A missing folder has its own exception, not the one for a foreign folder.
                Assert.Throws<DW5Basket.BasketDirectoryNotFoundException>(() => DW5Basket.ValidRalviVik5BasketDirectory(Path.Combine(box.Root, "none")));
            }
        }

        [Fact]
        public void CopyRenumbersTheDocumentIntoTheTargetAndKeepsTheSource()
        {
            using (var box = new Sandbox())
            {
                string source = Path.Combine(box.Root, "source");
                string target = Path.Combine(box.Root, "target");
                DW5Basket.Create(source);
                DW5Basket.Create(target);
                WriteDocument(source, 42, 2, ".pdf");
                WriteDocument(target, 1, 1);

                // A copied document takes the next free id in the target: with 1 taken, 42 becomes
                // 2, and each section keeps its extension.
                DW5Basket.Copy(DW5Basket.GetDocuments(source), target);

                // Copy leaves the source's two headers and two content files in place; .INI files
                // are not counted.
                Assert.Equal(4, Directory.GetFiles(source).Count(f => !f.EndsWith(".INI", StringComparison.OrdinalIgnoreCase)));
                var copied = DW5Basket.GetDocuments(target).Single(d => d.GetDocId() == 2);
                Assert.Equal(new[] { "D0002001.pdf", "D0002002.pdf" }, copied.Sections.Select(s => Path.GetFileName(s.Item2)));
                Assert.Equal("page 2", File.ReadAllText(copied.Sections[1].Item2));
            }
        }

        [Fact]
        public void InsertTakesAnUnfiledDocumentOfTheClientLibrary()
        {
            using (var box = new Sandbox())
            {
                string source = Path.Combine(box.Root, "source");
                string target = Path.Combine(box.Root, "target");
                DW5Basket.Create(source);
                WriteDocument(source, 3, 1);
                // Here the document comes from the client library's unfiled documents.
                var unfiled = DW5Basket.GetUnfiledDocuments(source, null).Single();

                DW5Basket.Create(target).Insert(unfiled);

                var inserted = DW5Basket.GetDocuments(target).Single();
                // Inserted into an empty basket, the document gets id 1.
                Assert.Equal("D0001001.tif", Path.GetFileName(inserted.Sections.Single().Item2));
                Assert.Equal("page 1", File.ReadAllText(inserted.Sections.Single().Item2));
            }
        }

        [Fact]
        public void IncompleteOrYoungDocumentsAreLeftOut()
        {
            using (var box = new Sandbox())
            {
                string dir = Path.Combine(box.Root, "basket");
                DW5Basket.Create(dir);
                WriteDocument(dir, 1, 1);
                // A gap in the section numbers (001, 003).
                WriteDocument(dir, 2, 1);
                Sandbox.OldFile(Path.Combine(dir, "DOCU0002.003"), "[HEADER]");
                Sandbox.OldFile(Path.Combine(dir, "D0002003.tif"), "x");
                // Two content files for one section.
                WriteDocument(dir, 3, 1);
                Sandbox.OldFile(Path.Combine(dir, "D0003001.pdf"), "x");
                // A section header without content.
                Sandbox.OldFile(Path.Combine(dir, "DOCU0004.001"), "[HEADER]");
                // Content written just now.
                WriteDocument(dir, 5, 1);
                // Only this one content file is given the current time; every other file is old.
                File.SetLastWriteTime(Path.Combine(dir, "D0005001.tif"), DateTime.Now);

                // With a 5-minute minimum age, document 5 is too young, and documents 2, 3 and 4
                // are incomplete.
                Assert.Equal(new[] { 1 }, DW5Basket.GetDocuments(dir, TimeSpan.FromMinutes(5)).Select(d => d.GetDocId()));
                // Without a minimum age, document 5 counts again; the order isn't fixed, hence the
                // sort.
                Assert.Equal(new[] { 1, 5 }, DW5Basket.GetDocuments(dir).Select(d => d.GetDocId()).OrderBy(i => i));
            }
        }
    }
}
