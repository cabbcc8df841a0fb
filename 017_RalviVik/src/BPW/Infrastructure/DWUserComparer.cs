using System;
using System.Collections.Generic;
using System.Collections;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality and hashing use ID, and ordering uses Name, so sorting and deduplication may treat
    /// the same users differently.
    /// </summary>
    public class DWUserComparer : IEqualityComparer<DWUser>, IComparer<DWUser>, IComparer
    {
        // Users are equal if their IDs are equal.
        public bool Equals(DWUser x, DWUser y)
        {

            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            // Check whether the user's properties are equal.
            return x.ID == y.ID;
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(DWUser user)
        {
            //Check whether the object is null
            if (Object.ReferenceEquals(user, null)) return 0;

            //Get hash code for the ID field.
            int hashUserID = user.ID.GetHashCode();

            // Equal IDs give equal hashes; null gives 0, as Equals treats two nulls as equal.
            return hashUserID;
        }

        public int Compare(DWUser x, DWUser y)
        {
            // Throws if either user or its Name is null.
            return x.Name.CompareTo(y.Name);

        }

        public int Compare(object x, object y)
        {
            // A non-user argument becomes null through as and throws.
            return (x as DWUser).Name.CompareTo((y as DWUser).Name);
        }
    }
}
