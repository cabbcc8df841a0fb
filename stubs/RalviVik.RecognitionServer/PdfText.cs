// Stand-in for the recognition server's PDF reading, which can't be had: it reads the text of a
// PDF's uncompressed content streams (each stream that draws text is taken as one page, in file
// order), with each string's place from the Td/TD/Tm moves and its size from Tf. Compressed
// streams, fonts and images are not read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace RalviVik.RecognitionServer
{
	internal sealed class PdfTextItem
	{
		public int PageIndex;
		public string Text;
		public double X, Y, Size;
		public double PageHeight;

		public int Left { get { return (int)X; } }
		public int Top { get { return (int)(PageHeight - Y - Size); } }
		public int Height { get { return (int)Math.Ceiling(Size); } }
		// Without font metrics a character is taken as half the font size wide.
		public int WidthOf(int chars) { return (int)Math.Ceiling(chars * Size / 2); }
	}

	internal static class PdfText
	{
		private static readonly Regex StreamRx = new Regex(@"stream\r?\n(.*?)endstream", RegexOptions.Singleline);
		private static readonly Regex MediaBoxRx = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
		private static readonly Regex TokenRx = new Regex(@"\((?:\\.|[^\\)])*\)|\[|\]|[^\s\[\]()<>]+", RegexOptions.Singleline);
		private static readonly Regex NumberRx = new Regex(@"^[-+]?(\d+\.?\d*|\.\d+)$");

		public static bool IsPdf(byte[] data)
		{
			return data != null && data.Length > 5 && Latin1(data, 5) == "%PDF-";
		}

		public static List<List<PdfTextItem>> ReadPages(byte[] data)
		{
			string pdf = Latin1(data, data.Length);
			double pageHeight = 792;
			Match box = MediaBoxRx.Match(pdf);
			if (box.Success)
				pageHeight = Num(box.Groups[4].Value) - Num(box.Groups[2].Value);

			List<List<PdfTextItem>> pages = new List<List<PdfTextItem>>();
			foreach (Match stream in StreamRx.Matches(pdf))
			{
				List<PdfTextItem> items = ReadContent(stream.Groups[1].Value, pages.Count, pageHeight);
				if (items != null)
					pages.Add(items);
			}
			return pages;
		}

		// Returns null when the stream holds no text object.
		private static List<PdfTextItem> ReadContent(string content, int pageIndex, double pageHeight)
		{
			List<PdfTextItem> items = null;
			List<string> operands = new List<string>();
			double lineX = 0, lineY = 0, size = 12;
			foreach (Match m in TokenRx.Matches(content))
			{
				string t = m.Value;
				if (t[0] == '(' || t[0] == '/' || t == "[" || t == "]" || NumberRx.IsMatch(t))
				{
					operands.Add(t);
					continue;
				}
				int n = operands.Count;
				switch (t)
				{
					case "BT":
						lineX = lineY = 0;
						if (items == null)
							items = new List<PdfTextItem>();
						break;
					case "Tf":
						if (n >= 1) size = Num(operands[n - 1]);
						break;
					case "Td":
					case "TD":
						if (n >= 2) { lineX += Num(operands[n - 2]); lineY += Num(operands[n - 1]); }
						break;
					case "Tm":
						if (n >= 6) { lineX = Num(operands[n - 2]); lineY = Num(operands[n - 1]); }
						break;
					case "T*":
						lineY -= size * 1.2;
						break;
					case "Tj":
					case "TJ":
					case "'":
					case "\"":
						if (t == "'" || t == "\"")
							lineY -= size * 1.2;
						StringBuilder text = new StringBuilder();
						foreach (string o in operands)
							if (o[0] == '(')
								text.Append(Unescape(o.Substring(1, o.Length - 2)));
						if (items != null && text.Length > 0)
							items.Add(new PdfTextItem { PageIndex = pageIndex, Text = text.ToString(), X = lineX, Y = lineY, Size = size, PageHeight = pageHeight });
						break;
				}
				operands.Clear();
			}
			return items;
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					default:
						if (c >= '0' && c <= '7')
						{
							int code = 0, k = 0;
							while (k < 3 && i < s.Length && s[i] >= '0' && s[i] <= '7')
							{
								code = code * 8 + (s[i] - '0');
								i++; k++;
							}
							i--;
							sb.Append((char)code);
						}
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		private static double Num(string s)
		{
			return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private static string Latin1(byte[] data, int count)
		{
			return Encoding.GetEncoding(28591).GetString(data, 0, count);
		}
	}
}
