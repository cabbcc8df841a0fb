// Example of 018's DOCX converter: writes a small .docx, converts it into RTF (Letter, landscape,
// 1" margins) and into text, and prints both and the converter's last message.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using CalvoTia.DR;

internal static class Program
{
    private static int Main(string[] args)
    {
        string dir = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "drn-example");
        Directory.CreateDirectory(dir);
        string docx = Path.Combine(dir, "sample.docx");
        WriteDocx(docx, "Hello from a DOCX file.", "Second paragraph.");

        Drn drn = new Drn();
        drn.InWebServer = true; // messages go to DrsGetLastMessage instead of message boxes
        // 12240 × 15840 twips at 1440 twips per inch is 8.5 × 11 inches.
        drn.DrsSetPaperSize(System.Drawing.Printing.PaperKind.Letter, 12240, 15840); // twips
        drn.DrsSetPaperOrient(false);
        // 1440 twips on each side is one inch.
        drn.DrsSetPageMargin(1440, 1440, 1440, 1440);

        bool ok = drn.DrsConvertFile(docx, Path.Combine(dir, "sample.rtf"));
        Report(drn, "RTF", ok, Path.Combine(dir, "sample.rtf"));

        drn.DrsSetFlags(true, Drn.DRFLAG_CONVERT_TO_TEXT);
        ok = drn.DrsConvertFile(docx, Path.Combine(dir, "sample.txt"));
        Report(drn, "text", ok, Path.Combine(dir, "sample.txt"));
        // The exit code reflects only the text conversion; a failed RTF conversion alone still
        // gives 0.
        return ok ? 0 : 1;
    }

    private static void Report(Drn drn, string kind, bool ok, string file)
    {
        string msg, debug;
        int id = drn.DrsGetLastMessage(out msg, out debug);
        Console.WriteLine("--- " + kind + ": " + (ok ? "converted" : "failed") + ", last message " + id + " " + msg);
        // The output file is read only when the conversion succeeded.
        if (ok)
            Console.WriteLine(File.ReadAllText(file));
    }

    private static void WriteDocx(string file, params string[] paragraphs)
    {
        StringBuilder body = new StringBuilder();
        foreach (string p in paragraphs)
            body.Append("<w:p><w:r><w:t>").Append(p).Append("</w:t></w:r></w:p>");

        // ZipFile.Open in Create mode throws if the file exists. File.Delete does nothing when the
        // file is missing.
        File.Delete(file);
        using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
        {
            Add(zip, "[Content_Types].xml",
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                + "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
            Add(zip, "_rels/.rels",
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
            Add(zip, "word/document.xml",
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                + body + "</w:body></w:document>");
        }
    }

    private static void Add(ZipArchive zip, string name, string content)
    {
        // The entries are written as UTF-8 without a byte-order mark.
        using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            w.Write(content);
    }
}
