using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality is by ID. GetHashCode stays reference-based, so equal rules can land in different
    /// hash buckets. Use DWSubstitutionRuleComparer for sets and dictionaries.
    /// </summary>
    [Serializable]
    public class DWSubstitutionRule : IExternalEntity
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public override bool Equals(object obj)
        {
            DWSubstitutionRule o = obj as DWSubstitutionRule;
            if (o != null)
            {
                return this.ID == o.ID;
            }
            return base.Equals(obj);
        }
        public override string ToString()
        {
            return this.Name;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
