using System.Text;

namespace RalviVik.Recognition.Tests
{
	/// <summary>Writes small uncompressed PDFs: one page per entry, each text line placed at x, y in 12 point.</summary>
	internal static class TestPdf
	{
		public static byte[] Create(params (int X, int Y, string Text)[][] pages)
		{
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			// Three shared objects (catalog, page tree, font), then a page and its content stream
			// for each page. Two pages give 7 objects, with page p at 4 + 2p and its stream at 5 +
			// 2p.
			int objects = 3 + 2 * pages.Length;
			// Sized objects + 1 so that the index equals the object number. Slot 0 stays for the
			// free entry at the head of the table.
			int[] offsets = new int[objects + 1];
			string kids = "";
			for (int p = 0; p < pages.Length; p++)
				kids += (4 + 2 * p) + " 0 R ";

			Append(pdf, offsets, 1, "<< /Type /Catalog /Pages 2 0 R >>");
			Append(pdf, offsets, 2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Length + " >>");
			Append(pdf, offsets, 3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
			for (int p = 0; p < pages.Length; p++)
			{
				StringBuilder content = new StringBuilder();
				foreach (var line in pages[p])
					content.Append("BT /F1 12 Tf ").Append(line.X).Append(' ').Append(line.Y).Append(" Td (").Append(line.Text).Append(") Tj ET\n");
				Append(pdf, offsets, 4 + 2 * p, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents " + (5 + 2 * p) + " 0 R /Resources << /Font << /F1 3 0 R >> >> >>");
				Append(pdf, offsets, 5 + 2 * p, "<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
			}
			// Offsets are character counts. They equal byte offsets only because the output is
			// encoded as ASCII, one byte per character.
			int xref = pdf.Length;
			pdf.Append("xref\n0 ").Append(objects + 1).Append("\n0000000000 65535 f \n");
			for (int i = 1; i <= objects; i++)
				pdf.Append(offsets[i].ToString("D10")).Append(" 00000 n \n");
			pdf.Append("trailer\n<< /Size ").Append(objects + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			return Encoding.ASCII.GetBytes(pdf.ToString());
		}

		private static void Append(StringBuilder pdf, int[] offsets, int number, string body)
		{
			offsets[number] = pdf.Length;
			pdf.Append(number).Append(" 0 obj\n").Append(body).Append("\nendobj\n");
		}
	}
}
