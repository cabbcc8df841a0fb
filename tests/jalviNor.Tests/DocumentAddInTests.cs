using System;
using System.IO;
using System.Linq;
using DrabeTia.Client.Models;
using DrabeTia.Client.Services.DocumentManagement;
using DrabeTia.Client.Shared.AddIns;
using Xunit;

namespace jalviNor.Tests
{
    public class DocumentAddInTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "jalviNor.Tests." + Guid.NewGuid().ToString("N"));

        public DocumentAddInTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AddInsManagerFindsTheDocumentAddInInTheProgramsFolder()
        {
            // The add-in is searched for beside the assembly holding AddInsManager, that is, in
            // the program's folder.
            var programFolder = Path.GetDirectoryName(typeof(AddInsManager).Assembly.Location);

            var addIns = new AddInsManager(programFolder).FindAddIns<IDocumentManager>().ToList();

            // Exactly one add-in may carry this name. A second one would fail Assert.Single.
            var addIn = Assert.Single(addIns, a => a.Metadata.Name == RtfEditorDocumentManager.AddInName);
            Assert.IsType<RtfEditorDocumentManager>(addIn.Value);
        }

        [Fact]
        public void OpensTheJobsRtfDocumentAndSavesItOnClose()
        {
            string document = Path.Combine(folder, "1234.rtf");
            File.WriteAllText(document, @"{\rtf1\ansi Dear Dr Smith,\par Thank you.\par}");
            var events = new System.Collections.Generic.List<string>();

            using (var manager = new RtfEditorDocumentManager(folder))
            {
                manager.DocumentOpened += (s, e) => events.Add("opened " + Path.GetFileName(e.DocumentURI));
                manager.DocumentSaved += (s, e) => events.Add("saved " + Path.GetFileName(e.DocumentURI));
                manager.DocumentClosed += (s, e) => events.Add("closed " + Path.GetFileName(e.DocumentURI));

                manager.Open(document, new JobInfo { jobNumber = 1234, authorLastName = "Smith" });
                Assert.Equal(State.Open, manager.State);
                Assert.True(manager.Saved);
                // The count is taken on plain text, with each \par as one '\n': 14 + 1 + 10 + 1 =
                // 26.
                Assert.Equal("Dear Dr Smith,\nThank you.\n".Length, manager.DocumentCharacterCount);

                // The file is changed on disk after opening. The saved result must therefore come
                // from the editor's loaded copy, as RTF with the letter's text.
                File.WriteAllText(document, "overwritten");
                manager.Close(CloseAction.SaveAndClose, String.Empty);

                Assert.Equal(State.Closed, manager.State);
            }

            // Each event is raised once, in this order: opened, saved, closed.
            Assert.Equal(new[] { "opened 1234.rtf", "saved 1234.rtf", "closed 1234.rtf" }, events);
            string saved = File.ReadAllText(document);
            Assert.StartsWith(@"{\rtf", saved);
            Assert.Contains("Dear Dr Smith,", saved);
        }

        [Fact]
        public void ANewDocumentStartsFromTheTemplateAndIsSavedUnderTheJobNumber()
        {
            string template = Path.Combine(folder, "letter.rtf");
            File.WriteAllText(template, @"{\rtf1\ansi Letter head\par}");
            string newDocuments = Path.Combine(folder, "documents");

            using (var manager = new RtfEditorDocumentManager(newDocuments))
            {
                manager.Open(new JobInfo { jobNumber = 77 }, template);
                // The template counts as "Letter head" plus one '\n' for \par, 12 characters.
                Assert.Equal("Letter head\n".Length, manager.TemplateCharacterCount);

                // Save without close leaves the document open.
                manager.Close(CloseAction.Save, String.Empty);
                Assert.Equal(State.Open, manager.State);
            }

            // The new document is named after the job number, in a folder that did not exist when
            // the manager was made.
            Assert.Contains("Letter head", File.ReadAllText(Path.Combine(newDocuments, "77.rtf")));
        }
    }
}
