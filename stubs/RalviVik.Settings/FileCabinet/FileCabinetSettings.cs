// Stand-in for RalviVik.FileCabinet.Settings.FileCabinetSettings of the maker's settings library: a file
// cabinet's settings as the settings service hands them out.
using System;

namespace RalviVik.FileCabinet.Settings
{
	public class FileCabinetSettings
	{
		public Guid Guid { get; set; }
		public string Name { get; set; }
	}
}
