/*
 * Describes a text search on an opened PDF and the batch of such searches sent to FindTexts.
 * TextSearch defines value equality over its search options.
 */
using System;

using System.Runtime.Serialization;

namespace RalviVik.Recognition
{
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TextSearch
	{
		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Text { get; set; }

		[DataMember]
		public bool FindAllOccurrences { get; set; }

		[DataMember]
		public uint StartPageIndex { get; set; }

		[DataMember]
		public bool ReversePageOrder { get; set; }

		[DataMember]
		public bool StartPageOnly { get; set; }

		[DataMember]
		public bool ReverseSearchDirection { get; set; }

		/// <summary>
		/// Hashes Text only, and a null Text gives 0. This matches Equals, because equal searches
		/// always have equal Text.
		/// </summary>
		public override int GetHashCode()
		{
			if (Text == null)
			{
				return 0;
			}
			return Text.GetHashCode();
		}

        /// <summary>
        /// Compares every option except Id. Two searches with different Ids but the same text and
        /// flags therefore count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TextSearch o = obj as TextSearch;
            return o != null
                && Text == o.Text
                && ReversePageOrder == o.ReversePageOrder
                && StartPageOnly == o.StartPageOnly
                && StartPageIndex == o.StartPageIndex
                && ReverseSearchDirection == o.ReverseSearchDirection
                && FindAllOccurrences == o.FindAllOccurrences;
        }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TextSearches
	{
		[DataMember]
		public Guid FileHandle
		{
			get;
			set;
		}

		[DataMember]
		public TextSearch[] Searches
		{
			get;
			set;
		}
	}
}
