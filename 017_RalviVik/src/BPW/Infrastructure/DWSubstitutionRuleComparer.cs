using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality and hashing go by ID, so they agree with each other. Ordering goes by Name.
    /// </summary>
    [Serializable]
    public class DWSubstitutionRuleComparer : IEqualityComparer<DWSubstitutionRule>, IComparer<DWSubstitutionRule>, System.Collections.IComparer
    {

        #region IEqualityComparer<RalviVikSubstitutionRule> Members

        public bool Equals(DWSubstitutionRule x, DWSubstitutionRule y)
        {
            // Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }

            // Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }

            // Check whether the ID properties are equal... actually we should better use ID, but not Name
            return x.ID == y.ID;
        }

        public int GetHashCode(DWSubstitutionRule user)
        {
            // Check whether the object is null
            if (Object.ReferenceEquals(user, null))
            {
                return 0;
            }

            // Calculate the hash code for the object.
            int hashIDResult = user.ID.GetHashCode();
            return hashIDResult;
        }

        #endregion

        #region IComparer<RalviVikSubstitutionRule> Members

        /// <summary>
        /// Throws when x, y or x.Name is null.
        /// </summary>
        public int Compare(DWSubstitutionRule x, DWSubstitutionRule y)
        {
            return x.Name.CompareTo(y.Name);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Arguments that are not DWSubstitutionRule become null and throw here.
        /// </summary>
        public int Compare(object x, object y)
        {
            return (x as DWSubstitutionRule).Name.CompareTo((y as DWSubstitutionRule).Name);
        }

        #endregion
    }
}
