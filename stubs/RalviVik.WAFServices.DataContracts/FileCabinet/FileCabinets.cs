// Stand-in for RalviVik.WAFServices.DataContracts.FileCabinet (maker's WAF services data contracts): a file
// cabinet as the settings service hands it out (header, options, fields), its header alone, and the query
// that selects them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.FileCabinet
{
	/// <summary>Selects one file cabinet by its Guid, or all when the Guid is not set.</summary>
	[DataContract]
	public class FileCabinetQuery
	{
		[DataMember] public Guid Guid { get; set; }
	}

	[DataContract]
	public class FileCabinetHeader
	{
		[DataMember] public Guid Guid { get; set; }
		[DataMember] public string Name { get; set; }
	}

	[DataContract]
	public enum VersionManagement
	{
		[EnumMember] None,
		[EnumMember] Basic,
		[EnumMember] Advanced
	}

	[DataContract]
	public class FileCabinetOptions
	{
		/// <summary>Whether the cabinet may hold the satellite documents of another cabinet.</summary>
		[DataMember] public bool CanBeUsedAsSatellite { get; set; }
		[DataMember] public VersionManagement VersionManagement { get; set; }
	}

	/// <summary>The type of a file cabinet field, under the names of the settings library's RalviVikType.</summary>
	[DataContract]
	public enum DWFieldType
	{
		[EnumMember] SINGLELINE,
		[EnumMember] LONGTEXT,
		[EnumMember] INT,
		[EnumMember] DATE,
		[EnumMember] MULTIKEYWORD,
		[EnumMember] Integer,
		[EnumMember] Decimal,
		[EnumMember] Float,
		[EnumMember] Date,
		[EnumMember] DateTime,
		[EnumMember] LargeText,
		[EnumMember] MemoNoHistory,
		[EnumMember] KeywordList,
		[EnumMember] Annotations
	}

	/// <summary>A field of a file cabinet: its display name, database column and type.</summary>
	[DataContract]
	public class Field
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public string DBName { get; set; }
		[DataMember] public DWFieldType DWType { get; set; }
		[DataMember] public int DigitsAfterDecimalPoint { get; set; }
		/// <summary>False for the cabinet's system fields.</summary>
		[DataMember] public bool UserDefined { get; set; }
	}

	[DataContract]
	public class FileCabinetDefinition
	{
		public FileCabinetDefinition()
		{
			Header = new FileCabinetHeader();
			Options = new FileCabinetOptions();
			Fields = new List<Field>();
		}

		[DataMember] public Guid Guid { get; set; }
		[DataMember] public FileCabinetHeader Header { get; set; }
		[DataMember] public FileCabinetOptions Options { get; set; }
		[DataMember] public List<Field> Fields { get; set; }
	}
}
