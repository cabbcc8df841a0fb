/*
 * Holds a named, serializable list of substitution rules, compared and hashed by ID alone.
 */
using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
	[Serializable]
	public class DWSubstitutionList
	{
		public Guid ID { get; set; }

		public string Name { get; set; }

		public List<DWSubstitutionRule> Rules { get; set; }

		public override bool Equals(object obj)
		{
			if (obj is DWSubstitutionList)
			{
				return this.ID.Equals((obj as DWSubstitutionList).ID);
			}
			// Null and objects of other types fall to reference equality and compare unequal.
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
}
