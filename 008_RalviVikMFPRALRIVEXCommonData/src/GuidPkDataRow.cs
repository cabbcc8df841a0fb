using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// This class represents a base class for all rows
	/// whose pk is a guid.
	/// </summary>
	[Serializable()]
	public abstract class GuidPkDataRow : TypedDataRow
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataRowBuilder">the data row builder</param>
		public GuidPkDataRow(DataRowBuilder dataRowBuilder) : base(dataRowBuilder)
		{
		}

		/// <summary>
		/// Returns the guid of the row.
		/// </summary>
		public Guid Guid
		{
			get
			{
				return base.getGuid("GUID");
			}
			set
			{
				// Assigning Guid.Empty stores DBNull, which a primary key column will not accept.
				base.setNewGuid("GUID", value);
			}
		}
	}
}
