// Stand-in for the DevExpress data library's enums and data-controller switch (DevExpress.Data), a
// third-party library no registry serves: the values the dictation client (033) uses.
namespace DevExpress.Data
{
	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}

	/// <summary>The value type of a column whose values the program supplies (not bound to a field).</summary>
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal,
		DateTime,
		String,
		Boolean,
		Object
	}

	/// <summary>Data controller settings shared by all views.</summary>
	public static class CurrencyDataController
	{
		/// <summary>When set, views don't check that their data source is changed on the UI thread only.</summary>
		public static bool DisableThreadingProblemsDetection { get; set; }
	}
}
