using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality is by ID. GetHashCode is derived from ID, so equal rules land in the same
    /// hash bucket. DWSubstitutionRuleComparer may also be used for sets and dictionaries.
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
            return this.ID.GetHashCode();
        }
    }
}
