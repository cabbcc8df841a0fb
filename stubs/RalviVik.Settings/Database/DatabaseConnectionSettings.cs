// Stand-in for RalviVik.Settings.DatabaseConnectionSettings of the maker's settings library: a database
// connection as the settings service keeps it.
using System;

namespace RalviVik.Settings
{
	public class DatabaseConnectionSettings
	{
		public Guid Guid { get; set; }
		/// <summary>Null until the settings service has stored the connection.</summary>
		public int? ID { get; set; }
		public string Name { get; set; }
		public string Explanation { get; set; }
	}
}
