/*
 * Defines the zone geometry sent to RecognizeZones and the results that come back. Zones pairs a
 * file handle with Zone rectangles, each giving a page index, position, size and type, and
 * TableZone adds column definitions. Each ZoneResult carries an Id plus optional error text and
 * code, and its subclasses add text, barcode, date, numeric or table data. Tables nest: a
 * TableZoneResult holds rows, and each row is itself a ZoneResult whose Columns hold further
 * ZoneResults. MultipageTableResult, returned by FindTable, holds an array of TableZoneResult.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace RalviVik.Recognition
{
	/// <summary>
	/// Results, Columns and similar arrays are typed with this abstract base. Each concrete
	/// subclass sent through them must therefore be registered with KnownType.
	/// </summary>
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(TextZoneResult))]
	[KnownType(typeof(BarcodeZoneResult))]
    [KnownType(typeof(BarcodesZoneResult))]
	[KnownType(typeof(TableZoneResult))]
	public abstract class ZoneResult
	{
		[DataMember]
		public string Id
		{
			get;
			set;
		}

		[DataMember]
		public string Error
		{
			get;
			set;
		}

        [DataMember]
        public string ErrorCode
        {
            get;
            set;
        }
    }

	/// <summary>
	/// Lets the Zone-typed StartAnchor, EndAnchor and Table properties carry a TableZone instance.
	/// </summary>
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(TableZone))]
	public class TableZoneResult : ZoneResult
	{
		[DataMember]
		public TableRowResult[] Rows
		{
			get;
			set;
		}

		[DataMember]
		public Zone StartAnchor
		{
			get;
			set;
		}

		[DataMember]
		public Zone EndAnchor
		{
			get;
			set;
		}

		[DataMember]
		public Zone Table
		{
			get;
			set;
		}
	}

	/// <summary>
	/// A row is itself a ZoneResult, so it can report its own Id and Error. PageIndex, Top and
	/// Height place the row on the page.
	/// </summary>
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TableRowResult : ZoneResult
	{
		[DataMember]
		public ZoneResult[] Columns
		{
			get;
			set;
		}

		[DataMember]
		public int PageIndex { get; set; }

		[DataMember]
		public int Height { get; set; }

		[DataMember]
		public int Top { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class MultipageTableResult
	{
		[DataMember]
		public TableZoneResult[] PageTableResults
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TextZoneResult : ZoneResult
	{
		[DataMember]
		public string Text
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class DateTimeZoneResult : ZoneResult
	{
		[DataMember]
		public DateTime Value
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class NumericZoneResult : ZoneResult
	{
		/// <summary>
		/// Uses decimal, unlike the double used by NumericFieldValue and XmlNumericItem.
		/// </summary>
		[DataMember]
		public decimal Value
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class BarcodeZoneResult : ZoneResult
	{
		[DataMember]
		public string Value
		{
			get;
			set;
		}

		[DataMember]
		public string BarcodeType
		{
			get;
			set;
		}
	}

    /// <summary>
    /// Holds several barcodes from one zone, each with its own value and type.
    /// </summary>
    [DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
    public class BarcodesZoneResult : ZoneResult
    {
        [DataMember]
        public BarcodeZoneResult[] Values
        {
            get;
            set;
        }
    }

    [DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class ZoneResults
	{
		[DataMember]
		public ZoneResult[] Results
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition", Name = "ZoneType")]
	public enum ZoneType
	{
		[EnumMember]
		Text,
		[EnumMember]
		Barcode,
		[EnumMember]
		Table
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class Zone
	{
		[DataMember]
		public string Id
		{
			get;
			set;
		}

		[DataMember]
		public int PageIndex
		{
			get;
			set;
		}

		[DataMember]
		public bool ReversePageOrder
		{
			get;
			set;
		}

		[DataMember]
		public int Top
		{
			get;
			set;
		}

		[DataMember]
		public int Left
		{
			get;
			set;
		}

		[DataMember]
		public int Width
		{
			get;
			set;
		}

		[DataMember]
		public int Height
		{
			get;
			set;
		}

		/// <summary>
		/// IsRequired = false means a Zone sent without ZoneType deserializes with the zero value,
		/// which is Text.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ZoneType ZoneType
		{
			get;
			set;
		}
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TableZone : RalviVik.Recognition.Zone
	{
		[DataMember]
		public RalviVik.Jobs.Config.ColumnDef[] ColumnDefinitions
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Lets Items, which is typed as Zone, carry TableZone instances.
	/// </summary>
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(TableZone))]
	public class Zones
	{
		[DataMember]
		public Guid FileHandle
		{
			get;
			set;
		}

		[DataMember]
		public Zone[] Items
		{
			get;
			set;
		}
	}
}
