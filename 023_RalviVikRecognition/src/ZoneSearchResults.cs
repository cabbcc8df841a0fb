/*
 * Wraps the array of ZoneSearchResult entries returned by RecognizeAndFindTexts.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace RalviVik.Recognition
{
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class ZoneSearchResults
	{
		[DataMember]
		public ZoneSearchResult[] Results
		{
			get;
			set;
		}
	}
}
