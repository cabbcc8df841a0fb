using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using RalviVik.Jobs.Config;
using RalviVik.Recognition.Deprecated;
using RalviVik.RecognitionServer;
using Xunit;

namespace RalviVik.Recognition.Tests
{
	/// <summary>
	/// The recognition client from RecognitionClientFactory against the stand-in recognition server
	/// on 127.0.0.1, on a port that is free at run time.
	/// </summary>
	public class RecognitionClientTests : IDisposable
	{
		private readonly string url;
		private readonly RecognitionHost host;
		private readonly IRecognitionService client;

		private static readonly byte[] Invoice = TestPdf.Create(
			new[] { (72, 700, "Invoice number 4711"), (72, 600, "Total 99.50 EUR") },
			new[] { (100, 500, "Page two: total 12.00 EUR") });

		public RecognitionClientTests()
		{
			// Port 0 lets the system pick a free port; it is released at once so the host can bind
			// it, though another process could take it in between.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			url = "http://127.0.0.1:" + port + "/RecognitionService";
			host = RecognitionHost.Start(url);
			client = RecognitionClientFactory.CreateRecognitionClient(url);
		}

		public void Dispose()
		{
			host.Dispose();
		}

		[Fact]
		public void OpenFindAndClose_ThroughTheDefaultUrl()
		{
			string defaultUrl = RecognitionClientFactory.RecognitionServiceDefaultUrl;
			// The default URL is static; it is restored in finally so other tests keep theirs.
			RecognitionClientFactory.RecognitionServiceDefaultUrl = url;
			try
			{
				IRecognitionService defaultClient = RecognitionClientFactory.CreateRecognitionClient();
				Guid handle = defaultClient.OpenPdf(Invoice);

				Zones found = defaultClient.FindTexts(new TextSearches
				{
					FileHandle = handle,
					Searches = new[]
					{
						new TextSearch { Id = "number", Text = "4711" },
						new TextSearch { Id = "absent", Text = "Delivery note" }
					}
				});

				// "absent" finds nothing and adds no zone.
				Zone zone = Assert.Single(found.Items);
				Assert.Equal("number", zone.Id);
				Assert.Equal(0, zone.PageIndex);
				// "4711" follows the 15 characters of "Invoice number ": 72 + 15 * 6 = 162.
				Assert.Equal(72 + 15 * 6, zone.Left);
				// The baseline y of 700 becomes a top-down 80: 792 - 700 - 12.
				Assert.Equal(792 - 700 - 12, zone.Top);
				defaultClient.ClosePdf(handle);
			}
			finally
			{
				RecognitionClientFactory.RecognitionServiceDefaultUrl = defaultUrl;
			}
		}

		[Fact]
		public void FindTexts_FollowsThePageOptions()
		{
			Guid handle = client.OpenPdfWithoutBarcodes(Invoice);

			// "otal" matches "Total" on page 0 and "total" on page 1.
			Zones all = client.FindTexts(new TextSearches { FileHandle = handle, Searches = new[] { new TextSearch { Id = "t", Text = "otal", FindAllOccurrences = true } } });
			Zones fromLast = client.FindTexts(new TextSearches { FileHandle = handle, Searches = new[] { new TextSearch { Id = "t", Text = "otal", ReversePageOrder = true } } });
			// "Invoice" is only on page 0, so starting and staying on page 1 finds nothing.
			Zones secondOnly = client.FindTexts(new TextSearches { FileHandle = handle, Searches = new[] { new TextSearch { Id = "t", Text = "Invoice", StartPageIndex = 1, StartPageOnly = true } } });

			Assert.Equal(new[] { 0, 1 }, all.Items.Select(z => z.PageIndex));
			Assert.Equal(1, Assert.Single(fromLast.Items).PageIndex);
			Assert.Empty(secondOnly.Items);
			client.ClosePdf(handle);
		}

