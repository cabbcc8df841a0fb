using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client;
using DrabeTia.Client.WordExpander;
using Xunit;
using Expander = DrabeTia.Client.WordExpander.WordExpander;

namespace jalviNor.Tests
{
    /// <summary>The word expander's dictionary in the working folder, edited in its window, and its CSV import/export.</summary>
    [Collection("Windows Forms")]
    public class WordExpanderTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test, holding two dictionaries, a and b, that start empty. Dispose
        /// deletes it with everything in it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "jalviNor.Tests." + Guid.NewGuid().ToString("N"));

        public WordExpanderTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "a"));
            Directory.CreateDirectory(Path.Combine(folder, "b"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // This recurses because tool strips can sit inside nested containers, not only on the
            // form itself.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        [Fact]
        public void AShortcutAddedInTheMainWindowsWordExpanderIsSavedWhenItsWindowCloses()
        {
            string typistFolder;
            using (var mainForm = new FormMain())
            {
                mainForm.clsTypistSettings.WorkingDirectory = folder;
                // The dictionary is saved under the typist's folder inside the working folder. It
                // must exist before the window saves.
                typistFolder = mainForm.clsTypistSettings.UserWorkingDirectory;
                Directory.CreateDirectory(typistFolder);
                Descendants(mainForm).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripItem>())
                    .Single(item => item.Name == "toolStripButtonWordExpander").PerformClick();
                // The toolbar button opens the dictionary window as a separate open form. Single
                // fails if none or several are open.
                FormEditDictionary form = Application.OpenForms.OfType<FormEditDictionary>().Single();
                Descendants(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripItem>())
                    .Single(item => item.Text == "Add").PerformClick();
                // The spaces are dropped: the shortcut is read back as "brb". It is also found as
                // "BRB".
                form.Controls.Find("textEditShortcut", true).Single().Text = "b r b";
                form.Controls.Find("textEditExpansion", true).Single().Text = "be right back";
                ((Button)form.Controls.Find("ButtonSave", true).Single()).PerformClick();
                form.Close();
            }

            // The dictionary is read again from disk after the main form is disposed.
            using (var expander = new Expander(typistFolder))
            {
                Assert.Equal(1, expander.Count);
                Assert.Equal("brb", expander.GetShortcut(0));
                // The expansion is stored as RTF, with the typed text inside it.
                Assert.StartsWith("{\\rtf", expander["BRB"]);
                Assert.Contains("be right back", expander["BRB"]);
            }
        }

        [Fact]
        public void ExportedCsvImportsIntoAnotherDictionary()
        {
            string csv = Path.Combine(folder, "list.csv");
            using (var expander = new Expander(Path.Combine(folder, "a")))
            {
                // A quote and a comma check that the CSV export and import keep them intact.
                expander.Add("q", "say \"hi\", then go");
                expander.Add("ty", "thank you");
                // Export refuses a path without the .csv extension.
                Assert.Equal(Expander.ExportResponse.NotCSVExtension, expander.Export(Path.Combine(folder, "list.txt")));
                Assert.Equal(Expander.ExportResponse.Succeeded, expander.Export(csv));
            }

            using (var expander = new Expander(Path.Combine(folder, "b")))
            {
                Assert.Equal(Expander.ImportResponse.Succeeded, expander.Import(csv, false));
                Assert.Equal("say \"hi\", then go", expander["q"]);
                // Importing the same file again reports the records that already exist.
                Assert.Equal(Expander.ImportResponse.SomeRecordsExist, expander.Import(csv, false));
            }
        }
    }
}
