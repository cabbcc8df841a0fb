// Stand-in for the recognition server's service, which can't be had: it keeps the opened PDFs as
// sessions in memory and answers each operation from their uncompressed text (see PdfText). Text
// zones are read from the strings placed inside them; barcodes and tables are not recognized (their
// zones answer with an error), and the table, config and metadata-schema operations carry no
// definitions here, so they answer with empty results for an open session.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using RalviVik.Jobs.Config;
using RalviVik.Recognition;
using RalviVik.Recognition.Deprecated;

namespace RalviVik.RecognitionServer
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class RecognitionService : IRecognitionService
	{
		private readonly ConcurrentDictionary<Guid, byte[]> sessions = new ConcurrentDictionary<Guid, byte[]>();

		public Guid OpenPdf(byte[] pdfFile)
		{
			if (!PdfText.IsPdf(pdfFile))
				throw new FaultException("The file is not a PDF document.");
			Guid handle = Guid.NewGuid();
			sessions[handle] = pdfFile;
			return handle;
		}

		public Guid OpenPdfWithoutBarcodes(byte[] pdfFile)
		{
			return OpenPdf(pdfFile);
		}

		public XmlMetadata OpenPdfWithMetadataWithoutBarcodes(byte[] pdfFile, bool getXmlOriginal)
		{
			return OpenPdfWithMetadata(pdfFile, getXmlOriginal);
		}

		// The XML travelling with the PDF is taken from its uncompressed XMP packet, if it has one.
		public XmlMetadata OpenPdfWithMetadata(byte[] pdfFile, bool getXmlOriginal)
		{
			Guid handle = OpenPdf(pdfFile);
			XmlMetadata metadata = new XmlMetadata { ContainerHandle = handle, Items = new Item[0], Categories = new string[0], Namespaces = new string[0] };
			if (getXmlOriginal)
			{
				Match xmp = Regex.Match(System.Text.Encoding.UTF8.GetString(pdfFile), @"<x:xmpmeta.*?</x:xmpmeta>", RegexOptions.Singleline);
				if (xmp.Success)
					metadata.XmlDocument = xmp.Value;
			}
			return metadata;
		}

		public XmlMetadata GetMetadataSchema(string xmlTypeId)
		{
			return new XmlMetadata { DocumentTypeId = xmlTypeId, Items = new Item[0], Categories = new string[0], Namespaces = new string[0] };
		}

		public void ClosePdf(Guid fileHandle)
		{
			byte[] removed;
			if (!sessions.TryRemove(fileHandle, out removed))
				throw UnknownHandle(fileHandle);
		}

		public ZoneResults RecognizeZones(Zones zones)
		{
			List<List<PdfTextItem>> pages = Pages(zones.FileHandle);
			return new ZoneResults { Results = (zones.Items ?? new Zone[0]).Select(z => Recognize(pages, z)).ToArray() };
		}

		public Zones FindTexts(TextSearches searches)
		{
			List<List<PdfTextItem>> pages = Pages(searches.FileHandle);
			return new Zones
			{
				FileHandle = searches.FileHandle,
				Items = (searches.Searches ?? new TextSearch[0]).SelectMany(s => Find(pages, s)).ToArray()
			};
		}

		public MultipageTableResult FindTable(TableSearch search)
		{
			Pages(search.FileHandle);
			return new MultipageTableResult { PageTableResults = new TableZoneResult[0] };
		}

		public ZoneSearchResults RecognizeAndFindTexts(ZoneSearches searches)
		{
			List<List<PdfTextItem>> pages = Pages(searches.FileHandle);
			List<ZoneSearchResult> results = new List<ZoneSearchResult>();
			foreach (ZoneSearch search in searches.Searches ?? new ZoneSearch[0])
			{
				ZoneSearchResult result = new ZoneSearchResult();
				if (search.Zone != null)
				{
					ZoneResult zone = Recognize(pages, search.Zone);
					result.Id = zone.Id;
					result.Error = zone.Error;
					TextZoneResult text = zone as TextZoneResult;
					if (text != null)
						result.Text = text.Text;
				}
				if (search.TextSearch != null)
				{
					if (result.Id == null)
						result.Id = search.TextSearch.Id;
					result.Zones = new Zones { FileHandle = searches.FileHandle, Items = Find(pages, search.TextSearch).ToArray() };
				}
				results.Add(result);
			}
			return new ZoneSearchResults { Results = results.ToArray() };
		}

		public TargetFields ProcessRecognitionConfig(Guid fileHandle, RecognizeActConfig recognitionConfig)
		{
			Pages(fileHandle);
			return new TargetFields { Values = new List<FieldValue>() };
		}

		private List<List<PdfTextItem>> Pages(Guid fileHandle)
		{
			byte[] pdf;
			if (!sessions.TryGetValue(fileHandle, out pdf))
				throw UnknownHandle(fileHandle);
			return PdfText.ReadPages(pdf);
		}

		private static FaultException UnknownHandle(Guid fileHandle)
		{
			return new FaultException("Unknown file handle " + fileHandle + ".");
		}

		private static int PageNumber(int count, int index, bool reverse)
		{
			return reverse ? count - 1 - index : index;
		}

		private static ZoneResult Recognize(List<List<PdfTextItem>> pages, Zone zone)
		{
			int page = PageNumber(pages.Count, zone.PageIndex, zone.ReversePageOrder);
			if (zone.ZoneType != ZoneType.Text)
				return new TextZoneResult { Id = zone.Id, Error = zone.ZoneType + " zones are not recognized by this server.", ErrorCode = "NotSupported" };
			if (page < 0 || page >= pages.Count)
				return new TextZoneResult { Id = zone.Id, Error = "The page " + zone.PageIndex + " does not exist.", ErrorCode = "PageIndex" };
			IEnumerable<string> inside = pages[page]
				.Where(i => i.Left >= zone.Left && i.Top >= zone.Top
					&& i.Left + i.WidthOf(i.Text.Length) <= zone.Left + zone.Width && i.Top + i.Height <= zone.Top + zone.Height)
				.Select(i => i.Text);
			return new TextZoneResult { Id = zone.Id, Text = string.Join(" ", inside) };
		}

		private static IEnumerable<Zone> Find(List<List<PdfTextItem>> pages, TextSearch search)
		{
			List<Zone> found = new List<Zone>();
			if (string.IsNullOrEmpty(search.Text))
				return found;
			for (int n = (int)search.StartPageIndex; n < pages.Count; n++)
			{
				int page = PageNumber(pages.Count, n, search.ReversePageOrder);
				IEnumerable<PdfTextItem> items = search.ReverseSearchDirection ? Enumerable.Reverse(pages[page]) : pages[page];
				foreach (PdfTextItem item in items)
				{
					int at = item.Text.IndexOf(search.Text, StringComparison.Ordinal);
					if (at < 0)
						continue;
					found.Add(new Zone
					{
						Id = search.Id, PageIndex = page, Top = item.Top, Height = item.Height,
						Left = item.Left + item.WidthOf(at), Width = item.WidthOf(search.Text.Length)
					});
					if (!search.FindAllOccurrences)
						return found;
				}
				if (search.StartPageOnly)
					break;
			}
			return found;
		}
	}
}
