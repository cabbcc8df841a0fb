using System;
using System.Collections.Generic;
using System.Collections;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Equality and hashing go by ID, while ordering goes by Name, so two roles can compare as
    /// different in order yet be equal.
    /// </summary>
    public class DWRoleComparer : IEqualityComparer<DWRole>, IComparer<DWRole>, IComparer
    {
        // Roles are equal if their IDs are equal.
        public bool Equals(DWRole x, DWRole y)
        {

            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            // Check whether the role's properties are equal.
            return x.ID == y.ID;
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(DWRole role)
        {
            //Check whether the object is null
            if (Object.ReferenceEquals(role, null)) return 0;

            //Get hash code for the ID field.
            int hashRoleID = role.ID.GetHashCode();

            // Matches Equals: equal IDs always give equal hashes, and null hashes to 0.
            return hashRoleID;
        }

        public int Compare(DWRole x, DWRole y)
        {
            // Throws if either role or its Name is null.
            return x.Name.CompareTo(y.Name);

        }

        public int Compare(object x, object y)
        {
            // A non-role argument becomes null through as and then throws on Name.
            return (x as DWRole).Name.CompareTo((y as DWRole).Name);
        }
    }
}