		[Fact]
		public void RecognizeZones_ReadsTheTextInsideEachZone()
		{
			Guid handle = client.OpenPdf(Invoice);
			Zones zones = new Zones
			{
				FileHandle = handle,
				Items = new[]
				{
					new Zone { Id = "total", PageIndex = 0, Left = 60, Top = 170, Width = 200, Height = 40 },
					new Zone { Id = "last", PageIndex = 0, ReversePageOrder = true, Left = 0, Top = 0, Width = 612, Height = 792 },
					new Zone { Id = "missing", PageIndex = 5, Width = 10, Height = 10 },
					new Zone { Id = "code", ZoneType = ZoneType.Barcode, Width = 10, Height = 10 }
				}
			};

			ZoneResults results = client.RecognizeZones(zones);
			ZoneSearchResults combined = client.RecognizeAndFindTexts(new ZoneSearches
			{
				FileHandle = handle,
				Searches = new[] { new ZoneSearch { Zone = zones.Items[0], TextSearch = new TextSearch { Id = "find", Text = "99.50" } } }
			});

			// Results come back in the order of the zones.
			TextZoneResult[] texts = results.Results.Cast<TextZoneResult>().ToArray();
			Assert.Equal("Total 99.50 EUR", texts[0].Text);
			Assert.Equal("Page two: total 12.00 EUR", texts[1].Text);
			Assert.NotNull(texts[2].Error);
			Assert.NotNull(texts[3].Error);
			Assert.Equal("Total 99.50 EUR", combined.Results[0].Text);
			Assert.Equal(0, Assert.Single(combined.Results[0].Zones.Items).PageIndex);
			client.ClosePdf(handle);
		}

		[Fact]
		public void WrappedAndDefinitionOperations_AreCarried()
		{
			XmlMetadata opened = client.OpenPdfWithMetadata(Invoice, true);
			XmlMetadata schema = client.GetMetadataSchema("invoice");
			TargetFields fields = client.ProcessRecognitionConfig(opened.ContainerHandle, new RecognizeActConfig());
			MultipageTableResult table = client.FindTable(new TableSearch { FileHandle = opened.ContainerHandle, TableDef = new TableDef(), FirstAnchor = new Anchor() });
			Zones found = client.FindTexts(new TextSearches { FileHandle = opened.ContainerHandle, Searches = new[] { new TextSearch { Id = "n", Text = "Invoice" } } });

			Assert.NotEqual(Guid.Empty, opened.ContainerHandle);
			Assert.Equal("invoice", schema.DocumentTypeId);
			Assert.NotNull(fields.Values);
			Assert.NotNull(table.PageTableResults);
			Assert.Single(found.Items);
			client.ClosePdf(opened.ContainerHandle);
		}

		[Fact]
		public void MetadataWithAGroup_IsSerialized()
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(XmlMetadata));
			MemoryStream stream = new MemoryStream();
			// A round trip checks that an ItemGroup in the Item array keeps its type and
			// GroupType.
			serializer.WriteObject(stream, new XmlMetadata { Items = new Item[] { new ItemGroup { Name = "rows", GroupType = ItemGroupType.TableRows } } });
			stream.Position = 0;
			ItemGroup group = (ItemGroup)((XmlMetadata)serializer.ReadObject(stream)).Items.Single();
			Assert.Equal(ItemGroupType.TableRows, group.GroupType);
		}

		[Fact]
		public void UnknownOrClosedSession_IsRefused()
		{
			Guid handle = client.OpenPdf(Invoice);
			client.ClosePdf(handle);
			TextSearches search = new TextSearches { FileHandle = handle, Searches = new[] { new TextSearch { Id = "n", Text = "4711" } } };

			Assert.ThrowsAny<Exception>(() => client.FindTexts(search));
			Assert.ThrowsAny<Exception>(() => client.ClosePdf(Guid.NewGuid()));
			// Three bytes are no PDF; the next line shows the server still opens a valid one after
			// these refusals.
			Assert.ThrowsAny<Exception>(() => client.OpenPdf(new byte[] { 1, 2, 3 }));
			Assert.NotEqual(Guid.Empty, client.OpenPdf(Invoice));
		}
	}
}
