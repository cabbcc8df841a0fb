// Stand-in for RalviVik.Settings.Organization.Substitutions.SubstitutionRule of the maker's settings library:
// a rule of a substitution list as the settings service keeps it.
using System;

namespace RalviVik.Settings.Organization.Substitutions
{
	public class SubstitutionRule
	{
		public Guid Guid { get; set; }
		/// <summary>Null until the settings service has stored the rule.</summary>
		public int? ID { get; set; }
		public string Name { get; set; }
	}
}
