/*
 * Defines the request for RecognizeAndFindTexts. One file handle is shared by all entries, and
 * each entry pairs a Zone to recognize with a TextSearch.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace RalviVik.Recognition
{
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class ZoneSearch
	{
		[DataMember]
		public Zone Zone { get; set; }
		[DataMember]
		public TextSearch TextSearch { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class ZoneSearches
	{
		[DataMember]
		public Guid FileHandle
		{
			get;
			set;
		}

		[DataMember]
		public ZoneSearch[] Searches
		{
			get;
			set;
		}
	}
}
