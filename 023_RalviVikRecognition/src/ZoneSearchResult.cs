/*
 * Holds one entry of a RecognizeAndFindTexts result: an Id, the text, any error message and a
 * Zones collection.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace RalviVik.Recognition
{
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class ZoneSearchResult
	{
		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string Text { get; set; }
		[DataMember]
		public string Error { get; set; }
		[DataMember]
		public Zones Zones { get; set; }
	}
}
