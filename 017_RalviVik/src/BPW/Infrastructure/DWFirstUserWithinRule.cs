/*
 * Pairs a rule id with the first user found for it, so hash-based collections match or deduplicate
 * these entries by rule alone.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality is by RuleID. Hashing is by RuleID.
    /// </summary>
    [Serializable]
    public class DWFirstUserWithinRule
    {
        public Guid RuleID { get; set; }
        public DWUser FirstUser { get; set; }
        public override bool Equals(object obj)
        {
            DWFirstUserWithinRule o = obj as DWFirstUserWithinRule;
            if (o != null)
            {
                return this.RuleID == o.RuleID;
            }
            // Anything that is not a DWFirstUserWithinRule, including null, falls back to
            // reference equality and so compares unequal.
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return this.RuleID.GetHashCode();
        }
    }
}
