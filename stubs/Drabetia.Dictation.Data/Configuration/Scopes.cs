// Stand-in for the configuration scopes of the dictation data library (Drabetia.Dictation.Data.Configuration),
// which is not in the repository: the server keeps settings per facility, per department and per user; a
// ScopeCollection names the typist's three, each by its scope type's GUID and the scope's value, in order
// from the widest to the narrowest (a narrower scope's setting wins).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Data.Configuration
{
    [Guid("5C1A3F0E-7B2D-4E61-9A53-2D8F1C0B6A11")]
    public class FacilityScope
    {
    }

    [Guid("5C1A3F0E-7B2D-4E61-9A53-2D8F1C0B6A12")]
    public class DepartmentScope
    {
    }

    [Guid("5C1A3F0E-7B2D-4E61-9A53-2D8F1C0B6A13")]
    public class UserScope
    {
    }

    public class Scope
    {
        public Scope(Guid scopeType, string value)
        {
            ScopeType = scopeType;
            Value = value;
        }

        public Guid ScopeType { get; private set; }

        public string Value { get; private set; }
    }

    public class ScopeCollection : IEnumerable<Scope>
    {
        private readonly List<Scope> scopes = new List<Scope>();

        public void Add(Guid scopeType, string value)
        {
            scopes.Add(new Scope(scopeType, value));
        }

        public IEnumerator<Scope> GetEnumerator()
        {
            return scopes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public interface IScopeCollectionFactory
    {
        ScopeCollection Collect();
    }
}
