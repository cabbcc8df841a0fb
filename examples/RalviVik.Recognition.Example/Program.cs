// Example of the recognition client (023): writes a one-page PDF, opens it on the recognition
// service, finds a text in it and closes it. Argument: the service URL (default
// RecognitionClientFactory.RecognitionServiceDefaultUrl).
using System;
using System.IO;
using System.Text;
using RalviVik.Recognition;

public static class Program
{
	public static int Main(string[] args)
	{
		IRecognitionService client = args.Length > 0
			? RecognitionClientFactory.CreateRecognitionClient(args[0])
			: RecognitionClientFactory.CreateRecognitionClient();

		Guid handle = client.OpenPdf(OnePagePdf("Invoice number 4711"));
		Console.WriteLine("Opened: " + handle);
		Zones found = client.FindTexts(new TextSearches
		{
			FileHandle = handle,
			Searches = new[] { new TextSearch { Id = "number", Text = "4711" } }
		});
		foreach (Zone zone in found.Items)
			Console.WriteLine("Found '{0}' on page {1} at left {2}, top {3}, {4}x{5}", zone.Id, zone.PageIndex, zone.Left, zone.Top, zone.Width, zone.Height);
		client.ClosePdf(handle);
		Console.WriteLine("Closed.");
		return found.Items.Length == 1 ? 0 : 1;
	}

	// A PDF with one uncompressed page that shows the text at 72,700 in 12 point Helvetica.
	private static byte[] OnePagePdf(string text)
	{
		string content = "BT /F1 12 Tf 72 700 Td (" + text + ") Tj ET";
		string[] objects =
		{
			"<< /Type /Catalog /Pages 2 0 R >>",
			"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
			"<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
			"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
		};
		StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
		int[] offsets = new int[objects.Length];
		for (int i = 0; i < objects.Length; i++)
		{
			offsets[i] = pdf.Length;
			pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
		}
		int xref = pdf.Length;
		pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
		foreach (int offset in offsets)
			pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
		pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
		return Encoding.ASCII.GetBytes(pdf.ToString());
	}
}
