using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using CalvoTia.DR;
using Microsoft.Win32;
using Xunit;

// Drn's evaluation state (registry date, static flags) is process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalvoTia.DR.Tests
{
    /// <summary>
    /// Drn converts in server mode (InWebServer), so its messages go to DrsGetLastMessage instead of
    /// message boxes. Its evaluation runs as it stands; each test first dates it from today (or earlier)
    /// in the registry of the temporary HOME that Tests.runsettings gives the test host.
    /// </summary>
    public class DrnTests : IDisposable
    {
        private const string EvalKey = "Software\\CalvoTia\\Drn4\\Eval";
        /// <summary>
        /// Each test gets its own folder, because xUnit builds a new instance of this class for
        /// every test.
        /// </summary>
        private readonly string Root = Path.Combine(Path.GetTempPath(), "DrnTests-" + Guid.NewGuid().ToString("N"));
        private readonly Drn drn = new Drn { InWebServer = true };

        public DrnTests()
        {
            // Never date the evaluation in a real user's registry.
            Assert.EndsWith("CalvoTia.DR.Tests-home", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // The evaluation is dated today, so conversions run. Since every test builds a new
            // instance, every test starts from a fresh date.
            SetEvalStart(DateTime.Today);
            Directory.CreateDirectory(Root);
        }

        private static void SetEvalStart(DateTime day)
        {
            // The date is stored as DateTime.Ticks under the Date value of EvalKey.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EvalKey))
                key.SetValue("Date", day.Ticks);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Paragraph text goes into the XML unescaped, so callers must not pass '&lt;' or '&amp;'.
        /// The package holds only word/document.xml.
        /// </summary>
        private string WriteDocx(params string[] paragraphs)
        {
            string file = Path.Combine(Root, "in.docx");
            StringBuilder body = new StringBuilder();
            foreach (string p in paragraphs)
                body.Append("<w:p><w:r><w:t>").Append(p).Append("</w:t></w:r></w:p>");
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
                w.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                    + body + "</w:body></w:document>");
            return file;
        }

        private int LastMessage(out string text)
        {
            string debug;
            return drn.DrsGetLastMessage(out text, out debug);
        }

        [Fact]
        public void ConvertFile_WritesRtfAndWithTheTextFlagPlainText()
        {
            string docx = WriteDocx("First paragraph.", "Second paragraph.");
            string rtf = Path.Combine(Root, "out.rtf"), txt = Path.Combine(Root, "out.txt");

            Assert.True(drn.DrsConvertFile(docx, rtf));
            string rtfText = File.ReadAllText(rtf);
            Assert.StartsWith("{\\rtf1", rtfText);
            // Line breaks are dropped before the check, so a break between the text and \par still
            // passes.
            Assert.Contains("First paragraph.\\par", rtfText.Replace("\r", "").Replace("\n", ""));

            // The flag stays set on this drn for every later call in the test. Text output puts
            // CRLF between paragraphs and nothing after the last one.
            drn.DrsSetFlags(true, Drn.DRFLAG_CONVERT_TO_TEXT);
            Assert.True(drn.DrsConvertFile(docx, txt));
            Assert.Equal("First paragraph.\r\nSecond paragraph.", File.ReadAllText(txt));
        }

        [Fact]
        public void ConvertBuffer_ConvertsDocxBytesAndRejectsOthers()
        {
            string docx = WriteDocx("From a buffer.");

            string rtf = drn.DrsConvertBuffer(drn.DrsFileToBytes(docx));
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("From a buffer.", rtf);

            string text;
            // An RTF string given as bytes is not a DOCX package. The call returns null and leaves
            // MSG_BAD_DOCX_FILE with the buffer's own message text.
            Assert.Null(drn.DrsConvertBuffer(drn.DrsStrToBytes("{\\rtf1 not a docx}")));
            Assert.Equal(Drn.MSG_BAD_DOCX_FILE, LastMessage(out text));
            Assert.Equal("Input bytes does not contain DOCX data", text);
        }

        [Fact]
        public void ConvertFile_ReportsMissingShortAndNonDocxInput()
        {
            string text, output = Path.Combine(Root, "out.rtf");
            string small = Path.Combine(Root, "small.txt"), plain = Path.Combine(Root, "plain.txt");
            // "abc" gives MSG_NO_FILE_SIGNATURE. The longer plain text gives MSG_BAD_DOCX_FILE
            // instead.
            File.WriteAllText(small, "abc");
            File.WriteAllText(plain, "Plain text, not a DOCX package.");

            Assert.False(drn.DrsConvertFile(Path.Combine(Root, "missing.docx"), output));
            Assert.Equal(Drn.MSG_FILE_NOT_FOUND, LastMessage(out text));

            Assert.False(drn.DrsConvertFile(small, output));
            Assert.Equal(Drn.MSG_NO_FILE_SIGNATURE, LastMessage(out text));

            Assert.False(drn.DrsConvertFile(plain, output));
            Assert.Equal(Drn.MSG_BAD_DOCX_FILE, LastMessage(out text));
            Assert.Equal("Input file is not a DOCX file", text);
            // A failed conversion must leave no output file behind.
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void PageSetup_ReachesTheRtf()
        {
            string docx = WriteDocx("Paged.");
            // The width and height are in twips: 11906 x 16838.
            drn.DrsSetPaperSize(System.Drawing.Printing.PaperKind.A4, 11906, 16838);
            drn.DrsSetPaperOrient(false);
            drn.DrsSetPageMargin(1000, 1100, 1200, 1300);

            string rtf = drn.DrsConvertBuffer(drn.DrsFileToBytes(docx));

            // With DrsSetPaperOrient(false) the RTF is landscape, so width and height swap:
            // \paperw16838\paperh11906.
            Assert.Contains("\\paperw16838\\paperh11906", rtf);
            Assert.Contains("\\margl1000\\margr1100\\margt1200\\margb1300", rtf);
            Assert.Contains("\\landscape", rtf);
        }

        [Fact]
        public void ExpiredEvaluation_StopsConversion()
        {
            string docx = WriteDocx("Too late.");
            // A start 15 days back makes the evaluation expired. The finally block restores
            // today's date even if an assertion fails.
            SetEvalStart(DateTime.Today.AddDays(-15));
            try
            {
                string text;
                Assert.False(drn.DrsConvertFile(docx, Path.Combine(Root, "out.rtf")));
                Assert.Equal(Drn.MSG_EXPIRED, LastMessage(out text));
                Assert.Equal(4, Drn.DrsGetLicenseStatus());
            }
            finally
            {
                SetEvalStart(DateTime.Today);
            }
        }
    }
}
